// Stand-in for the game's web server (ranking, game init, cloud backup, promotion pictures): a small HTTP server on
// this machine's loopback. It takes every form the game posts and answers with an empty reply, which matches none
// of the replies the game acts on, so the game goes on as when its server has nothing for it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static class GameServer
{
	static HttpListener listener;

	/// <summary>The address it listens on, once started.</summary>
	public static string Address { get; private set; }

	public static string Start()
	{
		if (listener != null) return Address;
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Address = "http://127.0.0.1:" + port + "/";
		listener = new HttpListener();
		listener.Prefixes.Add(Address);
		listener.Start();
		new Thread(Serve) { IsBackground = true, Name = "GameServer" }.Start();
		return Address;
	}

	static void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext ctx;
			try { ctx = listener.GetContext(); }
			catch (HttpListenerException) { return; }
			ctx.Request.InputStream.CopyTo(Stream.Null);
			ctx.Response.StatusCode = 200;
			ctx.Response.ContentLength64 = 0;
			ctx.Response.Close();
		}
	}
}
