using System.Collections.Generic;

using RemoteObjects.ObjectTree;

namespace RemoteClient.CachedObjectTree
{

  public abstract partial class CObjectOfInterest<T>
  {
    /// <summary>
    /// The values of the remote object, as the cache reads them.
    /// </summary>
    public IDictionary<string, object> GetAllValueObjects()
    {
      return ((ICacheable)Remote).GetAllValueObjects();
    }

    /// <summary>
    /// Position of item in the list's order, -1 when it is not in the list.
    /// </summary>
    internal static int GetIndexInList<TT>(SortedList<int, TT> list, TT item)
    {
      return list.IndexOfValue(item);
    }

    /// <summary>
    /// Appends item behind the last key, so the list keeps the order in which the items are
    /// added (the server's order when a list is rebuilt).
    /// </summary>
    internal static void AddToList<TT>(SortedList<int, TT> list, TT item)
    {
      int key = (list.Count == 0) ? 0 : list.Keys[list.Count - 1] + 1;
      list.Add(key, item);
    }

    internal static void RemoveFromList<TT>(SortedList<int, TT> list, TT item)
    {
      int idx = list.IndexOfValue(item);
      if (idx >= 0)
        list.RemoveAt(idx);
    }
  }

} // namespace RemoteClient.CachedObjectTree
