// Stand-in for the Facebook SDK's results: an error text (null on success), the Graph reply as JSON, whether a dialog was cancelled.
namespace Facebook.Unity
{
    public interface ILoginResult
    {
        string Error { get; }
    }

    public interface IGraphResult
    {
        string Error { get; }

        string RawResult { get; }
    }

    public interface IAppRequestResult
    {
        bool Cancelled { get; }

        string Error { get; }
    }

    internal class Result : ILoginResult, IGraphResult, IAppRequestResult
    {
        public string Error { get; set; }

        public string RawResult { get; set; }

        public bool Cancelled { get; set; }
    }
}
