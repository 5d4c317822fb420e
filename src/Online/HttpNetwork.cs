using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Online
{
	/// <summary>
	/// The HTTP transport: each message is the body of a POST to the server, and the body of the
	/// response is the server's answer. The server knows the player by the cookie it sets. There is
	/// nothing to open, so Connected comes at once; the first POST that fails raises Disconnected. The
	/// answers and Disconnected come on the thread pool.
	/// </summary>
	public class HttpNetwork : INetwork
	{
		private HttpClient client_;
		private string url_;
		private volatile bool closed_;

		public event Action Connected;
		public event Action<byte[]> MessageRecieved;
		public event Action<string> Disconnected;
		public event Action Connecting;

		public bool AllowSending { get; set; }
		public byte[] Secret { get; set; }

		public void Connect(MessengerSettings settings)
		{
			Connecting.SafeInvoke();
			client_ = new HttpClient();
			url_ = "http://" + settings.host + ":" + settings.port + "/";
			closed_ = false;
			AllowSending = true;
			Connected.SafeInvoke();
		}

		public bool Send(MessageArgs args)
		{
			if (!AllowSending)
			{
				return false;
			}
			Task.Run(() => Post(args.bytes));
			return true;
		}

		public void Dispose()
		{
			closed_ = true;
			AllowSending = false;
			client_?.Dispose();
		}

		private async Task Post(byte[] bytes)
		{
			try
			{
				var response = await client_.PostAsync(url_, new ByteArrayContent(bytes));
				response.EnsureSuccessStatusCode();
				MessageRecieved?.Invoke(await response.Content.ReadAsByteArrayAsync());
			}
			catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is ObjectDisposedException)
			{
				AllowSending = false;
				if (!closed_)
				{
					closed_ = true;
					Disconnected?.Invoke(e.Message);
				}
			}
		}
	}
}
