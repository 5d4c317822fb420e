using System;
using System.Collections.Generic;
using NativeAmf;

/// <summary>
/// Player state the server sends: Sync reads it from the sync reply, Update from the *_update keys of
/// later messages where the model is Updatable. SyncModelsManager holds one of each and feeds them by
/// priority, highest first.
/// </summary>
public abstract class SyncModel : RemoteMessage
{
	public int priority;

	public bool Updatable { get; protected set; }

	public abstract void Sync(AmfPtr data, bool silent);

	public virtual void Update(AmfPtr data)
	{
	}

	public virtual void Dispose()
	{
	}

	/// <summary>
	/// Follows the keys down from data; false, with node zero, where one is missing.
	/// </summary>
	protected bool TryGetNode(AmfPtr data, out AmfPtr node, params string[] path)
	{
		node = data;
		foreach (var key in path)
		{
			if (!AmfPlugin.TryGetAmfByString(node.ptr, key, out node.ptr))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Where source holds the key, the dictionary gets the array under it in place of its contents,
	/// keyed by intId, and synchronized is raised.
	/// </summary>
	protected void ReadObjectIntDictionary<T>(Dictionary<int, T> dictionary, string key, bool silent, Action synchronized = null) where T : AmfSerealisible, new()
	{
		T[] items;
		if (!TryGetObjectArray(key, out items))
		{
			return;
		}
		dictionary.Clear();
		foreach (var item in items)
		{
			if (item != null)
			{
				dictionary[item.intId] = item;
			}
		}
		synchronized.SafeInvoke();
	}

	/// <summary>
	/// Adds or replaces each item of the array under the key, by intId, and raises changed for it.
	/// </summary>
	protected void ReadObjectIntDictionary<T>(Dictionary<int, T> dictionary, string key, bool silent, Action<T> changed) where T : AmfSerealisible, new()
	{
		T[] items;
		if (!TryGetObjectArray(key, out items))
		{
			return;
		}
		foreach (var item in items)
		{
			if (item != null)
			{
				dictionary[item.intId] = item;
				changed.SafeInvoke(item);
			}
		}
	}
}
