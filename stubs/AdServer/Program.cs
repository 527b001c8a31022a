// Stand-in for the game's ad-settings server, which is not rebuilt: listens on 127.0.0.1 (port
// 8765, or --port N), prints each request's form fields and answers every request with a data
// element whose children are the name=value pairs given on the command line, in that order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;

public static class AdServer
{
	public static void Main (string[] args)
	{
		int port = 8765;
		List<string> pairs = new List<string> ();
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--port")
				port = int.Parse (args[++i]);
			else
				pairs.Add (args[i]);
		}
		start (port, pairs.ToArray ());
		Console.WriteLine ("ad-settings server on http://127.0.0.1:" + port + "/advertising/engine.php");
		Thread.Sleep (Timeout.Infinite);
	}

	public static HttpListener start (int port, string[] pairs)
	{
		StringBuilder reply = new StringBuilder ("<data>");
		foreach (string pair in pairs) {
			string[] nameValue = pair.Split ('=', 2);
			reply.Append ("<" + nameValue[0] + ">" + SecurityElement.Escape (nameValue.Length > 1 ? nameValue[1] : string.Empty) + "</" + nameValue[0] + ">");
		}
		byte[] body = Encoding.UTF8.GetBytes (reply.Append ("</data>").ToString ());
		HttpListener listener = new HttpListener ();
		listener.Prefixes.Add ("http://127.0.0.1:" + port + "/");
		listener.Start ();
		new Thread (() => {
			try {
				while (true) {
					HttpListenerContext context = listener.GetContext ();
					using (StreamReader reader = new StreamReader (context.Request.InputStream))
						foreach (string field in reader.ReadToEnd ().Split ('&'))
							Console.WriteLine ("request " + WebUtility.UrlDecode (field));
					context.Response.ContentType = "text/xml";
					context.Response.OutputStream.Write (body);
					context.Response.Close ();
				}
			} catch (HttpListenerException) {
			} catch (ObjectDisposedException) {
			}
		}) { IsBackground = true }.Start ();
		return listener;
	}
}
