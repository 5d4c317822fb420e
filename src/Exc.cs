/*
 * Forwards numbered error reports to whatever subscribes to ExceptionRecieved. With no subscriber,
 * the first Exception found among exc, data and context (checked in that order) is logged,
 * followed by an error line with the id, title, context and data. The overload that takes
 * ready-made ExceptionArgs does nothing when nobody listens.
 */
using System;

public static class Exc
{
    public static event Action<ExceptionsModule.ExceptionArgs> ExceptionRecieved;

    public static void Report(
        int exceptionId,
        string title = default,
        object context = default,
        object data = default,
        Exception exc = default,
        bool debug = default)
    {
        // Without a listener the report would be lost, so it goes to the log instead.
        if (ExceptionRecieved == null)
        {
            Exception dataException = exc;

            if (dataException == null)
            {
                dataException = data as Exception;
            }

            if (dataException == null)
            {
                dataException = context as Exception;
            }

            if (dataException != null)
            {
                Log.Exception(dataException);
            }

            Log.Error(
            "No subscribers to exception {0} {1} {2} {3}",
            exceptionId,
            title,
            context,
            data);

            return;
        }

        // The second ExceptionArgs argument is always null on this path.
        ExceptionRecieved(
        new ExceptionsModule.ExceptionArgs(
        exceptionId,
        null,
        title,
        context,
        data,
        exc,
        debug));
    }

    public static void Report(ExceptionsModule.ExceptionArgs args)
    {
        // Unlike the other overload, nothing is logged when there are no subscribers.
        if (ExceptionRecieved != null)
        {
            ExceptionRecieved(args);
        }
    }

    /// <summary>
    /// Report ids under the names some modules use (see ExcMap).
    /// </summary>
    public static class Type
    {
        public const int InputModuleException_DataNotFound = ExcMap.CONTENT_MISSING_DATA;
    }
}
