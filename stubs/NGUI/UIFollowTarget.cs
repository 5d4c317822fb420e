// Stand-in for the NGUI add-on UIFollowTarget: keeps a UI object over a 3D target each frame and reports when the target goes on or off screen.
using System;
using UnityEngine;

public class UIFollowTarget : MonoBehaviour
{
    private Transform target_;
    private Camera gameCamera_;
    private Camera uiCamera_;

    /// <summary>The 3D object to follow. (The three links are not serialized, so prefab loading gives them no blank children.)</summary>
    public Transform target
    {
        get { return target_; }
        set { target_ = value; }
    }

    /// <summary>The camera that sees the target.</summary>
    public Camera gameCamera
    {
        get { return gameCamera_; }
        set { gameCamera_ = value; }
    }

    /// <summary>The camera that draws the UI; when unset, the first camera under this object's root.</summary>
    public Camera uiCamera
    {
        get { return uiCamera_; }
        set { uiCamera_ = value; }
    }

    /// <summary>Called with true or false when the target comes into or leaves the game camera's view (and on the first frame after enabling).</summary>
    public Action<bool> onChange;

    private bool? visible_;

    private void OnEnable()
    {
        visible_ = null;
    }

    /// <summary>Projects the target through the game camera and puts this object at that viewport point of the UI camera (whole pixels, z 0).</summary>
    private void LateUpdate()
    {
        if (target == null || gameCamera == null)
        {
            return;
        }
        if (uiCamera == null)
        {
            uiCamera = transform.root.GetComponentInChildren<Camera>(true);
            if (uiCamera == null)
            {
                return;
            }
        }
        Vector3 pos = gameCamera.WorldToViewportPoint(target.position);
        bool isVisible = pos.z > 0f && pos.x > 0f && pos.x < 1f && pos.y > 0f && pos.y < 1f;
        if (visible_ != isVisible)
        {
            visible_ = isVisible;
            onChange?.Invoke(isVisible);
        }
        if (!isVisible)
        {
            return;
        }
        transform.position = uiCamera.ViewportToWorldPoint(pos);
        Vector3 local = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(local.x), Mathf.Round(local.y), 0f);
    }
}
