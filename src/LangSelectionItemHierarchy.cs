/*
 * Holds one list entry's button, flag sprite or texture, label and mark references.
 */
using UnityEngine;

public class LangSelectionItemHierarchy : MonoBehaviour
{
  public UIButton Button;
  public UISprite Flag;
  public UITexture FlagTexture; 
  public UILabel Label;
  public UISprite Mark;
}
