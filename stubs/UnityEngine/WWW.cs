/*
 * Stand-in for the Unity 4 engine (UnityEngine): WWW and WWWForm. The request is made at once over
 * HTTP; the setting WWW_SERVER (default http://127.0.0.1:8080) takes the place of the scheme and
 * host of every URL, so that no request leaves this machine.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}
	}

	public class WWW : IDisposable
	{
		private static HttpClient client = new HttpClient();

		public string text = string.Empty;

		public string error;

		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			string server = Environment.GetEnvironmentVariable("WWW_SERVER") ?? "http://127.0.0.1:8080";
			string local = server.TrimEnd('/') + new Uri(url).PathAndQuery;
			try
			{
				HttpResponseMessage response = form == null ? client.GetAsync(local).Result : client.PostAsync(local, new FormUrlEncodedContent(form.fields)).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode)
				{
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s);
		}

		public void Dispose()
		{
		}
	}
}
