/*
 * Serves named byte arrays over HTTP on a local port for tests, using one background thread that
 * answers requests one at a time until Dispose closes the listener. Files maps a path without its
 * leading slash to the body sent, and Put stores text there as UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// serves the files put into it on a loopback port, with their lengths; anything else is 404
/// </summary>
public class HttpFiles : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
    public readonly string Root;

    public HttpFiles()
    {
        // Binding port 0 lets the system choose a free port; it is recorded and then released for
        // HttpListener to take.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Root = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        listener.Prefixes.Add(Root);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Put(string name, string text)
    {
        Files[name] = Encoding.UTF8.GetBytes(text);
    }

    private void Serve()
    {
        try
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                byte[] body;
                // The key is the URL path minus its leading slash, so a request for /a.txt finds
                // a.txt.
                if (Files.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out body))
                {
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }
        catch (Exception)
        {
            // stopped
        }
    }

    public void Dispose()
    {
        // Closing the listener makes the blocked GetContext throw, which ends the serving loop.
        listener.Close();
    }
}
