using System.Collections.Generic;

namespace ExceptionsModule
{
	/// <summary>
	/// Receives every Exc.Report while it lives and hands it to the handlers registered for its
	/// code, in the order they were added; a report that no handler takes is logged.
	/// </summary>
	public class ExceptionsManager : SharedObject
	{
		private readonly Dictionary<int, List<ExceptionHandler>> handlers_ = new Dictionary<int, List<ExceptionHandler>>();

		public override void Init()
		{
			Exc.ExceptionRecieved += HandleException;
		}

		public override void Dispose()
		{
			Exc.ExceptionRecieved -= HandleException;
			handlers_.Clear();
		}

		public void AddHandler(ExceptionHandler handler, params int[] ids)
		{
			foreach (var id in ids)
			{
				List<ExceptionHandler> list;
				if (!handlers_.TryGetValue(id, out list))
				{
					list = new List<ExceptionHandler>();
					handlers_[id] = list;
				}
				list.Add(handler);
			}
		}

		public void RemoveHandler(ExceptionHandler handler)
		{
			foreach (var list in handlers_.Values)
			{
				list.Remove(handler);
			}
		}

		private void HandleException(ExceptionArgs args)
		{
			List<ExceptionHandler> list;
			if (handlers_.TryGetValue(args.id, out list) && list.Count > 0)
			{
				foreach (var handler in list.ToArray())
				{
					handler(args);
				}
				return;
			}
			if (args.exception != null)
			{
				Log.Exception(args.exception);
			}
			Log.Error("Unhandled exception {0} {1} {2} {3}", args.id, args.title, args.context, args.data);
		}
	}
}
