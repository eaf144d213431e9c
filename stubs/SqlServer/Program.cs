// Stand-in for Microsoft SQL Server: a TDS server on 127.0.0.1 keeping each database in a SQLite file of a data folder.
// Usage: SqlServer <port> <datafolder> [script.sql ...]  (the scripts run when the data folder is new or empty)
using System.Net;
using System.Net.Sockets;
using Microsoft.Data.Sqlite;

namespace SqlServer;

static class Server
{
	public static string Folder;
	public static volatile int DbVersion;
	static readonly object Lock = new();

	public static string PathOf(string sDb) => Path.Combine(Folder, sDb + ".db");

	public static IEnumerable<string> Dbs() =>
		Directory.GetFiles(Folder, "*.db").Select(f => Path.GetFileNameWithoutExtension(f)).OrderBy(x => x, StringComparer.Ordinal).ToList();

	public static string FindDb(string sDb) => Dbs().FirstOrDefault(d => d.Equals(sDb, StringComparison.OrdinalIgnoreCase));

	public static void CreateDb(string sDb)
	{
		lock (Lock)
		{
			if (FindDb(sDb) != null) throw new SqlError("Database '" + sDb + "' already exists. Choose a different database name.", 1801);
			using (var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = PathOf(sDb), Pooling = false }.ToString()))
			{
				c.Open();
				using var cmd = c.CreateCommand();
				cmd.CommandText = "PRAGMA journal_mode=WAL";
				cmd.ExecuteNonQuery();
			}
			DbVersion++;
		}
	}

	static void Main(string[] args)
	{
		if (args.Length < 2) { Console.Error.WriteLine("usage: SqlServer <port> <datafolder> [script.sql ...]"); Environment.Exit(2); }
		Folder = Path.GetFullPath(args[1]);
		bool fresh = !Directory.Exists(Folder) || !Directory.EnumerateFileSystemEntries(Folder).Any();
		Directory.CreateDirectory(Folder);
		if (FindDb("master") == null) CreateDb("master");
		if (fresh)
		{
			var s = new Session(null);
			s.Open("master", false);
			foreach (var f in args.Skip(2))
				foreach (var b in TSql.SplitGo(File.ReadAllText(f))) s.Script(b);
		}
		var l = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
		l.Start();
		Console.WriteLine("ready");
		Console.Out.Flush();
		while (true)
		{
			var c = l.AcceptTcpClient();
			c.NoDelay = true;
			new Thread(() => new Session(c).Serve()) { IsBackground = true }.Start();
		}
	}
}
