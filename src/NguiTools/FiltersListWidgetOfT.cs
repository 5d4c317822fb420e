using System;
using System.Collections.Generic;
using ListsFilter;
using UnityEngine;

namespace NguiTools
{
    /// <summary>
    /// Filters a list of items with the filter buttons of a FiltersListHierarchy: "all" keeps every
    /// item, a filter's button keeps those it checks, and text in the search input keeps those the
    /// searcher finds. FilteredListChanged gets the items kept after each change.
    /// </summary>
    public class FiltersListWidget<T>
    {
        private readonly List<T> items_;
        private readonly FiltersListHierarchy hierarchy_;
        private readonly bool searchable_;
        private Filter<T> selected_;
        private Filter<T> searcher_;
        private bool searchMode_;

        public event Action<List<T>> FilteredListChanged;
        public event Action FilterToggled;

        public FiltersListWidget(List<T> items, FiltersListHierarchy hierarchy, bool searchable)
        {
            items_ = items;
            hierarchy_ = hierarchy;
            searchable_ = searchable;
            ButtonSet.Up(hierarchy_.AllButton, SelectAllFilter, HudSystem.ButtonSetGroup.InWindow);
            hierarchy_.SearchInput.gameObject.SetActive(searchable);
            EventDelegate.Add(hierarchy_.SearchInput.onChange, HandleSearchChanged);
        }

        /// <summary>
        /// Adds the filter's button to the bar.
        /// </summary>
        public void AddFilter(Filter<T> filter)
        {
            var button = UnityEngine.Object.Instantiate(hierarchy_.FilterItemTemplate);
            button.gameObject.SetActive(true);
            button.gameObject.name = filter.Title;
            button.transform.SetParent(hierarchy_.FilterGrid.transform, false);
            button.Label.text = filter.Title;
            ButtonSet.Up(button.Button, () => Select(filter), HudSystem.ButtonSetGroup.InWindow);
            hierarchy_.FilterGrid.repositionNow = true;
        }

        /// <summary>
        /// Adds the filter's button, and makes the filter the one that searches the text.
        /// </summary>
        public void AddAsFilterAndSearcher(Filter<T> filter)
        {
            AddFilter(filter);
            SetSearcher(filter);
        }

        /// <summary>
        /// Makes the filter the one that searches the text, with no button of its own.
        /// </summary>
        public void SetSearcher(Filter<T> filter)
        {
            searcher_ = filter;
        }

        public void SelectAllFilter()
        {
            Select(null);
        }

        public void TurnOffSearchMode()
        {
            searchMode_ = false;
            hierarchy_.SearchInput.value = string.Empty;
        }

        /// <summary>
        /// Shows the "no items" label over the list, or hides it.
        /// </summary>
        public void SetVisibleNoItemsLable(Transform list, bool visible)
        {
            hierarchy_.NoItemsLabel.transform.position = list.position;
            hierarchy_.NoItemsLabel.gameObject.SetActive(visible);
        }

        private void Select(Filter<T> filter)
        {
            selected_ = filter;
            searchMode_ = false;
            FilterToggled.SafeInvoke();
            Apply();
        }

        private void HandleSearchChanged()
        {
            searchMode_ = searchable_ && searcher_ != null && !string.IsNullOrEmpty(hierarchy_.SearchInput.value);
            Apply();
        }

        private void Apply()
        {
            var kept = new List<T>();
            foreach (var item in items_)
            {
                if (searchMode_ ? searcher_.Search(item, hierarchy_.SearchInput.value) : selected_ == null || selected_.Check(item))
                {
                    kept.Add(item);
                }
            }
            FilteredListChanged.SafeInvoke(kept);
        }
    }
}
