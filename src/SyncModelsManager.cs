using System.Collections.Generic;
using System.Linq;
using NativeAmf;

/// <summary>
/// Holds one instance of every SyncModel class of the game, made with the manager, and feeds them the
/// sync in priority order, highest first (equal priorities in the order the classes are found).
/// </summary>
public class SyncModelsManager : SharedObject
{
	private readonly List<SyncModel> models_;

	public SyncModelsManager()
	{
		models_ = AssemblyScanner.CreateInstances<SyncModel>().OrderByDescending(model => model.priority).ToList();
	}

	/// <summary>
	/// The model of type T of the game's manager; throws where there is none.
	/// </summary>
	public static void Get<T>(out T model) where T : SyncModel
	{
		model = Shared.Get<SyncModelsManager>().models_.OfType<T>().FirstOrDefault();
		if (model == null)
		{
			throw new KeyNotFoundException("No sync model " + typeof(T));
		}
	}

	public void Sync(AmfPtr data, bool silent)
	{
		foreach (var model in models_)
		{
			model.Sync(data, silent);
		}
	}

	/// <summary>
	/// Gives a later message to every Updatable model, for the *_update keys it reads.
	/// </summary>
	public void Update(AmfPtr data)
	{
		foreach (var model in models_)
		{
			if (model.Updatable)
			{
				model.Update(data);
			}
		}
	}

	public override void Dispose()
	{
		foreach (var model in models_)
		{
			model.Dispose();
		}
	}
}
