using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// A small HTTP server on 127.0.0.1 and a free port, serving the files of a folder with byte
/// ranges. It records each request's path and Range header; requests for paths under /slow/ wait
/// until Release is called, under /whole/ get the whole file whatever the Range, and under /cut/
/// get half of it before the connection drops.
/// </summary>
public sealed class LoopbackServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly ManualResetEvent gate = new ManualResetEvent(false);
    readonly List<string> requests = new List<string>();
    public readonly string Root;
    public readonly string Url;

    public LoopbackServer()
    {
        Root = Path.Combine(Path.GetTempPath(), "srv-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Root);
        Url = "http://127.0.0.1:" + FreePort() + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    /// <summary>A port on 127.0.0.1 that nothing listens on.</summary>
    public static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>Writes a file to serve, at a path relative to the root.</summary>
    public byte[] Put(string path, byte[] data)
    {
        string file = Path.Combine(Root, path);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllBytes(file, data);
        return data;
    }

    /// <summary>"path" or "path bytes=N-" for each request so far.</summary>
    public string[] Requests
    {
        get { lock (requests) return requests.ToArray(); }
    }

    public void Release()
    {
        gate.Set();
    }

    void Serve()
    {
        while (true)
        {
            HttpListenerContext c;
            try
            {
                c = listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(_ => Answer(c));
        }
    }

    void Answer(HttpListenerContext c)
    {
        string path = Uri.UnescapeDataString(c.Request.Url.AbsolutePath);
        string range = c.Request.Headers["Range"];
        lock (requests)
            requests.Add(path + (range == null ? "" : " " + range));
        if (path.StartsWith("/slow/"))
            gate.WaitOne();
        string file = Path.Combine(Root, path.TrimStart('/'));
        try
        {
            if (!File.Exists(file))
            {
                c.Response.StatusCode = 404;
                return;
            }
            byte[] data = File.ReadAllBytes(file);
            int from = range == null || path.StartsWith("/whole/") ? 0 : int.Parse(range.Substring("bytes=".Length).TrimEnd('-'));
            if (from >= data.Length)
            {
                c.Response.StatusCode = 416;
                return;
            }
            if (from > 0)
            {
                c.Response.StatusCode = 206;
                c.Response.AddHeader("Content-Range", "bytes " + from + "-" + (data.Length - 1) + "/" + data.Length);
            }
            c.Response.ContentLength64 = data.Length - from;
            c.Response.OutputStream.Write(data, from, path.StartsWith("/cut/") ? (data.Length - from) / 2 : data.Length - from);
            if (path.StartsWith("/cut/"))
                c.Response.Abort();
        }
        catch (Exception)
        {
        }
        finally
        {
            try
            {
                c.Response.Close();
            }
            catch (Exception)
            {
            }
        }
    }

    public void Dispose()
    {
        gate.Set();
        listener.Close();
        try
        {
            Directory.Delete(Root, true);
        }
        catch (IOException)
        {
        }
    }
}
