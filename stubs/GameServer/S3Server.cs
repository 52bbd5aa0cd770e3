// Stands in for the cloud save's store, Amazon S3 (not part of the project): a plain in-process HTTP server
// on the loopback address that keeps each PUT body as a file in a folder, serves it back on GET and removes
// it on DELETE. The request's signature is not checked: the game's keys are placeholders.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// The store that AmazonManager puts, gets (its search is a get too) and deletes the save on, at
	/// amazon.AWS_S3_URL: the object at /BUCKET/KEY is the file BUCKET/KEY in Folder; a get of an object
	/// that is not there answers 404.
	/// </summary>
	public class S3Server
	{
		HttpListener m_Listener;
		int m_RequestedPort;

		/// <param name="port">the loopback port to listen on; 0 picks a free one (see Port after Start)</param>
		public S3Server(int port)
		{
			m_RequestedPort = port;
		}

		/// <summary>The port listened on.</summary>
		public int Port { get; private set; }

		/// <summary>
		/// Where the objects are kept. By default S3 in the game's save folder (GAME_DATA_DIR, else ./GameData),
		/// so that a new save folder is a new world.
		/// </summary>
		public string Folder { get; set; } = Path.Combine(Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "GameData", "S3");

		public void Start()
		{
			Port = m_RequestedPort;
			if (Port == 0)
			{
				TcpListener free = new TcpListener(IPAddress.Loopback, 0);
				free.Start();
				Port = ((IPEndPoint)free.LocalEndpoint).Port;
				free.Stop();
			}
			m_Listener = new HttpListener();
			m_Listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			m_Listener.Start();
			new Thread(Serve) { IsBackground = true, Name = "S3 stand-in" }.Start();
		}

		public void Stop()
		{
			if (m_Listener == null)
				return;
			m_Listener.Close();
			m_Listener = null;
		}

		void Serve()
		{
			HttpListener listener = m_Listener;
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (HttpListenerException) { return; }
				catch (ObjectDisposedException) { return; }
				catch (InvalidOperationException) { return; }
				Answer(context.Request, context.Response);
			}
		}

		void Answer(HttpListenerRequest request, HttpListenerResponse response)
		{
			string path = Path.Combine(Folder, Uri.UnescapeDataString(request.Url.AbsolutePath.TrimStart('/')));
			switch (request.HttpMethod)
			{
			case "PUT":
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				using (FileStream file = File.Create(path))
					request.InputStream.CopyTo(file);
				break;
			case "GET":
				if (File.Exists(path))
				{
					byte[] body = File.ReadAllBytes(path);
					response.ContentLength64 = body.Length;
					response.OutputStream.Write(body, 0, body.Length);
				}
				else
					response.StatusCode = 404;
				break;
			case "DELETE":
				File.Delete(path);
				response.StatusCode = 204;
				break;
			default:
				response.StatusCode = 405;
				break;
			}
			response.Close();
		}
	}
}
