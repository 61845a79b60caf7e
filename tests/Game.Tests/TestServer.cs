/*
 * Serves byte arrays from Files on a free loopback port, matched by the request's absolute path
 * with a 404 for misses, and counts every request per path in Requests, misses included.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

/// <summary>An HTTP server on 127.0.0.1 serving the files it is given; it counts the requests of each path.</summary>
internal sealed class TestServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();

    public readonly ConcurrentDictionary<string, byte[]> Files = new ConcurrentDictionary<string, byte[]>();
    public readonly ConcurrentDictionary<string, int> Requests = new ConcurrentDictionary<string, int>();

    public TestServer()
    {
        // Binding to port 0 lets the OS pick a free port, which is read back and then released so
        // HttpListener can claim it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        listener.Prefixes.Add(Url);
        listener.Start();
        // Serve loops in the background, so the constructor returns as soon as the listener is
        // started.
        Task.Run(Serve);
    }

    public string Url { get; }

    private async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception)
            {
                // Dispose closes the listener, which makes the pending GetContextAsync throw and
                // ends the loop here.
                return;
            }
            string path = context.Request.Url.AbsolutePath;
            // Counting comes before the lookup, so two requests to a missing "/a" still leave
            // Requests["/a"] at 2.
            Requests.AddOrUpdate(path, 1, (_, n) => n + 1);
            if (Files.TryGetValue(path, out byte[] body))
            {
                await context.Response.OutputStream.WriteAsync(body);
            }
            else
            {
                context.Response.StatusCode = 404;
            }
            // Closing the response sends it, and a 404 goes out with an empty body.
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}
