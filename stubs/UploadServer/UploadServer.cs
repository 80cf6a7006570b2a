// Stand-in for the maker's upload server, which is not rebuilt. It listens on
// http://127.0.0.1:<port>/, stores the body of each request in <folder> under the name sent in the
// "name" query value (numbered, so nothing is overwritten) and answers SUCCESS.
// Start: dotnet run --project stubs/UploadServer -- [port, 8085] [folder, uploads]
using System;
using System.IO;
using System.Net;
using System.Text;

public static class UploadServer
{
	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
		string folder = Directory.CreateDirectory(args.Length > 1 ? args[1] : "uploads").FullName;
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.WriteLine("Listening on http://127.0.0.1:" + port + "/, storing in " + folder);
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			string name = Path.GetFileName(context.Request.QueryString["name"] ?? "upload");
			string path = Path.Combine(folder, (Directory.GetFiles(folder).Length + 1) + "_" + name);
			using (FileStream file = File.Create(path))
			{
				context.Request.InputStream.CopyTo(file);
			}
			Console.WriteLine("Stored " + path);
			byte[] reply = Encoding.UTF8.GetBytes("SUCCESS");
			context.Response.OutputStream.Write(reply, 0, reply.Length);
			context.Response.Close();
		}
	}
}
