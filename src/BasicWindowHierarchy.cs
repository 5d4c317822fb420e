/*
 * Holds references to a window's NGUI parts and tracks whether its close button is enabled.
 * EnableCloseButtonChanged is raised only when that flag actually changes.
 */
using System;
using SolleTo;
using UnityEngine;
using GuiElementsModule;
using SolleTo.Infrastructure;
using DG.Tweening;
using WindowsModule;

public class BasicWindowHierarchy : MonoBehaviour
{
    public UIPanel panel;
    public UIWidget container;  
    [SerializeField]
    UIWidget closeButtonWidget;
    [SerializeField]
    public UIButton closeButton;
    [SerializeField]
    UILabel closeLabel;

    public UISprite backbround;
    public UISprite additionalBackbround;

    public EnvelopContent envelopContent;

    public bool imbeddedСloseWidget;

    private bool enableCloseButton_ = true;

    public event Action EnableCloseButtonChanged;

    public bool EnableCloseButton
    {
        get { return enableCloseButton_; }
        set
        {
            // Setting the same value again is ignored, so listeners get one event per real change.
            if (enableCloseButton_ != value)
            {
                enableCloseButton_ = value;
                EnableCloseButtonChanged.SafeInvoke();
            }
        }
    }

    public void ActivateCloseButton(bool value)
    {
        // The button's GameObject is toggled only for an embedded close widget; the flag and its
        // event update either way.
        if(imbeddedСloseWidget)
        {
            closeButton.gameObject.SetActive(value);
        }
        EnableCloseButton = value;
    }
}
