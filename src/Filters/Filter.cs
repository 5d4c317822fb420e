using System;

namespace Filters
{
  /// <summary>
  /// One filter of a FiltersGroup: a predicate, its place in the group and whether it is on.
  /// </summary>
  public class Filter
  {
    private readonly Func<object, bool> predicate_;

    public readonly int order;
    public bool active;

    public Filter(Func<object, bool> predicate, int order)
    {
      predicate_ = predicate;
      this.order = order;
    }

    public bool Check(object item)
    {
      return predicate_(item);
    }
  }
}
