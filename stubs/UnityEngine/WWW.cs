// Stand-in for Unity's engine WWW part: http(s) over HttpClient (hosts redirected by GAME_WEB_HOST) and file:// URLs, done after one frame.
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly int readyFrame;
		byte[] body = new byte[0];
		Texture2D tex;

		public string url { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return Time.frameCount >= readyFrame; } }
		public string text { get { return Encoding.UTF8.GetString(body); } }
		public Texture2D texture
		{
			get
			{
				// No image is decoded: a blank Texture2D named after the URL's file is returned,
				// where Unity builds the texture from the downloaded bytes.
				if (tex == null)
				{
					string file = Uri.TryCreate(url, UriKind.Absolute, out Uri u) ? u.AbsolutePath : url;
					tex = new Texture2D { name = Path.GetFileNameWithoutExtension(file) };
				}
				return tex;
			}
		}

		public WWW(string url)
		{
			this.url = url;
			readyFrame = Time.frameCount + 1;
			// The download or file read runs to its end inside the constructor and blocks it,
			// where Unity's WWW fetches in the background.
			try { Fetch(url); }
			catch (Exception e) { error = e.Message; body = new byte[0]; }
		}

		void Fetch(string address)
		{
			if (!Uri.TryCreate(address, UriKind.Absolute, out Uri uri)) { error = "Malformed URL"; return; }
			if (uri.IsFile)
			{
				if (File.Exists(uri.LocalPath)) body = File.ReadAllBytes(uri.LocalPath);
				else error = "Couldn't open file " + uri.LocalPath;
				return;
			}
			string host = Environment.GetEnvironmentVariable("GAME_WEB_HOST");
			if (string.IsNullOrEmpty(host)) { error = "Couldn't resolve host"; return; }
			using var response = client.Send(new HttpRequestMessage(HttpMethod.Get, host.TrimEnd('/') + uri.PathAndQuery));
			using var mem = new MemoryStream();
			response.Content.ReadAsStream().CopyTo(mem);
			body = mem.ToArray();
			if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
		}

		public static string EscapeURL(string s) { return System.Web.HttpUtility.UrlEncode(s ?? ""); }
		public void Dispose() { }
	}
}
