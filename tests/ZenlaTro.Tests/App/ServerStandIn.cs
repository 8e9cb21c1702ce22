/*
 * Starts the stubbed service as a child dotnet process for a test class and waits until its port
 * accepts connections. Tests that take it as a fixture send the app's traffic to it through Proxy
 * and query it directly with Get and Post. Paths finds the repository root and the build
 * configuration, which this class and AppSession both use to locate the built programs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ZenlaTro.Tests.App
{
    /// <summary>
    /// Runs the server stand-in (stubs/ZenlaTroServices) on a free port of 127.0.0.1 with a fresh
    /// data folder, for as long as the fixture lives.
    /// </summary>
    public sealed class ServerStandIn : IDisposable
    {
        readonly Process process;
        public int Port { get; }
        public string DataFolder { get; }
        public string Proxy => $"http://127.0.0.1:{Port}";

        public ServerStandIn()
        {
            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // service can bind that number itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            DataFolder = Path.Combine(Path.GetTempPath(), "zts-" + Guid.NewGuid().ToString("N"));
            string dll = Path.Combine(Paths.Root, "stubs", "ZenlaTroServices", "bin", Paths.Configuration, "net10.0", "ZenlaTroServices.dll");
            process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --port {Port} --data \"{DataFolder}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            // Both redirected streams are read and dropped, so the service never stalls writing to
            // a full pipe.
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            var until = DateTime.Now.AddSeconds(60);
            while (true)
            {
                // A refused connection is retried every 200 ms. Once 60 seconds pass or the
                // process has exited, the filter no longer matches and the SocketException reaches
                // the test.
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, Port);
                        return;
                    }
                }
                catch (SocketException) when (DateTime.Now < until && !process.HasExited)
                {
                    Thread.Sleep(200);
                }
            }
        }

        /// <summary>Asks the stand-in's control URL (outside the app's contracts).</summary>
        public string Get(string path)
        {
            using (var web = new WebClient { Proxy = null })
                return web.DownloadString(Proxy + path);
        }

        public string Post(string path)
        {
            using (var web = new WebClient { Proxy = null })
                return web.UploadString(Proxy + path, "");
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited, and that
            // is ignored.
            try { process.Kill(); } catch (InvalidOperationException) { }
            process.Dispose();
        }
    }

    static class Paths
    {
        /// <summary>The repository root, found from the test assembly's folder.</summary>
        public static readonly string Root = FindRoot();
        /// <summary>
        /// The name of the folder above the test assembly's folder, for example Debug when running
        /// from bin/Debug/net48.
        /// </summary>
        public static readonly string Configuration = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name;

        static string FindRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "ZenlaTro.sln")))
                dir = dir.Parent;
            return dir.FullName;
        }
    }
}
