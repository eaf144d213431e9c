using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;

namespace SyriTia.Tests
{
	// Starts the SQL Server stand-in on a free port with a new data folder and db/*.sql, and points the setting SqlServer at it.
	public class SqlServerFixture : IDisposable
	{
		private Process server;
		private string data = Path.Combine(Path.GetTempPath(), "syritia-test-" + Guid.NewGuid().ToString("N"));

		public SqlServerFixture()
		{
			string root = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(root, "SyriTia.csproj"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
			Run("dotnet", "build -c Release -nodeReuse:false -p:UseSharedCompilation=false stubs/SqlServer", root).WaitForExit();
			// Port 0 lets the operating system pick a free port; the listener is stopped at once
			// so that the server can bind that port.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			// Each path is quoted so that folders with spaces stay one argument, and sorting fixes
			// the order in which the scripts run.
			string scripts = string.Join(" ", Directory.GetFiles(Path.Combine(root, "db"), "*.sql").OrderBy(f => f).Select(f => "\"" + f + "\""));
			ManualResetEvent ready = new ManualResetEvent(false);
			server = Run("dotnet", "stubs/SqlServer/bin/Release/net10.0/SqlServer.dll " + port + " \"" + data + "\" " + scripts, root,
				line => { if (line == "ready") ready.Set(); });
			Assert.True(ready.WaitOne(60000), "SQL Server stand-in did not get ready");

			Configuration cfg = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap {
				ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile }, ConfigurationUserLevel.None);
			// host,port is the form SQL Server uses for a server on a given TCP port.
			cfg.AppSettings.Settings["SqlServer"].Value = "127.0.0.1," + port;
			cfg.Save();
			ConfigurationManager.RefreshSection("appSettings");
			// Mono's RefreshSection keeps the configuration it has read: drop it so that the saved file is read again
			object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null);
			system?.GetType().GetField("cfg", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(system, null);
		}

		private static Process Run(string file, string args, string dir, Action<string> onLine = null)
		{
			// Standard output is redirected only when a line callback is given, because the build
			// run is only waited on.
			ProcessStartInfo psi = new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = onLine != null };
			Process p = Process.Start(psi);
			if (onLine == null) return p;
			// A null Data marks the end of the stream and is not passed on.
			p.OutputDataReceived += (s, e) => { if (e.Data != null) onLine(e.Data.Trim()); };
			p.BeginOutputReadLine();
			return p;
		}

		public void Dispose()
		{
			// The process is stopped and waited for before the folder is deleted, since the server
			// may still hold files in it.
			server.Kill();
			server.WaitForExit();
			Directory.Delete(data, true);
		}
	}

	[CollectionDefinition("SqlServer")]
	public class SqlServerCollection : ICollectionFixture<SqlServerFixture>
	{
	}
}
