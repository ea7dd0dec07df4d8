using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace WSLanguages.Tests
{
    /// <summary>
    /// Starts one of the Python stand-ins in stubs/ on 127.0.0.1 and stops it again.
    /// </summary>
    public class StandIn : IDisposable
    {
        private readonly Process _process;

        public StandIn(string script, int port)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binary's folder one directory at a time until it reaches one
            // that holds stubs.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            _process = Process.Start(new ProcessStartInfo("python3", Path.Combine(root, "stubs", script) + " " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Polls up to 100 times, 100 ms apart, so the script gets about ten seconds to open
            // its port before startup fails.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException(script + " did not start");
        }

        public void Dispose()
        {
            if (!_process.HasExited)
                _process.Kill();
            _process.WaitForExit();
        }
    }
}
