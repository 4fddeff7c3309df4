// Stand-in for UnityEngine.WWW: real HTTP through HttpClient. A host name found in Engine.hostMap is
// sent to the address it maps to; any other host is not reached, so nothing leaves this machine.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : YieldInstruction
	{
		private static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private readonly Task _request;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, byte[] postData)
		{
			this.url = url;
			Uri uri = new Uri(url);
			string mapped;
			if (Engine.hostMap.TryGetValue(uri.Host, out mapped))
			{
				uri = new Uri(uri.Scheme + "://" + mapped + uri.PathAndQuery);
				_request = Send(uri, postData);
				return;
			}
			error = "host " + uri.Host + " is not on this machine";
			bytes = new byte[0];
			_request = Task.CompletedTask;
		}

		private async Task Send(Uri uri, byte[] postData)
		{
			try
			{
				HttpResponseMessage response = postData == null
					? await _client.GetAsync(uri)
					: await _client.PostAsync(uri, new ByteArrayContent(postData));
				bytes = await response.Content.ReadAsByteArrayAsync();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
				bytes = new byte[0];
			}
		}

		public string url { get; private set; }

		private bool isDone { get { return _request.IsCompleted; } }

		/// <summary>The engine loop lets a request finish within the frame that waits on it.</summary>
		internal bool WaitDone() { return _request.Wait(TimeSpan.FromSeconds(15)); }

		public string error { get; private set; }

		private byte[] bytes { get; set; }

		public string text { get { return isDone ? System.Text.Encoding.UTF8.GetString(bytes) : string.Empty; } }

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }

		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s); }
	}
}
