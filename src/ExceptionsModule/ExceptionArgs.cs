using System;

namespace ExceptionsModule
{
	/// <summary>
	/// One report: its code, the message shown for it (if any), and what the reporter attached.
	/// </summary>
	public class ExceptionArgs
	{
		public readonly int id;
		public readonly string message;
		public readonly string title;
		public readonly object context;
		public readonly object data;
		public readonly Exception exception;
		public readonly bool debug;

		public ExceptionArgs(int id, string message, string title, object context, object data, Exception exception, bool debug)
		{
			this.id = id;
			this.message = message;
			this.title = title;
			this.context = context;
			this.data = data;
			this.exception = exception;
			this.debug = debug;
		}

		public override string ToString()
		{
			return string.Format("Exception {0} {1} {2} {3} {4}", id, title, context, data, exception);
		}
	}
}
