/*
 * Test fixture: starts the stand-in server (stubs/Server, built through the test project's project
 * reference) on free loopback ports, waits for its "ready" line and kills it on dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public sealed class StandInServer : IDisposable
{
    public readonly int HttpPort;
    public readonly int HistoryPort;
    private readonly Process _process;
    private readonly List<string> _lines = new List<string>();

    public StandInServer()
    {
        var root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "GALNOTIA.slnx"))) root = Path.GetDirectoryName(root.TrimEnd('/', '\\'));
        // The server built with these tests: same bin folder (BUILD_SLOT) and configuration as bin*/<config>/net48.
        var config = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent;
        var dll = Path.Combine(root, "stubs", "Server", config.Parent.Name, config.Name, "net10.0", "StandInServer.dll");
        var listeners = new[] { new TcpListener(IPAddress.Loopback, 0), new TcpListener(IPAddress.Loopback, 0) };
        foreach (var l in listeners) l.Start();
        HttpPort = ((IPEndPoint)listeners[0].LocalEndpoint).Port;
        HistoryPort = ((IPEndPoint)listeners[1].LocalEndpoint).Port;
        foreach (var l in listeners) l.Stop();

        var ready = new ManualResetEventSlim();
        _process = new Process
        {
            StartInfo = new ProcessStartInfo("dotnet", $"\"{dll}\" --http {HttpPort} --history {HistoryPort}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            }
        };
        _process.OutputDataReceived += (s, e) =>
        {
            if (e.Data == null) return;
            lock (_lines) _lines.Add(e.Data);
            if (e.Data.Trim() == "ready") ready.Set();
        };
        _process.ErrorDataReceived += (s, e) => { };
        _process.Start();
        _process.BeginOutputReadLine();
        _process.BeginErrorReadLine();
        if (!ready.Wait(TimeSpan.FromSeconds(60)))
        {
            Dispose();
            throw new TimeoutException("The stand-in server did not get ready.");
        }
    }

    public Uri BaseUri => new Uri($"http://127.0.0.1:{HttpPort}/");

    public int LineCount
    {
        get { lock (_lines) return _lines.Count; }
    }

    /// <summary>The first line of the server's output from index from on that starts with start (waits up to 10 s).</summary>
    public string Line(string start, int from)
    {
        for (var i = 0; i < 100; i++, Thread.Sleep(100))
            lock (_lines)
            {
                var line = _lines.Skip(from).FirstOrDefault(l => l.StartsWith(start));
                if (line != null) return line;
            }
        return null;
    }

    public void Dispose()
    {
        try
        {
            if (!_process.HasExited) _process.Kill();
        }
        catch (InvalidOperationException)
        {
        }
        _process.Dispose();
    }
}
