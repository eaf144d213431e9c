// Stand-in for Microsoft SQL Server: one client connection (login, batches, RPC, procedures, transactions) run on SQLite.
using System.Collections.Concurrent;
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServer;

/// <summary>Variables and outcome of one batch or procedure call.</summary>
class Ctx
{
	public Dictionary<string, object> Vars = new();
	public Dictionary<string, string> Types = new();
	public bool InProc, Returned;
	public int Status;
}

class Arg { public string Name, RawName, OutVar; public object Value; public bool Out; public TdsType Type; public int Ordinal; }

class Session
{
	readonly TcpClient client;
	readonly TdsStream io;
	TokenWriter w = new();
	SqliteConnection conn;
	sqlite3 db;
	public string CurDb;
	string loginDb;
	int tranCount, seenVersion = -1;
	long tranId;
	static long nextTran;
	static readonly ConcurrentDictionary<string, Proc> Procs = new();
	static readonly Regex IsoDate = new(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}(\.\d+)?$");

	public Session(TcpClient c)
	{
		client = c;
		if (c != null) io = new TdsStream(c.GetStream());
	}

	// ---- connection and messages ----

	public void Serve()
	{
		try
		{
			while (true)
			{
				var (type, status, data) = io.Read();
				w = new TokenWriter();
				if ((status & 0x18) != 0 && loginDb != null) Reset();
				try
				{
					switch (type)
					{
						case 0x12: Prelogin(); break;
						case 0x10: if (!Login(data)) { io.Write(0x04, w.Ms.ToArray()); return; } break;
						case 0x01:
							var r = new Reader(data);
							r.SkipAllHeaders();
							Batch(Encoding.Unicode.GetString(data, r.P, data.Length - r.P));
							break;
						case 0x03: Rpc(data); break;
						case 0x0E: Tm(data); break;
						case 0x06: w.Done(0xFD, 0x20, 0, 0); break;
						default: throw new SqlError("request type not supported by the stand-in: " + type);
					}
				}
				catch (Exception e) when (e is not (EndOfStreamException or IOException))
				{
					w = new TokenWriter();
					w.Error(e.Message, (e as SqlError)?.Number ?? 50000);
					w.Done(0xFD, 2, 0, 0);
				}
				io.Write(0x04, w.Ms.ToArray());
			}
		}
		catch (Exception e) when (e is EndOfStreamException or IOException or ObjectDisposedException) { }
		finally { conn?.Dispose(); client.Dispose(); }
	}

	void Prelogin()
	{
		byte[] opts = { 0, 1, 2, 3, 4 }, lens = { 6, 1, 1, 0, 1 };
		int off = opts.Length * 5 + 1;
		foreach (var (o, i) in opts.Select((o, i) => (o, i)))
		{
			w.B(o); w.B(off >> 8); w.B(off & 0xFF); w.B(0); w.B(lens[i]);
			off += lens[i];
		}
		w.B(0xFF);
		w.Bytes(new byte[] { 12, 0, 0x07, 0xD0, 0, 0 }); // version
		// Answers that encryption is not supported, so the client connects without TLS. SQL Server
		// itself can encrypt the connection.
		w.B(2); // encryption not supported
		w.B(0); // instance ok
		w.B(0); // MARS off
	}

	bool Login(byte[] d)
	{
		var ver = d.AsSpan(4, 4).ToArray();
		Array.Reverse(ver);
		// User name and password in the login record are never read, so any login succeeds, where
		// SQL Server checks them. With no database named, SYRITIA opens instead of the login's
		// default database.
		int ib = d[68] | d[69] << 8, cch = d[70] | d[71] << 8;
		string sDb = cch > 0 ? Encoding.Unicode.GetString(d, ib, cch * 2) : "SYRITIA";
		try { Open(sDb, true); }
		catch (SqlError e) { w.Error(e.Message, e.Number, 14); w.Done(0xFD, 2, 0, 0); return false; }
		loginDb = CurDb;
		w.EnvString(1, CurDb, "master");
		w.EnvBytes(7, TdsType.Collation, Array.Empty<byte>());
		var ack = new TokenWriter();
		ack.B(1); ack.Bytes(ver); ack.BVarchar("Microsoft SQL Server"); ack.Bytes(new byte[] { 12, 0, 0x07, 0xD0 });
		w.B(0xAD); w.U16((int)ack.Ms.Length); w.Bytes(ack.Ms.ToArray());
		w.EnvString(4, TdsStream.PacketSize.ToString(), TdsStream.PacketSize.ToString());
		w.Done(0xFD, 0, 0, 0);
		return true;
	}

