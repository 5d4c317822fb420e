/*
 * Component on the damage indicator prefab that holds the sprite the HUD fades and rotates.
 */
using GuiElementsModule;
using UnityEngine;

public class DamageIndicatorHierarchy : MonoBehaviour
{
    public Transform anchor;
    public UISprite sprite;
}
