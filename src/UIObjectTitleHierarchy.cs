/*
 * Exposes a UIFollowTarget and a title UILabel as fields set in the inspector. It has no behavior.
 */
using UnityEngine;

public class UIObjectTitleHierarchy : MonoBehaviour
{
  public UIFollowTarget followTarget;
  public UILabel titleLabel;
}
