using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

namespace ZenlaTro.Tests.App
{
    /// <summary>
    /// The app started from the device host (stubs/Device) in a process of its own, as the README's
    /// start command runs it: the app's statics (DataManager, AppConfigurations) are new for each
    /// session. The phone's storage is a folder that a later session can take over (a restart).
    /// </summary>
    public sealed class AppSession : IDisposable
    {
        readonly Process process;
        readonly StringBuilder output = new StringBuilder();
        public string Home { get; }

        public AppSession(ServerStandIn server = null, string home = null, IDictionary<string, string> environment = null)
        {
            Home = home ?? Path.Combine(Path.GetTempPath(), "zta-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Home);
            string device = Path.Combine(Paths.Root, "stubs", "Device", "bin", Paths.Configuration, "net48", "Device.exe");
            string app = Path.Combine(Paths.Root, "003_ZenlaTroAndroid", "bin", Paths.Configuration, "net48", "ZenlaTro.Android.dll");
            var start = new ProcessStartInfo("mono", $"\"{device}\" \"{app}\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["HOME"] = Home;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(Home, ".config");
            // Without the server stand-in, the app's requests go to a port where nothing listens.
            start.EnvironmentVariables["http_proxy"] = server?.Proxy ?? "http://127.0.0.1:9";
            foreach (var variable in environment ?? new Dictionary<string, string>())
                start.EnvironmentVariables[variable.Key] = variable.Value;
            process = Process.Start(start);
            process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginErrorReadLine();
            new Thread(() =>
            {
                int c;
                while ((c = process.StandardOutput.Read()) >= 0)
                    lock (output) output.Append((char)c);
            }) { IsBackground = true }.Start();
            Screen = ReadToPrompt(0);
        }

        /// <summary>What the last command printed.</summary>
        public string Screen { get; private set; }

        /// <summary>Types one of the device host's commands and answers what it printed.</summary>
        public string Do(string command)
        {
            int mark;
            lock (output) mark = output.Length;
            process.StandardInput.WriteLine(command);
            process.StandardInput.Flush();
            return Screen = ReadToPrompt(mark);
        }

        /// <summary>Shows the screen until it holds the text (the app works in the background).</summary>
        public string WaitFor(string text, int seconds = 90)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!Do("show").Contains(text))
            {
                Assert.True(DateTime.Now < until, $"'{text}' did not show; the screen is:\n{Screen}");
                Thread.Sleep(250);
            }
            return Screen;
        }

        /// <summary>Shows the screen until the text is gone from it (a progress dialog closes).</summary>
        public string WaitWhile(string text, int seconds = 180)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (Do("show").Contains(text))
            {
                Assert.True(DateTime.Now < until, $"'{text}' stayed; the screen is:\n{Screen}");
                Thread.Sleep(250);
            }
            return Screen;
        }

        string ReadToPrompt(int mark)
        {
            var until = DateTime.Now.AddSeconds(120);
            while (true)
            {
                lock (output)
                {
                    // The prompt starts a line; the app's own console lines (e.g. "Service Started")
                    // may follow it.
                    string text = output.ToString(mark, output.Length - mark);
                    int prompt = text.IndexOf("\n> ");
                    if (prompt >= 0)
                        return text.Substring(0, prompt);
                }
                if (DateTime.Now > until || process.HasExited)
                    lock (output) Assert.Fail("the device host stopped answering:\n" + output);
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            try
            {
                process.StandardInput.WriteLine("quit");
                if (!process.WaitForExit(5000))
                    process.Kill();
            }
            catch (InvalidOperationException) { }
            process.Dispose();
        }
    }
}
