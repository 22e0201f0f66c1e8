using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

// the stand-in of the DAL tests and the site's share the test port: one at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace QuameLor.Tests
{
    /// <summary>
    /// Starts the parts the tests run against: the SQL Server stand-in alone (DAL tests) or the whole site
    /// through start.sh (HTTP tests), each in a run folder of its own under the temp folder, on test ports.
    /// </summary>
    public static class TestStack
    {
        public const int SqlPort = 14339, SitePort = 18089, SmtpPort = 12539, FcgiPort = 19039;

        public static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (dir != null && !File.Exists(Path.Combine(dir, "QuameLor.sln")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        public static string NewRunFolder(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "quamelor-tests", name + "-" + Process.GetCurrentProcess().Id);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static Process StartSqlServer(string dataDir)
        {
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            string dll = Path.Combine(RepoRoot, "stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll");
            var psi = new ProcessStartInfo("dotnet", "\"" + dll + "\" --port " + SqlPort + " --data \"" + dataDir + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            var p = Process.Start(psi);
            p.OutputDataReceived += (s, e) => { };
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine(); p.BeginErrorReadLine();
            WaitPort(SqlPort);
            return p;
        }

        public static void WaitPort(int port)
        {
            for (int i = 0; i < 300; i++)
            {
                try { using (var c = new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("port " + port + " did not open");
        }

        /// <summary>Runs start.sh (or "start.sh stop") for a run folder, on the test ports.</summary>
        public static void Site(string runDir, bool stop = false)
        {
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            var psi = new ProcessStartInfo("bash", "\"" + Path.Combine(RepoRoot, "start.sh") + "\"" + (stop ? " stop" : ""))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            psi.EnvironmentVariables["RUN_DIR"] = runDir;
            psi.EnvironmentVariables["NO_BUILD"] = "1";
            psi.EnvironmentVariables["PORT"] = SitePort.ToString();
            psi.EnvironmentVariables["SQL_PORT"] = SqlPort.ToString();
            psi.EnvironmentVariables["SMTP_PORT"] = SmtpPort.ToString();
            psi.EnvironmentVariables["FCGI_PORT"] = FcgiPort.ToString();
            // the Alipay stand-in answers "verified" only for the notify ids that a test writes into this file
            psi.EnvironmentVariables["QUAMELOR_ALIPAY_VERIFIED"] = Path.Combine(runDir, "alipay_verified.txt");
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException("start.sh failed: " + output);
            }
        }
    }
}
