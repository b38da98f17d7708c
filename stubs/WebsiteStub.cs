// Stand-in for the PelbeVan.example website, which cannot be reached from here. It is not the
// real site: it answers as the HTTP proxy that the start command sets in http_proxy and
// https_proxy, serves files from the www folder beside it by request path (PBData/version.txt
// for the version check) and refuses every https request, so the donation key request
// (pbregkey.php) always fails and no token is ever written.
// Usage: mono WebsiteStub.exe [port] [folder]   (defaults: 8099 and the www folder beside it)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

class WebsiteStub
{
	static string mRoot;

	static void Main(string[] args)
	{
		int port = args.Length > 0 ? Int32.Parse(args[0]) : 8099;
		mRoot = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "www");

		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("Website stand-in on 127.0.0.1:{0}, serving {1}", port, mRoot);
		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			new Thread(() => Serve(client)).Start();
		}
	}

	static void Serve(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string request = reader.ReadLine();
			if (request == null)
				return;
			while (!String.IsNullOrEmpty(reader.ReadLine()))
			{
			}
			Console.WriteLine(request);

			// request is "METHOD target HTTP/1.x"; a proxy gets an absolute URL or, for https,
			// CONNECT host:443.
			string[] parts = request.Split(' ');
			if (parts[0] == "CONNECT")
			{
				Reply(stream, "403 Forbidden", "Refused\n");
				return;
			}

			string path = parts[1];
			Uri uri;
			if (Uri.TryCreate(path, UriKind.Absolute, out uri))
				path = uri.AbsolutePath;

			string file = Path.GetFullPath(Path.Combine(mRoot, Uri.UnescapeDataString(path).TrimStart('/')));
			if (file.StartsWith(Path.GetFullPath(mRoot)) && File.Exists(file))
				Reply(stream, "200 OK", File.ReadAllText(file));
			else
				Reply(stream, "404 Not Found", "Not Found\n");
		}
	}

	static void Reply(Stream stream, string status, string body)
	{
		byte[] data = Encoding.ASCII.GetBytes(body);
		byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain\r\nContent-Length: " +
			data.Length + "\r\nConnection: close\r\n\r\n");
		stream.Write(head, 0, head.Length);
		stream.Write(data, 0, data.Length);
	}
}
