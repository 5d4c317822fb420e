/*
 * Describes one kind of graphics item through read-only flags, an anchor mode and a
 * GraphicsItemType. It also declares Setup, Instantiate and PostInstantiate, which act on a
 * GraphicsItemController, and Instantiate also receives a FileHolder. Lookups by integer id give a
 * file name or anchor names, and GetTask builds a load task for an item and an id.
 */
namespace GraphicsLoaderModule
{
	using SolleTo.Infrastructure.FileSystem;

	public interface IGraphicsService
	{
		bool IsAnimation { get; }
		bool IsBody { get; }
		bool IsUsable { get; }
		bool IsAnimated { get; }
		bool IsInvariable { get; }
		bool ResetRotationOnAnchorParenting { get; }
		bool InternalVisibleControl { get; }

		AnchorMode AnchorMode { get; }
		GraphicsItemType Type { get; }

		/// <summary>
		/// Follows the Try pattern: when it returns false, the out fileName carries no usable name.
		/// </summary>
		bool TryGetFileName(int id, out string fileName);
		string[] GetAnchorsNames(int id);

		void Setup(GraphicsItemController item);
		void Instantiate(GraphicsItemController item, FileHolder file);
		void PostInstantiate(GraphicsItemController item);

		LoadGraphicsItemTask GetTask(GraphicsItemController item, int id);
	}
}
