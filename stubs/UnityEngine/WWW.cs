// Stand-in for UnityEngine.WWW and WWWForm: real HTTP through HttpClient in the background. Where the setting GAME_SERVER
// (a base URL) is set, it replaces the scheme, host and port of each request. isDone waits (up to 5 s a poll) for an
// answer still on its way, so an answer comes within a frame of game time however fast the host runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public partial class WWW : CustomYieldInstruction, IDisposable
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		private readonly Task task;
		private string errorValue;
		private string textValue = "";

		public WWW(string url) : this(url, (byte[])null) { }
		public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data) { }

		private WWW(string url, byte[] postData)
		{
			this.url = url;
			task = Send(Redirect(url), postData);
		}

		public string url { get; private set; }
		public bool isDone { get { return task.IsCompleted || task.Wait(TimeSpan.FromSeconds(5)); } }
		public string error { get { return isDone ? errorValue : null; } }
		public string text { get { return isDone ? textValue : ""; } }
		public override bool keepWaiting { get { return !isDone; } }

		public void Dispose() { }

		// GAME_SERVER re-points the code's server names to the server it names.
		private static string Redirect(string url)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (string.IsNullOrEmpty(server)) return url;
			return new Uri(server).GetLeftPart(UriPartial.Authority) + new Uri(url).PathAndQuery;
		}

		private async Task Send(string target, byte[] postData)
		{
			try
			{
				HttpResponseMessage response;
				if (postData == null) response = await client.GetAsync(target);
				else
				{
					var content = new ByteArrayContent(postData);
					content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
					response = await client.PostAsync(target, content);
				}
				textValue = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode) errorValue = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				errorValue = e.GetBaseException().Message;
			}
		}
	}

	public partial class WWWForm
	{
		private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

		public byte[] data
		{
			get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)))); }
		}
	}
}
