/*
 * Component holders for the filter widget prefab that FiltersWidget wires up, and for the
 * per-filter button template it clones.
 */
using UnityEngine;

namespace Filters
{
  public class FiltersWidgetHierarchy : MonoBehaviour
  {
    public UIButton SearchButton;
    public UIInput SearchInput;
    public UIGridExtended FilterGrid;
    public UILabel NoItemsLabel;
    public FiltersWidgetItemHierarchy FilterItemTemplate;
    public Color enableColor;
    public Color disableColor;
  }

  public class FiltersWidgetItemHierarchy : MonoBehaviour
  {
    public UIButton Button;
    public UI2DSprite Icon;
    public UILabel Label;
    
    /// <summary>
    /// Not serialized: CreateButton sets this link to the button's Filter at runtime.
    /// </summary>
    [System.NonSerialized]
    public Filter filrter;
  }
}
