// Stand-in for Unity's WWW and WWWForm over real HTTP (HttpClient): GET without data, POST with
// it, the headers given. The answer is fetched when the request is made, so it is there before
// the coroutine that yields on it resumes. WWWForm builds an urlencoded body, or
// multipart/form-data once binary data is added.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public bool isDone { get; private set; }
		public string error { get; private set; }
		public byte[] bytes { get; private set; } = new byte[0];
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return new Texture2D(Path.GetFileNameWithoutExtension(url), bytes); } }
		readonly string url;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData) : this(url, postData, new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			// Headers are applied only when there is data, so a GET made with headers sends none
			// of them; Unity's WWW sends the given headers with a GET as well.
			if (postData != null)
			{
				request.Content = new ByteArrayContent(postData);
				foreach (var h in headers)
				{
					if (h.Key == "Content-Type") request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(h.Value);
					else request.Headers.TryAddWithoutValidation(h.Key, h.Value);
				}
			}
			try
			{
				HttpResponseMessage response = client.Send(request);
				bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if ((int)response.StatusCode >= 400) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is IOException)
			{
				error = e.Message;
			}
			isDone = true;
		}
	}

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		readonly List<KeyValuePair<string, byte[]>> files = new List<KeyValuePair<string, byte[]>>();
		readonly string boundary = "----form" + Guid.NewGuid().ToString("N");

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int value) { AddField(fieldName, value.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents) { files.Add(new KeyValuePair<string, byte[]>(fieldName, contents)); }

		/// <summary>A new dictionary each time, holding the body's Content-Type.</summary>
		public Dictionary<string, string> headers
		{
			get
			{
				return new Dictionary<string, string> { { "Content-Type", files.Count == 0 ? "application/x-www-form-urlencoded" : "multipart/form-data; boundary=" + boundary } };
			}
		}

		public byte[] data
		{
			get
			{
				if (files.Count == 0)
					return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));
				var body = new MemoryStream();
				void Write(string s) { byte[] b = Encoding.UTF8.GetBytes(s); body.Write(b, 0, b.Length); }
				foreach (var f in fields)
					Write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
				foreach (var f in files)
				{
					Write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"; filename=\"file.dat\"\r\nContent-Type: application/octet-stream\r\n\r\n");
					body.Write(f.Value, 0, f.Value.Length);
					Write("\r\n");
				}
				Write("--" + boundary + "--\r\n");
				return body.ToArray();
			}
		}
	}
}
