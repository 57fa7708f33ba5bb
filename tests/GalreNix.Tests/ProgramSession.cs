using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// Runs a program of this repository the way the README starts it (dotnet on its built dll)
    /// and talks to it over standard input and output.
    /// </summary>
    public abstract class ChildProcess : IDisposable
    {
        protected readonly Process m_process;
        protected readonly List<string> m_lines = new List<string>();

        protected ChildProcess(string sProject, string sDll, string sArgs)
        {
            // tests/GalreNix.Tests/bin/<configuration>/net10.0 -> the same build of the project.
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            string sConfiguration = dir.Parent.Name;
            string sRoot = dir.Parent.Parent.Parent.Parent.Parent.FullName;
            string sPath = Path.Combine(sRoot, sProject, "bin", sConfiguration, "net10.0", sDll);
            Assert.True(File.Exists(sPath), sPath + " is not built");
            m_process = Process.Start(new ProcessStartInfo("dotnet", "\"" + sPath + "\" " + sArgs)
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
            });
            m_process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (m_lines) { m_lines.Add(e.Data); Monitor.PulseAll(m_lines); } };
            m_process.BeginOutputReadLine();
        }

        /// <summary>
        /// Waits for an output line that satisfies the test; false after the timeout.
        /// </summary>
        protected bool WaitForLine(Func<string, bool> test, int nFrom, int nSeconds, out int nIndex)
        {
            DateTime dtEnd = DateTime.UtcNow.AddSeconds(nSeconds);
            lock (m_lines)
                while (true)
                {
                    for (nIndex = nFrom; nIndex < m_lines.Count; nIndex++)
                        if (test(m_lines[nIndex]))
                            return true;
                    TimeSpan left = dtEnd - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || m_process.HasExited)
                        return false;
                    Monitor.Wait(m_lines, left);
                }
        }

        public void Dispose()
        {
            try
            {
                if (!m_process.HasExited)
                    m_process.Kill(true);
            }
            catch (InvalidOperationException)
            {
            }
            m_process.Dispose();
        }
    }

    /// <summary>
    /// stubs/Server on a free port of this machine, with its data in a new folder.
    /// </summary>
    public sealed class ServerSession : ChildProcess
    {
        public readonly int Port;
        public readonly string DataFolder;

        public ServerSession() : this(FreePort(), Path.Combine(Path.GetTempPath(), "galrenix-server-" + Guid.NewGuid().ToString("N")))
        {
        }

        ServerSession(int nPort, string sData) : base("stubs/Server", "GalreNix.Server.dll", "--port " + nPort + " --data \"" + sData + "\"")
        {
            Port = nPort;
            DataFolder = sData;
            Assert.True(WaitForLine(l => l.Contains("listening on"), 0, 60, out _), "the server did not start");
        }

        public string ServerName => "localhost:" + Port;

        /// <summary>
        /// The server's rows of a table; none before the table's file is written.
        /// </summary>
        public JObject[] Rows(string sTable)
        {
            string sFile = Path.Combine(DataFolder, sTable + ".json");
            return File.Exists(sFile) ? JArray.Parse(File.ReadAllText(sFile)).OfType<JObject>().ToArray() : new JObject[0];
        }

        /// <summary>
        /// The server's log lines so far.
        /// </summary>
        public string[] Log()
        {
            lock (m_lines)
                return m_lines.ToArray();
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int nPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return nPort;
        }
    }

    /// <summary>
    /// The program started by the launcher (stubs/AndroidHost), with its files in a new folder and,
    /// when a server is given, its ServerName setting pointing at it.
    /// </summary>
    public sealed class ProgramSession : ChildProcess
    {
        public readonly string FilesFolder;

        public ProgramSession(ServerSession server = null, string sArgs = "") : this(Path.Combine(Path.GetTempPath(), "galrenix-files-" + Guid.NewGuid().ToString("N")), server, sArgs)
        {
        }

        ProgramSession(string sFiles, ServerSession server, string sArgs)
            : base("stubs/AndroidHost", "GalreNix.AndroidHost.dll", "--files \"" + sFiles + "\"" + (server != null ? " --server " + server.ServerName : "") + " " + sArgs)
        {
            FilesFolder = Path.Combine(sFiles, "Documents");
        }

        /// <summary>
        /// Runs one screen command and returns what it printed.
        /// </summary>
        public string Run(string sCommand)
        {
            int nStart;
            lock (m_lines)
                nStart = m_lines.Count;
            m_process.StandardInput.WriteLine(sCommand);
            m_process.StandardInput.WriteLine("wait 0");
            m_process.StandardInput.Flush();
            Assert.True(WaitForLine(l => l == "> " + sCommand, nStart, 60, out int nEcho), "no answer to " + sCommand);
            Assert.True(WaitForLine(l => l == "> wait 0", nEcho + 1, 60, out int nEnd), "no answer to " + sCommand);
            lock (m_lines)
                return string.Join("\n", m_lines.Skip(nEcho + 1).Take(nEnd - nEcho - 1));
        }

        /// <summary>
        /// Shows the screen until it holds the text; the last screen shown.
        /// </summary>
        public string ShowUntil(string sText, int nSeconds)
        {
            DateTime dtEnd = DateTime.UtcNow.AddSeconds(nSeconds);
            string sScreen;
            while (!(sScreen = Run("show")).Contains(sText) && DateTime.UtcNow < dtEnd)
                Run("wait 1");
            return sScreen;
        }

        /// <summary>
        /// Signs in on the login page and waits until the dashboard shows.
        /// </summary>
        public string SignIn(string sUser, string sPassword)
        {
            Run("type comboBox " + sUser);
            Run("type passwordEntry " + sPassword);
            Run("tap loginButton");
            return ShowUntil("menuListView", 180);
        }
    }

    /// <summary>
    /// The stand-in server and the program signed in as one user, shared by the tests of a class.
    /// The stand-in print spooler writes the program's jobs in Spooler; the stand-in device's shared
    /// storage is ExternalStorage.
    /// </summary>
    public abstract class SignedInSession : IDisposable
    {
        public readonly ServerSession Server = new ServerSession();
        public readonly string Spooler = Path.Combine(Path.GetTempPath(), "galrenix-spooler-" + Guid.NewGuid().ToString("N"));
        public readonly string ExternalStorage = Path.Combine(Path.GetTempPath(), "galrenix-storage-" + Guid.NewGuid().ToString("N"));
        public readonly ProgramSession Program;

        protected SignedInSession(string sUser, string sPassword, string sArgs = "")
        {
            // The stand-ins' print spooler and shared storage are where these name; the program inherits them.
            Environment.SetEnvironmentVariable("ANDROID_PRINT_SPOOLER", Spooler);
            Environment.SetEnvironmentVariable("ANDROID_EXTERNAL_STORAGE", ExternalStorage);
            Program = new ProgramSession(Server, sArgs);
            Program.SignIn(sUser, sPassword);
        }

        public void Dispose()
        {
            Program.Dispose();
            Server.Dispose();
        }
    }

    /// <summary>
    /// The sales rep rep1, signed in.
    /// </summary>
    public class SalesRepSession : SignedInSession
    {
        public SalesRepSession() : base("rep1", "rep1pass")
        {
        }
    }
}
