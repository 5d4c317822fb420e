/*
 * FiltersGroup holds Filter objects sorted by order and decides whether items pass. The list Apply
 * keeps items that pass any active filter, and the text Apply keeps items accepted by the text
 * predicate. FiltersWidget connects a group to NGUI: one button per filter with single selection,
 * and a search button that switches between the filter grid and a text input. Any change raises
 * SerchUpdated, after which callers use ApplyFilters, which picks the text or filter path by
 * searchByString.
 */
using NguiTools;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Filters
{
  public class FiltersGroup
  {
    private Func<object, string, bool> textChecker_;
    public List<Filter> filters { get; private set; }

    public FiltersGroup()
    {
      filters = new List<Filter>();
    }

    public void AddFilter(Filter filter)
    {
      filters.Add(filter);
      // The list is re-sorted by order after every change. For example, orders added as 2, 0, 1
      // end up as 0, 1, 2. List.Sort is not stable, so equal orders may swap.
      filters.Sort((a, b) => a.order.CompareTo(b.order));
    }

    public void RemoveFilter(Filter filter)
    {
      filters.Remove(filter);
      filters.Sort((a, b) => a.order.CompareTo(b.order));
    }

    public void SetTextPredicate(Func<object, string, bool> checker)
    {
      textChecker_ = checker;
    }

    /// <summary>
    /// Inactive filters are skipped. With no active filter, every item passes.
    /// </summary>
    public bool CheckAll(object item)
    {
      for (int i = 0, count = filters.Count; i < count; ++i)
      {
        var filter = filters[i];

        if (filter.active && !filter.Check(item))
          return false;
      }

      return true;
    }

    /// <summary>
    /// Inactive filters are skipped. With no active filter, nothing passes, so the list Apply
    /// returns an empty list.
    /// </summary>
    public bool CheckAny(object item)
    {
      for (int i = 0, count = filters.Count; i < count; ++i)
      {
        var filter = filters[i];

        if (filter.active && filter.Check(item))
          return true;
      }

      return false;
    }

    /// <summary>
    /// Returns null for null input. Matches are appended to a caller-supplied result without
    /// clearing it first.
    /// </summary>
    public List<object> Apply(List<object> items, List<object> result = null)
    {
      if (items == null)
        return null;

      if (result == null)
        result = new List<object>();

      for (int i = 0, count = items.Count; i < count; ++i)
      {
        object item = items[i];
        if (CheckAny(item))
          result.Add(item);
      }
      return result;
    }

    /// <summary>
    /// Returns null when no text predicate has been set.
    /// </summary>
    public List<object> Apply(List<object> items, string text, List<object> result = null)
    {
      if (items == null || textChecker_ == null)
        return null;

      if (result == null)
        result = new List<object>();

      for (int i = 0, count = items.Count; i < count; ++i)
      {
        object item = items[i];
        if (textChecker_(item, text))
          result.Add(item);
      }

      return result;
    }

    public bool Apply(object item)
    {
      return CheckAny(item);
    }

    public bool Apply(object item, string text)
    {
      return textChecker_(item, text);
    }
  }

  public class FiltersWidget
  {
    private PrefabsManagerNGUI prefabsManager_;
    private NguiTools.NguiFileManager nguiFileManager_;
    private FiltersGroup filters_;
    private FiltersWidgetHierarchy hierarchy_;
    private List<FiltersWidgetItemHierarchy> filtersHierarchy_;

    public event Action SerchUpdated;

    public bool enableMultyFilter;
    public bool searchByString { get; private set; }
    public string searchString { get; private set; }

    public FiltersWidget(GameObject parent, string prefabName)
    {
      Init(parent, prefabName);
    }

    public FiltersWidget(FiltersWidgetHierarchy hierarchy)
    {
      Init(null, null, hierarchy);
    }

    /// <summary>
    /// A given hierarchy is used as is; otherwise the prefab is instantiated under parent. The
    /// widget always starts in filter mode.
    /// </summary>
    private void Init(GameObject parent = null, string prefabName = null,
                                FiltersWidgetHierarchy hierarchy = null)
    {
      Shared.Get(out prefabsManager_, SharedKeys.HudPrefabsManager);
      Shared.Get(out nguiFileManager_);
      searchByString = false;
      filters_ = new FiltersGroup();
      filtersHierarchy_ = new List<FiltersWidgetItemHierarchy>();
      if (hierarchy == null)
        hierarchy_ = prefabsManager_.InstantiateNGUIIn<FiltersWidgetHierarchy>(prefabName, parent.gameObject);
      else
        hierarchy_ = hierarchy;

      ButtonSet.Up(hierarchy_.SearchButton, ToggleSearchMode, HudSystem.ButtonSetGroup.InWindow);
      EventDelegate.Add(hierarchy_.SearchInput.onChange, SearchInputChanged);

      hierarchy_.SearchButton.gameObject.SetActive(true);
    }

    private void ToggleSearchMode()
    {
      Log.Temp("TEST: ToggleSearchMode");
      searchByString = !searchByString;
      // The input and the filter grid are shown exclusively, following the mode.
      hierarchy_.SearchInput.gameObject.SetActive(searchByString);
      hierarchy_.FilterGrid.gameObject.SetActive(!searchByString);
      SerchUpdated.SafeInvoke();
    }

    private void SearchInputChanged()
    {
      Log.Temp("TEST: SearchInputChanged");
      // searchString changes only here, so it stays null until the first edit.
      searchString = hierarchy_.SearchInput.value;
      SerchUpdated.SafeInvoke();
    }

    private void SearchFiltersChanged()
    {
      Log.Temp("TEST: SearchFiltersChanged");
      SerchUpdated.SafeInvoke();
    }

    public void SetTextFilter(Func<object, string, bool> predicate)
    {
      filters_.SetTextPredicate(predicate);
    }

    /// <summary>
    /// The button is created after the filter is sorted into the group, and the grid is flagged to
    /// lay out again.
    /// </summary>
    public FiltersWidgetItemHierarchy AddFilter(Func<object, bool> predicate, int order, string name = null, string icon = null)
    {
      var filter = new Filter(predicate, order);
      filters_.AddFilter(filter);
      var filterItemHierarchy = CreateButton(filter, name, icon);
      hierarchy_.FilterGrid.repositionNow = true;
      filtersHierarchy_.Add(filterItemHierarchy);
      return filterItemHierarchy;
    }

    public void RemoveFilter(FiltersWidgetItemHierarchy instance)
    {
      filters_.RemoveFilter(instance.filrter);
      filtersHierarchy_.Remove(instance);
      GameObject.Destroy(instance.gameObject);
    }

    private FiltersWidgetItemHierarchy CreateButton(Filter filter, string name = null, string icon = null)
    {
      var instance = GameObject.Instantiate(hierarchy_.FilterItemTemplate);
      instance.gameObject.SetActive(true);
      instance.transform.SetParent(hierarchy_.FilterGrid.transform);
      instance.transform.localScale = Vector3.one;

      // The lambda captures this instance, so a click selects exactly this button's filter.
      ButtonSet.Up(instance.Button, () => { SelectFilter(instance); }, HudSystem.ButtonSetGroup.InWindow);

      if (!string.IsNullOrEmpty(name))
      {
        instance.Label.text = name;
        // Named by its filter, as the lists name their rows.
        instance.name = name;
      }

      if (!string.IsNullOrEmpty(icon))
        nguiFileManager_.SetUI2DSprite(instance.Icon, icon);

      instance.filrter = filter;
      return instance;
    }

    /// <summary>
    /// Single selection: every filter is deactivated and only the chosen one is turned on. Every
    /// button's look is then refreshed before listeners are told.
    /// </summary>
    public void SelectFilter(FiltersWidgetItemHierarchy filterItem)
    {
      foreach (var filter in filters_.filters)
        filter.active = false;

      filterItem.filrter.active = true;

      foreach (var item in filtersHierarchy_)
        SetButtonActive(item, item.filrter.active);

      SearchFiltersChanged();
    }

    private void SetButtonActive(FiltersWidgetItemHierarchy filterItem, bool isActive)
    {
      // The active button gets BUTTON_GREY and enableColor. Inactive buttons get BUTTON_BLUE and
      // disableColor.
      filterItem.Button.normalSprite = !isActive ? GuiElementsModule.ColorScheme.BUTTON_BLUE : GuiElementsModule.ColorScheme.BUTTON_GREY;
      if (filterItem.Icon != null)
        filterItem.Icon.color = !isActive ? hierarchy_.disableColor : hierarchy_.enableColor;
      if(filterItem.Label != null)
        filterItem.Label.color = !isActive ? hierarchy_.disableColor : hierarchy_.enableColor;
    }

    public List<object> ApplyFilters(List<object> source)
    {
      if(searchByString)
        return filters_.Apply(source, searchString);

      return filters_.Apply(source);
    }

    public bool ApplyFilters(object source)
    {
      if (searchByString)
        return filters_.Apply(source, searchString);

      return filters_.Apply(source);
    }
  }
}