	void Reset()
	{
		if (tranCount > 0) { tranCount = 0; if (raw.sqlite3_get_autocommit(db) == 0) Plain("ROLLBACK"); }
		if (CurDb != loginDb) Open(loginDb, false);
		w.B(0xE3); w.U16(3); w.B(18); w.B(0); w.B(0);
	}

	void Batch(string sText)
	{
		try { RunBatch(sText, new Ctx()); w.Done(0xFD, 0, 0, 0); }
		catch (Exception e) { w.Error(e.Message, (e as SqlError)?.Number ?? 50000); w.Done(0xFD, 2, 0, 0); }
	}

	/// <summary>Runs one GO-separated batch of a script given on the command line.</summary>
	public void Script(string sText)
	{
		w = new TokenWriter();
		try { RunBatch(sText, new Ctx()); }
		catch (Exception e) { Console.Error.WriteLine("script error: " + e.Message + "\n" + sText.Trim().Split('\n')[0]); }
	}

	void Rpc(byte[] data)
	{
		var r = new Reader(data);
		r.SkipAllHeaders();
		while (r.More)
		{
			int nl = r.U16();
			// Of the procedure ids, only 10 (sp_executesql) is known. Any other id becomes a name
			// no procedure has and fails as not found.
			string name = nl == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "sp_unsupported") : r.Chars(nl);
			r.U16();
			var args = new List<Arg>();
			while (r.More && r.A[r.P] is not (0x80 or 0xFF or 0xFE))
			{
				string pn = r.Chars(r.B());
				byte st = r.B();
				var ti = TdsType.ReadInfo(r);
				args.Add(new Arg { RawName = pn, Name = pn.Length > 0 ? pn.ToLowerInvariant() : null, Out = (st & 1) != 0, Type = ti, Value = ti.ReadValue(r), Ordinal = args.Count });
			}
			if (r.More) r.B();
			int more = r.More ? 1 : 0;
			try
			{
				Ctx c;
				IEnumerable<Arg> outs;
				if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
				{
					c = new Ctx { InProc = true };
					foreach (var a in args.Skip(2)) c.Vars[a.Name] = a.Value;
					RunBatch(args[0].Value?.ToString() ?? "", c);
					outs = args.Skip(2).Where(a => a.Out);
					foreach (var a in outs) a.Value = c.Vars.GetValueOrDefault(a.Name);
				}
				else
				{
					c = CallProc(name, args);
					outs = args.Where(a => a.Out);
				}
				w.B(0x79); w.I32(c.Status);
				foreach (var a in outs) w.ReturnValue(a.Ordinal, a.RawName, a.Type, a.Value);
				w.Done(0xFE, more, 0xE0, 0);
			}
			catch (Exception e) { w.Error(e.Message, (e as SqlError)?.Number ?? 50000); w.Done(0xFE, 2 | more, 0xE0, 0); }
		}
	}

	void Tm(byte[] data)
	{
		var r = new Reader(data);
		r.SkipAllHeaders();
		try
		{
			int type = r.U16();
			if (type == 5) BeginTran();
			else if (type is 7 or 8)
			{
				r.Skip(r.B() * 2);
				int flags = r.More ? r.B() : 0;
				if (type == 7) { tranCount = Math.Min(tranCount, 1); CommitTran(); } else RollbackTran();
				if ((flags & 1) != 0) BeginTran();
			}
			else if (type != 9) throw new SqlError("transaction request not supported by the stand-in: " + type);
			w.Done(0xFD, 0, 0, 0);
		}
		catch (Exception e) { w.Error(e.Message, (e as SqlError)?.Number ?? 50000); w.Done(0xFD, 2, 0, 0); }
	}

	// ---- databases ----

	public void Open(string sDb, bool bLogin)
	{
		string real = Server.FindDb(sDb) ?? throw (bLogin
			? new SqlError("Cannot open database \"" + sDb + "\" requested by the login. The login failed.", 4060)
			: new SqlError("Database '" + sDb + "' does not exist. Make sure that the name is entered correctly.", 911));
		tranCount = 0;
		conn?.Dispose();
		conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = Server.PathOf(real), Pooling = false }.ToString());
		conn.Open();
		db = conn.Handle;
		raw.sqlite3_busy_timeout(db, 30000);
		conn.CreateCollation("NOCASE", (x, y) => string.Compare(x, y, StringComparison.OrdinalIgnoreCase));
		conn.CreateFunction("datediff", (object p, object a, object b) => DateDiff(p, a, b));
		conn.CreateFunction("dateadd", (object p, object n, object d) => DateAdd(p, n, d));
		conn.CreateFunction("datepart", (object p, object d) => DatePart(p, d));
		conn.CreateFunction("year", (object d) => DatePart("year", d));
		conn.CreateFunction("month", (object d) => DatePart("month", d));
		conn.CreateFunction("day", (object d) => DatePart("day", d));
		conn.CreateFunction("len", (object s) => s is DBNull or null ? null : (object)(long)TdsType.ToText(s).TrimEnd().Length);
		CurDb = real;
		seenVersion = -1;
		SyncAttach();
	}

	void SyncAttach()
	{
		int v = Server.DbVersion;
		if (seenVersion == v) return;
		var have = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		using (var st = Prepare("PRAGMA database_list", null))
			while (Step(st)) have.Add(raw.sqlite3_column_text(st, 1).utf8_to_string());
		try
		{
			foreach (var d in Server.Dbs())
				if (!have.Contains(d) && !d.Equals(CurDb, StringComparison.OrdinalIgnoreCase))
					Plain("ATTACH DATABASE '" + Server.PathOf(d).Replace("'", "''") + "' AS \"" + d + "\"");
			seenVersion = v;
		}
		catch (SqlError) { }
	}

	void UseDb(string sDb)
	{
		string old = CurDb;
		Open(sDb, false);
		w.EnvString(1, CurDb, old);
	}

	void BeginTran()
	{
		if (tranCount++ > 0) return;
		// BEGIN IMMEDIATE takes SQLite's single write lock on the whole database file, so two
		// sessions' transactions run one after the other. SQL Server locks only the rows or pages
		// touched.
		Plain("BEGIN IMMEDIATE");
		tranId = Interlocked.Increment(ref nextTran);
		w.EnvBytes(8, BitConverter.GetBytes(tranId), Array.Empty<byte>());
	}

	void CommitTran()
	{
		if (tranCount == 0) throw new SqlError("The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.", 3902);
		if (--tranCount > 0) return;
		if (raw.sqlite3_get_autocommit(db) == 0) Plain("COMMIT");
		w.EnvBytes(9, Array.Empty<byte>(), BitConverter.GetBytes(tranId));
	}

	void RollbackTran()
	{
		if (tranCount == 0) throw new SqlError("The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.", 3903);
		tranCount = 0;
		if (raw.sqlite3_get_autocommit(db) == 0) Plain("ROLLBACK");
		w.EnvBytes(10, Array.Empty<byte>(), BitConverter.GetBytes(tranId));
	}

	// ---- SQLite ----

	string Err() => raw.sqlite3_errmsg(db).utf8_to_string();

	sqlite3_stmt Prepare(string sql, Ctx c)
	{
		if (raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt st, out string _) != 0) throw new SqlError(Err());
		int n = raw.sqlite3_bind_parameter_count(st);
		for (int i = 1; i <= n; i++)
		{
			string name = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string();
			if (c == null || !c.Vars.TryGetValue(name, out var v)) { st.Dispose(); throw new SqlError("Must declare the scalar variable \"" + name + "\".", 137); }
			switch (v)
			{
				case null: raw.sqlite3_bind_null(st, i); break;
				case long or int or short or byte: raw.sqlite3_bind_int64(st, i, Convert.ToInt64(v)); break;
				case bool b: raw.sqlite3_bind_int64(st, i, b ? 1 : 0); break;
				case double or float or decimal: raw.sqlite3_bind_double(st, i, Convert.ToDouble(v)); break;
				case byte[] a: raw.sqlite3_bind_blob(st, i, a); break;
				default: raw.sqlite3_bind_text(st, i, TdsType.ToText(v)); break;
			}
		}
		return st;
	}

	bool Step(sqlite3_stmt st)
	{
		int rc = raw.sqlite3_step(st);
		if (rc == raw.SQLITE_ROW) return true;
		if (rc == raw.SQLITE_DONE) return false;
		throw new SqlError(Err());
	}

	static object Col(sqlite3_stmt st, int i) => raw.sqlite3_column_type(st, i) switch
	{
		raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, i),
		raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, i),
		raw.SQLITE_TEXT => raw.sqlite3_column_text(st, i).utf8_to_string(),
		raw.SQLITE_BLOB => raw.sqlite3_column_blob(st, i).ToArray(),
		_ => null
	};

	void Plain(string sql, Ctx c = null)
	{
		using var st = Prepare(sql, c);
		while (Step(st)) { }
	}

	List<object[]> Rows(string sql, Ctx c)
	{
		using var st = Prepare(sql, c);
		var l = new List<object[]>();
		int n = raw.sqlite3_column_count(st);
		while (Step(st)) l.Add(Enumerable.Range(0, n).Select(i => Col(st, i)).ToArray());
		return l;
	}

	object Eval(List<Tok> expr, Ctx c)
	{
		var rows = Rows("SELECT " + Rw(expr), c);
		return rows.Count > 0 ? rows[0][0] : null;
	}

	string Rw(List<Tok> t, bool bDdl = false) => TSql.Rewrite(t, CurDb, tranCount, bDdl);

	/// <summary>A SELECT: one result set, column types from the declared types or else from the values.</summary>
	void Query(string sql, Ctx c)
	{
		using var st = Prepare(sql, c);
		int n = raw.sqlite3_column_count(st);
		var names = new string[n]; var decl = new string[n];
		for (int i = 0; i < n; i++)
		{
			names[i] = raw.sqlite3_column_name(st, i).utf8_to_string() ?? "";
			decl[i] = raw.sqlite3_column_decltype(st, i).utf8_to_string();
			if (decl[i] == null && names[i].IndexOfAny("()'+-*/|=<>".ToCharArray()) >= 0) names[i] = "";
		}
		var rows = new List<object[]>();
		while (Step(st)) rows.Add(Enumerable.Range(0, n).Select(i => Col(st, i)).ToArray());
		if (n == 0) return;
		var types = new TdsType[n];
		for (int i = 0; i < n; i++)
		{
			types[i] = TdsType.FromDeclared(decl[i]) ?? Infer(rows, i);
			if (types[i].Type == TdsType.NVARCHAR && rows.Any(r => r[i] != null && TdsType.ToText(r[i]).Length > 4000)) types[i].Len = 0xFFFF;
			if (types[i].Type == TdsType.VARBINARY && rows.Any(r => r[i] is byte[] a && a.Length > 8000)) types[i].Len = 0xFFFF;
		}
		w.ColMetadata(names, types);
		foreach (var r in rows) w.Row(types, r);
		w.Done(c.InProc ? 0xFF : 0xFD, 0x11, 0xC1, rows.Count);
	}

	/// <summary>
	/// Columns without a declared type are typed from this result's values, not from the expression
	/// as SQL Server does. Values 5 and 7 give int, 3000000000 gives bigint, 1.5 gives float, and
	/// an all-NULL column gives nvarchar.
	/// </summary>
	static TdsType Infer(List<object[]> rows, int i)
	{
		bool any = false, allInt = true, small = true, allNum = true, allDate = true;
		foreach (var r in rows)
		{
			var v = r[i];
			if (v == null) continue;
			any = true;
			if (v is byte[]) return new TdsType(TdsType.VARBINARY, 8000);
			if (v is long l) { allDate = false; small &= l is >= int.MinValue and <= int.MaxValue; }
			else if (v is double) { allInt = allDate = false; }
			else { allInt = allNum = false; allDate &= IsoDate.IsMatch((string)v); }
		}
		if (!any) return new TdsType(TdsType.NVARCHAR, 8000);
		if (allInt) return new TdsType(TdsType.INTN, small ? 4 : 8);
		if (allNum) return new TdsType(TdsType.FLTN, 8);
		return allDate ? new TdsType(TdsType.DATETIMN, 8) : new TdsType(TdsType.NVARCHAR, 8000);
	}

	// ---- statements ----

	void RunBatch(string sText, Ctx c)
	{
		SyncAttach();
		var toks = TSql.Lex(sText);
		if (toks.Count > 1 && (toks[0].Is("CREATE") || toks[0].Is("ALTER")) && toks.Take(4).Any(x => x.Is("PROC") || x.Is("PROCEDURE")))
		{
			var pr = TSql.ParseProc(toks, out string sDb);
			string schema = sDb == null || sDb.Equals(CurDb, StringComparison.OrdinalIgnoreCase) ? "main" : "\"" + sDb + "\"";
			// The procedure is stored as text and parsed only when first called, so a syntax error
			// in its body surfaces then, whereas SQL Server rejects it at CREATE.
			Plain("CREATE TABLE IF NOT EXISTS " + schema + ".__procs (name TEXT PRIMARY KEY COLLATE NOCASE, body TEXT)");
			var pc = new Ctx();
			pc.Vars["@n"] = pr.Name; pc.Vars["@b"] = sText.Trim();
			Plain("INSERT OR REPLACE INTO " + schema + ".__procs (name, body) VALUES (@n, @b)", pc);
			return;
		}
		foreach (var s in new Parser(toks).ParseAll())
		{
			Exec(s, c);
			if (c.Returned) break;
		}
	}

	void Exec(Stmt s, Ctx c)
	{
		switch (s.K)
		{
			case SK.Block:
				foreach (var b in s.Body) { Exec(b, c); if (c.Returned) return; }
				return;
			case SK.If:
			{
				var v = Eval(new List<Tok> { new(TK.Word, "CASE"), new(TK.Word, "WHEN"), new(TK.Op, "(") }
					.Concat(s.Toks).Concat(new List<Tok> { new(TK.Op, ")"), new(TK.Word, "THEN"), new(TK.Num, "1"), new(TK.Word, "ELSE"), new(TK.Num, "0"), new(TK.Word, "END") }).ToList(), c);
				if (Convert.ToInt64(v) == 1) Exec(s.Body[0], c);
				else if (s.Else != null) Exec(s.Else, c);
				return;
			}
			case SK.Declare:
				foreach (var it in s.Items)
				{
					c.Types[it.Name] = it.Type;
					c.Vars[it.Name] = it.Expr == null ? null : Coerce(Eval(it.Expr, c), it.Type);
				}
				return;
			case SK.Set:
				if (!c.Vars.ContainsKey(s.Name)) throw new SqlError("Must declare the scalar variable \"" + s.Name + "\".", 137);
				c.Vars[s.Name] = Coerce(Eval(s.Toks, c), c.Types.GetValueOrDefault(s.Name));
				return;
			case SK.SelAssign:
			{
				var rows = Rows("SELECT " + string.Join(", ", s.Items.Select(it => Rw(it.Expr))) + " " + Rw(s.Toks), c);
				if (rows.Count == 0) return;
				for (int i = 0; i < s.Items.Count; i++)
				{
					if (!c.Vars.ContainsKey(s.Items[i].Name)) throw new SqlError("Must declare the scalar variable \"" + s.Items[i].Name + "\".", 137);
					c.Vars[s.Items[i].Name] = Coerce(rows[^1][i], c.Types.GetValueOrDefault(s.Items[i].Name));
				}
				return;
			}
			case SK.Return:
				c.Status = s.Toks.Count > 0 ? Convert.ToInt32(Eval(s.Toks, c) ?? 0L) : 0;
				c.Returned = true;
				return;
			case SK.Begin: BeginTran(); return;
			case SK.Commit: CommitTran(); return;
			case SK.Rollback: RollbackTran(); return;
			case SK.Use: UseDb(s.Name); return;
			case SK.CreateDb: Server.CreateDb(s.Name); SyncAttach(); return;
			case SK.Raise:
				// Only the message argument is used and the error is always raised. Severity,
				// state and % substitutions are ignored, while SQL Server treats severity 10 or
				// less as an informational message.
				throw new SqlError(TdsType.ToText(Eval(TSql.SplitComma(s.Toks.Skip(1).Take(s.Toks.Count - 2).ToList())[0], c) ?? ""));
			case SK.Exec:
			{
				var args = s.Items.Select(it => new Arg
				{
					Name = it.Name?.ToLowerInvariant(), Out = it.Out, Value = Eval(it.Expr, c),
					OutVar = it.Out && it.Expr.Count == 1 && it.Expr[0].K == TK.Var ? it.Expr[0].T.ToLowerInvariant() : null
				}).ToList();
				var pc = CallProc(s.Name, args);
				foreach (var a in args.Where(a => a.OutVar != null)) c.Vars[a.OutVar] = a.Value;
				if (s.Toks != null) c.Vars[s.Toks[0].T] = (long)pc.Status;
				return;
			}
			case SK.Sql: Sql(s.Toks, c); return;
		}
	}

	void Sql(List<Tok> t, Ctx c)
	{
		string f = t[0].U, sql;
		string second = t.Count > 1 ? t[1].U : null;
		if (f == "CREATE" && second == "TABLE")
		{
			Plain(Rw(TSql.CreateTable(t, out string ident), true));
			if (ident == null) return;
			// an IDENTITY column that is not the single key: numbered by a trigger
			string full = Rw(t.GetRange(2, t.FindIndex(x => x.IsOp("(")) - 2));
			int dot = full.LastIndexOf('.');
			string tbl = full.Substring(dot + 1), col = "\"" + ident + "\"";
			// Numbers are max plus one, so deleting the highest row lets its number be reused. A
			// SQL Server IDENTITY does not reuse values.
			Plain("CREATE TRIGGER " + full.Substring(0, dot + 1) + "\"__id_" + tbl.Trim('"') + "\" AFTER INSERT ON " + tbl + " WHEN NEW." + col + " IS NULL BEGIN UPDATE "
				+ tbl + " SET " + col + " = (SELECT ifnull(max(" + col + "), 0) + 1 FROM " + tbl + ") WHERE rowid = NEW.rowid; END");
			return;
		}
		else if (f == "CREATE" && t.TakeWhile(x => !x.Is("ON")).Any(x => x.Is("INDEX"))) sql = Rw(TSql.CreateIndex(t), true);
		else if (f == "ALTER" && t.Any(x => x.Is("CONSTRAINT") || x.Is("ALTER") && x != t[0])) return;
		else if (f == "DROP" && second is "PROC" or "PROCEDURE")
		{
			var pc = new Ctx(); pc.Vars["@n"] = t[^1].T;
			Plain("DELETE FROM __procs WHERE name = @n", pc);
			return;
		}
		else if (f == "DROP" && second == "DATABASE") return;
		else if (f == "TRUNCATE") sql = "DELETE FROM " + Rw(t.Skip(2).ToList());
		else sql = Rw(t, f is "CREATE" or "ALTER");
		if (f is "SELECT" or "WITH" or "VALUES" || t[0].IsOp("(")) { Query(sql, c); return; }
		if (f is "INSERT" or "UPDATE" or "DELETE" or "TRUNCATE")
		{
			Plain(sql, c);
			w.Done(c.InProc ? 0xFF : 0xFD, 0x11, f == "INSERT" ? 0xC3 : f == "UPDATE" ? 0xC5 : 0xC4, raw.sqlite3_changes(db));
			return;
		}
		Plain(sql, c);
	}

	// ---- procedures ----

	Ctx CallProc(string sName, List<Arg> args)
	{
		var parts = TSql.Lex(sName).Where(x => x.IsIdent).Select(x => x.T).ToList();
		string name = parts[^1];
		var schemas = new List<string>();
		if (parts.Count >= 3 && !parts[0].Equals(CurDb, StringComparison.OrdinalIgnoreCase)) schemas.Add("\"" + parts[0] + "\"");
		else { schemas.Add("main"); schemas.AddRange(Server.Dbs().Where(d => !d.Equals(CurDb, StringComparison.OrdinalIgnoreCase)).Select(d => "\"" + d + "\"")); }
		string text = null;
		var q = new Ctx(); q.Vars["@n"] = name;
		foreach (var sch in schemas)
		{
			try { var r = Rows("SELECT body FROM " + sch + ".__procs WHERE name = @n", q); if (r.Count > 0) { text = (string)r[0][0]; break; } }
			catch (SqlError) { }
		}
		if (text == null) throw new SqlError("Could not find stored procedure '" + sName + "'.", 2812);
		var pr = Procs.GetOrAdd(text, x => TSql.ParseProc(TSql.Lex(x), out _));
		var c = new Ctx { InProc = true };
		for (int i = 0; i < pr.Params.Count; i++)
		{
			var pp = pr.Params[i];
			var a = args.FirstOrDefault(x => x.Name == pp.Name) ?? (i < args.Count && args[i].Name == null ? args[i] : null);
			c.Types[pp.Name] = pp.Type;
			// A parameter given no argument and no default gets NULL here. SQL Server instead
			// fails the call with an expects-parameter error.
			c.Vars[pp.Name] = Coerce(a != null ? a.Value : pp.Expr != null ? Eval(pp.Expr, c) : null, pp.Type);
		}
		foreach (var s in pr.Body)
		{
			Exec(s, c);
			if (c.Returned) break;
		}
		for (int i = 0; i < pr.Params.Count; i++)
		{
			var a = args.FirstOrDefault(x => x.Name == pr.Params[i].Name) ?? (i < args.Count && args[i].Name == null ? args[i] : null);
			if (a != null && a.Out) a.Value = c.Vars[pr.Params[i].Name];
		}
		return c;
	}

	static object Coerce(object v, string sType)
	{
		if (v == null || sType == null) return v;
		try
		{
			switch (sType)
			{
				case "bit": return TdsType.ToBool(v) ? 1L : 0L;
				case "int": case "bigint": case "smallint": case "tinyint":
					// A string such as '3.7' is truncated to 3, where SQL Server fails to convert
					// it to int. Money and decimal become doubles, not exact decimals.
					return v is string s ? (long)double.Parse(s, CultureInfo.InvariantCulture) : Convert.ToInt64(Math.Truncate(Convert.ToDouble(v)));
				case "float": case "real": case "money": case "decimal": case "numeric": case "smallmoney":
					return v is string s2 ? double.Parse(s2, CultureInfo.InvariantCulture) : Convert.ToDouble(v);
				case "datetime": case "smalldatetime": case "date": case "datetime2":
					return v is string s3 && Dates.Parse(s3) is DateTime d ? Dates.Iso(d) : v;
				case "nvarchar": case "varchar": case "char": case "nchar": case "text": case "ntext": return TdsType.ToText(v);
			}
		}
		catch (FormatException) { throw new SqlError("Conversion failed when converting the value '" + v + "' to data type " + sType + ".", 245); }
		return v;
	}

	// ---- date functions ----

	static DateTime? D(object v) => v switch { string s => Dates.Parse(s), DateTime d => d, _ => null };

	static object DateDiff(object p, object a, object b)
	{
		if (D(a) is not DateTime x || D(b) is not DateTime y) return null;
		// Week counts whole 7-day spans, so a Saturday to the next Sunday gives 0, where SQL
		// Server counts the Sunday boundary as 1. Parts not listed, quarter among them, are
		// counted as days.
		return p.ToString() switch
		{
			"year" or "yy" or "yyyy" => (long)(y.Year - x.Year),
			"month" or "mm" or "m" => (long)(y.Year * 12 + y.Month - x.Year * 12 - x.Month),
			"hour" or "hh" => (long)((y.Date.AddHours(y.Hour) - x.Date.AddHours(x.Hour)).TotalHours),
			"minute" or "mi" or "n" => (long)Math.Round((y.Date.AddMinutes(Math.Floor(y.TimeOfDay.TotalMinutes)) - x.Date.AddMinutes(Math.Floor(x.TimeOfDay.TotalMinutes))).TotalMinutes),
			"second" or "ss" or "s" => (long)Math.Round((y.AddMilliseconds(-y.Millisecond) - x.AddMilliseconds(-x.Millisecond)).TotalSeconds),
			"week" or "wk" or "ww" => (long)Math.Floor((y.Date - x.Date).TotalDays / 7),
			_ => (long)(y.Date - x.Date).TotalDays,
		};
	}

	static object DateAdd(object p, object n, object d)
	{
		if (D(d) is not DateTime x || n is DBNull or null) return null;
		double k = Convert.ToDouble(n is string s ? double.Parse(s, CultureInfo.InvariantCulture) : n);
		return Dates.Iso(p.ToString() switch
		{
			"year" or "yy" or "yyyy" => x.AddYears((int)k),
			"month" or "mm" or "m" => x.AddMonths((int)k),
			"hour" or "hh" => x.AddHours(k),
			"minute" or "mi" or "n" => x.AddMinutes(k),
			"second" or "ss" or "s" => x.AddSeconds(k),
			"week" or "wk" or "ww" => x.AddDays(7 * k),
			_ => x.AddDays(k),
		});
	}

	static object DatePart(object p, object d)
	{
		if (D(d) is not DateTime x) return null;
		return (long)(p.ToString() switch
		{
			"year" or "yy" or "yyyy" => x.Year, "month" or "mm" or "m" => x.Month, "hour" or "hh" => x.Hour,
			"minute" or "mi" or "n" => x.Minute, "second" or "ss" or "s" => x.Second, "weekday" or "dw" => (int)x.DayOfWeek + 1,
			"dayofyear" or "dy" or "y" => x.DayOfYear, _ => x.Day,
		});
	}
}
