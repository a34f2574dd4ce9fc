/*
 * Starts stubs/sites.py with python3 on a free loopback port, waits until it accepts connections
 * and sets it as WebRequest.DefaultWebProxy for the whole process; Dispose kills it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Movie411.Tests
{
    // Starts stubs/sites.py, the stand-in for the movie web sites, on a free port and makes it the HTTP proxy
    public class SitesFixture : IDisposable
    {
        private readonly Process process;

        public SitesFixture()
        {
            string strDir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder until it finds the folder holding
            // stubs/sites.py, which also becomes the script's working directory.
            while (!File.Exists(Path.Combine(strDir, "stubs", "sites.py")))
            {
                strDir = Path.GetDirectoryName(strDir.TrimEnd(Path.DirectorySeparatorChar));
            }

            // Binding to port 0 lets the system pick a free port; the listener is stopped at once
            // so the script can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            process = Process.Start(new ProcessStartInfo("python3", "stubs/sites.py " + port) { WorkingDirectory = strDir, UseShellExecute = false });
            // Tries to connect up to 101 times, 100 ms apart, about ten seconds, and gives up
            // early if the script has exited.
            for (int i = 0; ; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException)
                {
                    if (i == 100 || process.HasExited)
                    {
                        throw new InvalidOperationException("stubs/sites.py did not start on port " + port);
                    }
                    Thread.Sleep(100);
                }
            }
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            process.Kill();
            process.Dispose();
        }
    }
}
