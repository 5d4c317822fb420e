// Stand-in for NGUI's UIButton: runs its onClick list on the OnClick message and tints its target widget while pressed.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    /// <summary>Run, in order, when the button gets the OnClick message while it is enabled and its collider (if any) is on.</summary>
    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>
    /// The object whose widget is tinted and whose sprite shows normalSprite (this object from Awake on, unless set).
    /// Not serialized, so that prefab loading does not give it a blank child.
    /// </summary>
    public GameObject tweenTarget
    {
        get { return tweenTarget_; }
        set { tweenTarget_ = value; }
    }

    public Color pressed = new Color(0.7f, 0.7f, 0.7f, 1f);
    public Color disabledColor = Color.grey;

    [SerializeField] protected Color mDefaultColor = Color.white;
    [SerializeField] protected string mNormalSprite = string.Empty;
    private bool defaultColorSet_;
    private GameObject tweenTarget_;

    /// <summary>The target widget's colour at rest: read from the widget until set.</summary>
    public Color defaultColor
    {
        get
        {
            if (!defaultColorSet_)
            {
                UIWidget widget = TargetWidget;
                if (widget != null)
                {
                    mDefaultColor = widget.color;
                }
                defaultColorSet_ = true;
            }
            return mDefaultColor;
        }
        set
        {
            mDefaultColor = value;
            defaultColorSet_ = true;
        }
    }

    /// <summary>The sprite shown at rest; setting it also sets the target's UISprite.</summary>
    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value ?? string.Empty;
            UISprite sprite = tweenTarget_ != null ? tweenTarget_.GetComponent<UISprite>() : null;
            if (sprite != null && !string.IsNullOrEmpty(mNormalSprite))
            {
                sprite.spriteName = mNormalSprite;
            }
        }
    }

    private UIWidget TargetWidget => tweenTarget_ != null ? tweenTarget_.GetComponent<UIWidget>() : null;

    private bool IsEnabled
    {
        get
        {
            Collider col = GetComponent<Collider>();
            return enabled && (col == null || col.enabled);
        }
    }

    private void Awake()
    {
        if (tweenTarget_ == null)
        {
            tweenTarget_ = gameObject;
        }
    }

    private void OnClick()
    {
        if (IsEnabled)
        {
            EventDelegate.Execute(onClick);
        }
    }

    private void OnPress(bool isPressed)
    {
        if (!IsEnabled)
        {
            return;
        }
        Color rest = defaultColor;
        UIWidget widget = TargetWidget;
        if (widget != null)
        {
            widget.color = isPressed ? pressed : rest;
        }
    }
}
