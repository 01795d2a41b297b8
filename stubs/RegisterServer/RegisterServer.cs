// Stands in for the game's registration server, which is not part of these scripts: it listens on
// http://127.0.0.1:8085/ (another port as its argument) and answers internetRegisterClass.submitData:
// 200 when the query's hash is the MD5 of appName + deviceUniqueIdentifier + deviceModel + the same
// secret key, 403 when not.
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

public static class RegisterServer
{
	const string secretKey = "YOUR_SECRET_KEY";

	public static void Main (string[] args)
	{
		Start(args.Length > 0 ? int.Parse(args[0]) : 8085);
		Thread.Sleep(Timeout.Infinite);
	}

	/// Listens on that port of 127.0.0.1 and answers each request on a background thread until stopped.
	public static HttpListener Start (int port)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.WriteLine("Registration stand-in listening on http://127.0.0.1:" + port + "/");
		new Thread(() =>
		{
			while (true)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; } // stopped: Stop fails the waiting call before IsListening turns false
				answer(context);
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	static void answer (HttpListenerContext context)
	{
		var query = context.Request.QueryString;
		string appName = query["appName"] ?? "", id = query["deviceUniqueIdentifier"] ?? "", model = query["deviceModel"] ?? "";
		string hash = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(appName + id + model + secretKey))).ToLowerInvariant();
		bool registered = hash == query["hash"];
		context.Response.StatusCode = registered ? 200 : 403;
		context.Response.Close();
		Console.WriteLine(registered ? "Registered " + id + " (" + model + ") for app '" + appName + "'" : "Refused " + context.Request.Url + ": the hash does not match");
	}
}
