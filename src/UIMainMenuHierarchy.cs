/*
 * Gathers menu layout widgets, music and sound toggles, and a language button with flag sprite or
 * texture.
 */
using UnityEngine;

public class UIMainMenuHierarchy : MonoBehaviour
{
  public UITable table;
  public UIGridExtended lineGrid;
  public UIWidget bottomWidget;
  public EnvelopContent envelopContent;
  /// <summary>
  /// Space adds a ten-pixel inspector gap above this field.
  /// </summary>
  [Space(10)] public UIToggle toggleMusic;
  public UIToggle toggleSound;
  public UIButton buttonLanguage;
  [Space(10)] public UISprite languageFlag;
  public UITexture langTexture;
}
