// Stand-in for UniWeb's HTTP client (namespace HTTP): Request(uri, WWWForm) posts the form for real and Send()
// hands back something to yield on; the response's Text is the reply body, or "" when the request failed.
// The request is made when Send() is called and has finished when it returns, so runs repeat.
// Setting: ServerAddress, when set, sends every request there instead, with the original host and path after it
// (https://host/path becomes ServerAddress/host/path), so the game's addresses reach the game-server stand-in on
// this machine while the game's code keeps them. With the device offline (Application.internetReachability is
// NotReachable) every request fails, as with no network.
using System;
using System.Linq;
using System.Net.Http;
using UnityEngine;

namespace HTTP
{
	public class Response
	{
		public int status;
		public string Text = "";
	}

	public class Request
	{
		public static string ServerAddress;
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		readonly string uri;
		readonly WWWForm form;
		public Response response;
		public bool isDone => response != null;

		public Request(string uri, WWWForm form)
		{
			this.uri = uri;
			this.form = form;
		}

		public static string Address(string uri)
		{
			if (string.IsNullOrEmpty(ServerAddress)) return uri;
			var u = new Uri(uri);
			return ServerAddress.TrimEnd('/') + "/" + u.Host + u.PathAndQuery;
		}

		public object Send()
		{
			response = new Response();
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				Debug.Log("HTTP " + uri + ": no network");
				return null;
			}
			try
			{
				var body = new FormUrlEncodedContent(form.fields.Select(f => new System.Collections.Generic.KeyValuePair<string, string>(f.name, f.value)));
				using var reply = client.Send(new HttpRequestMessage(HttpMethod.Post, Address(uri)) { Content = body });
				response.status = (int)reply.StatusCode;
				response.Text = reply.Content.ReadAsStringAsync().Result;
			}
			catch (Exception ex) when (ex is HttpRequestException || ex is OperationCanceledException || ex is UriFormatException)
			{
				Debug.Log("HTTP " + uri + ": " + ex.Message);
			}
			return null;
		}
	}
}
