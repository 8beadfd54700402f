// Stand-in for Unity's WWW: a GET/POST (http(s) through HttpClient, file:// from disk) that completes across frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : YieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		readonly string address;
		readonly Task<byte[]> task;
		Texture2D tex;

		public WWW(string url) : this(url, null, null)
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			address = url;
			task = Fetch(url, postData, headers);
		}

		static async Task<byte[]> Fetch(string url, byte[] postData, Dictionary<string, string> headers)
		{
			if (url.StartsWith("file://"))
				return await File.ReadAllBytesAsync(new Uri(url).LocalPath);
			HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null)
				req.Content = new ByteArrayContent(postData);
			if (headers != null)
				foreach (KeyValuePair<string, string> h in headers)
					if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null && h.Key != "Content-Length")
					{
						req.Content.Headers.Remove(h.Key);
						req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
			HttpResponseMessage res = await client.SendAsync(req);
			byte[] body = await res.Content.ReadAsByteArrayAsync();
			if (!res.IsSuccessStatusCode)
				throw new HttpRequestException((int)res.StatusCode + " " + res.ReasonPhrase);
			return body;
		}

		public string url
		{
			get { return address; }
		}

		public bool isDone
		{
			get { return task.IsCompleted; }
		}

		public float progress
		{
			get { return task.IsCompleted ? 1f : 0f; }
		}

		internal override bool KeepWaiting
		{
			get { return !task.IsCompleted; }
		}

		public string error
		{
			get
			{
				if (!task.IsCompleted || !task.IsFaulted)
					return null;
				Exception e = task.Exception.GetBaseException();
				return e.Message;
			}
		}

		public byte[] bytes
		{
			get { return task.IsCompleted && !task.IsFaulted && !task.IsCanceled ? task.Result : new byte[0]; }
		}

		public string text
		{
			get { return System.Text.Encoding.UTF8.GetString(bytes); }
		}

		// The downloaded image as a texture (kept blank: nothing here draws).
		public Texture2D texture
		{
			get
			{
				if (tex == null)
					tex = (Texture2D)Resources.Placeholder(typeof(Texture2D), address);
				return tex;
			}
		}

		// No asset bundle format exists here.
		public AssetBundle assetBundle
		{
			get { return null; }
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s).Replace("%20", "+");
		}

		public void Dispose()
		{
		}
	}
}
