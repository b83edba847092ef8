// Stands in for the game's score server: keeps each device's four records and watched-ad count
// in memory and answers the game's GET requests in plain text on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

int port = 8089;
string ad = "show";
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--port")
    {
        port = int.Parse(args[i + 1]);
    }
    else if (args[i] == "--ad")
    {
        ad = args[i + 1];
    }
}

var records = new Dictionary<string, int[]>();
var adCounts = new Dictionary<string, int>();

var listener = new HttpListener();
listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
listener.Start();
Console.WriteLine("score server listening on http://127.0.0.1:{0}/", port);
Console.Out.Flush();

while (true)
{
    HttpListenerContext context = listener.GetContext();
    string path = context.Request.Url.AbsolutePath;
    string[] parts = path.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
    string answer = null;
    int[] record = new int[4];

    if (context.Request.HttpMethod == "GET")
    {
        if (path == "/getdata")
        {
            answer = records.Values.Count(values => values[3] > 0).ToString();
        }
        else if (path == "/getdata_ad")
        {
            answer = ad;
        }
        else if (parts.Length == 6 && parts[0] == "testdb" && parts[1] != ""
            && parts.Skip(2).Select((text, index) => int.TryParse(text, out record[index])).All(parsed => parsed))
        {
            records[parts[1]] = record;
            answer = "ok";
        }
        else if (parts.Length == 2 && parts[0] == "testdb_ad" && parts[1] != "")
        {
            adCounts[parts[1]] = adCounts.GetValueOrDefault(parts[1]) + 1;
            answer = adCounts[parts[1]].ToString();
        }
    }

    Console.WriteLine("{0} {1} -> {2}", context.Request.HttpMethod, path, answer ?? "404");
    Console.Out.Flush();

    // A client that has gone, or a request the listener already refused, must not stop the server.
    try
    {
        context.Response.StatusCode = answer == null ? 404 : 200;
        context.Response.ContentType = "text/plain; charset=utf-8";
        byte[] body = Encoding.UTF8.GetBytes(answer ?? "not found");
        context.Response.ContentLength64 = body.Length;
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }
    catch (Exception exception)
    {
        Console.WriteLine("  reply failed: " + exception.GetType().Name);
        Console.Out.Flush();
    }
}
