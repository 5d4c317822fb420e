/*
 * References for a window showing a support identifier, with a copy button and its caption.
 */
using UnityEngine;

public class SupportIdWindowHierarchy : MonoBehaviour
{
  public UILabel title;
  public UILabel supportIdLabel;
  public UIButton copyButton;
  public UILabel copyButtonLabel;
}
