// Stand-in for Microsoft SQL Server: reads T-SQL (tokens, statements, procedures) and rewrites what SQLite reads otherwise.
using System.Text;

namespace SqlServer;

/// <summary>
/// Reads T-SQL text into tokens, splits scripts on lines that hold only GO, parses procedure
/// headers and bodies into statements and control flow, and rewrites statements, CREATE TABLE and
/// CREATE INDEX into SQLite text. Lex feeds both Parser and Rewrite. ParseProc runs a Parser over
/// the tokens after AS. Rewrite and Chain map names of the current database to main.
/// </summary>
enum TK { Word, QName, Str, Num, Var, Op }

class Tok
{
	public TK K; public string T;
	public Tok(TK k, string t) { K = k; T = t; }
	public bool Is(string s) => K == TK.Word && string.Equals(T, s, StringComparison.OrdinalIgnoreCase);
	public bool IsOp(string s) => K == TK.Op && T == s;
	public bool IsIdent => K is TK.Word or TK.QName;
	public string U => K == TK.Word ? T.ToUpperInvariant() : null;
	public override string ToString() => T;
}

enum SK { Sql, Block, If, Declare, Set, SelAssign, Return, Begin, Commit, Rollback, Use, CreateDb, Exec, Raise, Noop }

class Item { public string Name, Type; public List<Tok> Expr; public bool Out; }

class Stmt
{
	public SK K; public List<Tok> Toks; public string Name;
	public List<Stmt> Body; public Stmt Else; public List<Item> Items;
}

class Proc { public string Name; public List<Item> Params; public List<Stmt> Body; }

static class TSql
{
	static readonly string[] Ops2 = { "<=", ">=", "<>", "!=", "!<", "!>", "||", "==" };

	public static List<Tok> Lex(string s)
	{
		var l = new List<Tok>();
		int i = 0, n = s.Length;
		while (i < n)
		{
			char c = s[i];
			char nx = i + 1 < n ? s[i + 1] : '\0';
			if (char.IsWhiteSpace(c)) { i++; continue; }
			if (c == '-' && nx == '-') { while (i < n && s[i] != '\n') i++; continue; }
			if (c == '/' && nx == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; continue; }
			if ((c == 'N' || c == 'n') && nx == '\'') { i++; c = '\''; }
			if (c == '\'' || c == '[' || c == '"')
			{
				char close = c == '[' ? ']' : c;
				var sb = new StringBuilder();
				i++;
				while (i < n)
				{
					if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
					sb.Append(s[i++]);
				}
				l.Add(new Tok(c == '\'' ? TK.Str : TK.QName, sb.ToString()));
				continue;
			}
			int j = i + 1;
			if (c == '@')
			{
				while (j < n && (char.IsLetterOrDigit(s[j]) || s[j] is '_' or '@' or '#' or '$')) j++;
				l.Add(new Tok(TK.Var, s.Substring(i, j - i)));
			}
			else if (char.IsDigit(c) || c == '.' && char.IsDigit(nx))
			{
				if (c == '0' && (nx == 'x' || nx == 'X')) { j = i + 2; while (j < n && Uri.IsHexDigit(s[j])) j++; }
				else
				{
					while (j < n && (char.IsDigit(s[j]) || s[j] == '.')) j++;
					if (j + 1 < n && (s[j] == 'e' || s[j] == 'E') && (char.IsDigit(s[j + 1]) || (s[j + 1] is '+' or '-') && j + 2 < n && char.IsDigit(s[j + 2])))
					{ j += 2; while (j < n && char.IsDigit(s[j])) j++; }
				}
				l.Add(new Tok(TK.Num, s.Substring(i, j - i)));
			}
			else if (char.IsLetter(c) || c == '_' || c == '#')
			{
				while (j < n && (char.IsLetterOrDigit(s[j]) || s[j] is '_' or '#' or '$')) j++;
				l.Add(new Tok(TK.Word, s.Substring(i, j - i)));
			}
			else if (Array.IndexOf(Ops2, s.Substring(i, Math.Min(2, n - i))) >= 0) { j = i + 2; l.Add(new Tok(TK.Op, s.Substring(i, 2))); }
			else l.Add(new Tok(TK.Op, c.ToString()));
			i = j;
		}
		return l;
	}

	/// <summary>Splits a script on lines that hold only GO.</summary>
	public static List<string> SplitGo(string sText)
	{
		var l = new List<string>(); var sb = new StringBuilder();
		foreach (var line in sText.Replace("\r", "").Split('\n'))
		{
			if (line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase)) { l.Add(sb.ToString()); sb.Clear(); }
			else sb.Append(line).Append('\n');
		}
		l.Add(sb.ToString());
		return l.Where(x => x.Trim().Length > 0).ToList();
	}

	public static int Match(List<Tok> t, int open)
	{
		int d = 0;
		for (int i = open; i < t.Count; i++)
		{
			if (t[i].IsOp("(")) d++;
			else if (t[i].IsOp(")") && --d == 0) return i;
		}
		return t.Count - 1;
	}

	public static List<List<Tok>> SplitComma(List<Tok> t)
	{
		var r = new List<List<Tok>> { new() };
		int d = 0;
		foreach (var x in t)
		{
			if (x.IsOp("(")) d++;
			if (x.IsOp(")")) d--;
			if (d == 0 && x.IsOp(",")) { r.Add(new()); continue; }
			r[^1].Add(x);
		}
		return r.Where(x => x.Count > 0).ToList();
	}

	/// <summary>`@v [AS] type[(n)] [= default] [OUTPUT]` of DECLARE and procedure headers.</summary>
	public static Item VarDecl(List<Tok> p)
	{
		var it = new Item { Name = p[0].T.ToLowerInvariant() };
		int k = 1;
		if (k < p.Count && p[k].Is("AS")) k++;
		if (k < p.Count && p[k].IsIdent) it.Type = p[k++].T.ToLowerInvariant();
		if (k < p.Count && p[k].IsOp("(")) k = Match(p, k) + 1;
		for (; k < p.Count; k++)
		{
			if (p[k].Is("OUTPUT") || p[k].Is("OUT")) it.Out = true;
			else if (p[k].IsOp("="))
			{
				int e = k + 1;
				while (e < p.Count && !(p[e].Is("OUTPUT") || p[e].Is("OUT") || p[e].Is("READONLY"))) e++;
				it.Expr = p.GetRange(k + 1, e - k - 1);
				k = e - 1;
			}
		}
		return it;
	}

	/// <summary>CREATE|ALTER PROCEDURE name params AS body.</summary>
	public static Proc ParseProc(List<Tok> t, out string sDb)
	{
		int p = 0;
		while (!(t[p].Is("PROC") || t[p].Is("PROCEDURE"))) p++;
		p++;
		var parts = new List<string> { t[p++].T };
		while (p + 1 < t.Count && t[p].IsOp("."))
		{
			p++;
			if (t[p].IsIdent) parts.Add(t[p++].T);
		}
		sDb = parts.Count >= 3 ? parts[0] : null;
		var pt = new List<Tok>();
		int d = 0;
		for (; p < t.Count; p++)
		{
			var x = t[p];
			if (d == 0 && (x.Is("AS") && !(pt.Count > 0 && pt[^1].K == TK.Var) || x.Is("WITH"))) break;
			if (x.IsOp("(")) d++;
			if (x.IsOp(")")) d--;
			pt.Add(x);
		}
		while (p < t.Count && !t[p].Is("AS")) p++;
		if (pt.Count > 1 && pt[0].IsOp("(") && Match(pt, 0) == pt.Count - 1) pt = pt.GetRange(1, pt.Count - 2);
		return new Proc
		{
			Name = parts[^1],
			Params = SplitComma(pt).Select(VarDecl).ToList(),
			Body = new Parser(t.GetRange(p + 1, t.Count - p - 1)).ParseAll()
		};
	}

	static readonly HashSet<string> Hints = new(StringComparer.OrdinalIgnoreCase)
	{ "NOLOCK", "ROWLOCK", "UPDLOCK", "HOLDLOCK", "READPAST", "TABLOCK", "TABLOCKX", "XLOCK", "PAGLOCK", "NOWAIT", "READUNCOMMITTED", "READCOMMITTED", "SERIALIZABLE", "REPEATABLEREAD" };

	static string Q(Tok t) => t.K == TK.QName ? "\"" + t.T.Replace("\"", "\"\"") + "\"" : t.T;
	static bool Dbo(Tok t) => t != null && t.T.Equals("dbo", StringComparison.OrdinalIgnoreCase);

	/// <summary>DB.dbo.T, DB..T, dbo.T, DB.dbo.T.col: the current database is `main`, the others keep their attached name.</summary>
	static string Chain(List<Tok> p, string sCurDb)
	{
		string Db(Tok t) => t.T.Equals(sCurDb, StringComparison.OrdinalIgnoreCase) ? "main" : Q(t);
		int k = p.Count;
		if (k == 4 && (p[1] == null || Dbo(p[1]))) return Db(p[0]) + "." + Q(p[2]) + "." + Q(p[3]);
		if (k == 3 && Dbo(p[0])) return Q(p[1]) + "." + Q(p[2]);
		if (k == 3 && (p[1] == null || Dbo(p[1]))) return Db(p[0]) + "." + Q(p[2]);
		if (k == 2 && Dbo(p[0])) return Q(p[1]);
		return string.Join(".", p.Select(x => x == null ? "" : Q(x)));
	}

	/// <summary>A string literal: dates become ISO text, True/False become 1/0, others compare case-insensitively.</summary>
	static string Str(string v, bool bCollate)
	{
		if (v.Equals("True", StringComparison.OrdinalIgnoreCase)) return "1";
		if (v.Equals("False", StringComparison.OrdinalIgnoreCase)) return "0";
		var d = Dates.Parse(v);
		if (d != null) { v = Dates.Iso(d.Value); bCollate = false; }
		return "'" + v.Replace("'", "''") + "'" + (bCollate ? " COLLATE NOCASE" : "");
	}

	static string Var(string v, int iTranCount)
	{
		// @@ERROR always gives 0 here, and any other unlisted @@ name gives NULL. SQL Server
		// instead gives the error number of the last statement, and a value for each of its
		// built-in @@ functions.
		if (!v.StartsWith("@@")) return "@" + v.Substring(1).ToLowerInvariant();
		return v.ToUpperInvariant() switch
		{
			"@@IDENTITY" => "last_insert_rowid()",
			"@@ROWCOUNT" => "changes()",
			"@@TRANCOUNT" => iTranCount.ToString(),
			"@@ERROR" => "0",
			_ => "NULL"
		};
	}

	/// <summary>Turns T-SQL tokens into SQLite text.</summary>
	public static string Rewrite(List<Tok> ts, string sCurDb, int iTranCount = 0, bool bDdl = false)
	{
		var o = new List<string>();
		var tops = new Stack<(int depth, string n)>();
		int depth = 0;
		int SkipParen(int open) => Match(ts, open);
		for (int i = 0; i < ts.Count; i++)
		{
			var x = ts[i];
			Tok nx = i + 1 < ts.Count ? ts[i + 1] : null, nx2 = i + 2 < ts.Count ? ts[i + 2] : null;
			switch (x.K)
			{
				case TK.Op:
					// Table hints are dropped together with their parentheses, so they change no
					// locking here, unlike SQL Server, which applies them.
					if (x.T == "(" && nx != null && nx.K == TK.Word && Hints.Contains(nx.T)) { i = SkipParen(i); continue; }
					if (x.T == "(") depth++;
					if (x.T == ")")
					{
						while (tops.Count > 0 && tops.Peek().depth == depth) o.Add("LIMIT " + tops.Pop().n);
						depth--;
					}
					o.Add(x.T == "==" ? "=" : x.T);
					continue;
				case TK.Str: o.Add(Str(x.T, !bDdl && !(i > 0 && ts[i - 1].Is("AS")))); continue;
				case TK.Num: o.Add(x.T); continue;
				case TK.Var: o.Add(Var(x.T, iTranCount)); continue;
			}
			string u = x.U;
			bool call = nx?.IsOp("(") == true;
			if (u != null)
			{
				if ((u == "GETDATE" || u == "SCOPE_IDENTITY") && call && nx2?.IsOp(")") == true)
				{
					o.Add(u == "GETDATE" ? "datetime('now','localtime')" : "last_insert_rowid()");
					i += 2; continue;
				}
				if (u == "ISNULL" && call) { o.Add("ifnull"); continue; }
				if (u is "DATEDIFF" or "DATEADD" or "DATEPART" && call && i + 3 < ts.Count && ts[i + 3].IsOp(","))
				{
					o.Add(u.ToLowerInvariant()); o.Add("("); o.Add("'" + nx2.T.ToLowerInvariant() + "'");
					depth++; i += 2; continue;
				}
				if (u == "TOP" && i > 0 && (ts[i - 1].Is("SELECT") || ts[i - 1].Is("DISTINCT")) && nx != null)
				{
					string n;
					if (call) { int e = SkipParen(i + 1); n = Rewrite(ts.GetRange(i + 2, e - i - 2), sCurDb, iTranCount, bDdl); i = e; }
					else { n = nx.K == TK.Var ? Var(nx.T, iTranCount) : nx.T; i++; }
					// PERCENT is skipped, so TOP 10 PERCENT returns 10 rows here, where SQL Server
					// returns ten percent of the rows.
					if (i + 1 < ts.Count && ts[i + 1].Is("PERCENT")) i++;
					tops.Push((depth, n));
					continue;
				}
				if (u == "WITH" && call && nx2 != null && nx2.K == TK.Word && Hints.Contains(nx2.T)) { i = SkipParen(i + 1); continue; }
				if (u is "CLUSTERED" or "NONCLUSTERED") continue;
			}
			var parts = new List<Tok> { x };
			int j = i;
			while (j + 2 < ts.Count && ts[j + 1].IsOp("."))
			{
				if (ts[j + 2].IsIdent) { parts.Add(ts[j + 2]); j += 2; }
				else if (ts[j + 2].IsOp(".")) { parts.Add(null); j += 1; }
				else break;
			}
			i = j;
			o.Add(Chain(parts, sCurDb));
		}
		while (tops.Count > 0) o.Add("LIMIT " + tops.Pop().n);
		var sb = new StringBuilder();
		for (int i = 0; i < o.Count; i++)
		{
			if (i > 0 && o[i] != "." && o[i - 1] != ".") sb.Append(' ');
			sb.Append(o[i]);
		}
		return sb.ToString();
	}

	static readonly HashSet<string> TextTypes = new() { "char", "nchar", "varchar", "nvarchar", "text", "ntext", "sysname" };
	static Tok W(string s) => new(TK.Word, s);

	/// <summary>CREATE TABLE with SQL Server column definitions: keeps the declared types, text columns COLLATE NOCASE.</summary>
	public static List<Tok> CreateTable(List<Tok> ts, out string sIdentCol)
	{
		sIdentCol = null;
		int open = ts.FindIndex(x => x.IsOp("("));
		if (open < 0) return ts;
		int close = Match(ts, open);
		var items = SplitComma(ts.GetRange(open + 1, close - open - 1));
		List<string> pk = null; string ident = null;
		foreach (var it in items)
		{
			int k = it[0].Is("CONSTRAINT") ? 2 : 0;
			if (it[k].Is("PRIMARY"))
			{
				int po = it.FindIndex(x => x.IsOp("("));
				pk = it.Skip(po + 1).TakeWhile(x => !x.IsOp(")")).Where(x => x.IsIdent && !x.Is("ASC") && !x.Is("DESC")).Select(x => x.T).ToList();
			}
			else if (it.Any(x => x.Is("PRIMARY"))) pk = new() { it[0].T };
			if (it.Any(x => x.Is("IDENTITY"))) ident = it[0].T;
		}
		bool identPk = ident != null && (pk == null || pk.Count == 1 && pk[0].Equals(ident, StringComparison.OrdinalIgnoreCase));
		if (ident != null && !identPk) sIdentCol = ident;
		var o = ts.GetRange(0, open + 1);
		bool first = true;
		foreach (var it in items)
		{
			int k = it[0].Is("CONSTRAINT") ? 2 : 0;
			var n = new List<Tok>();
			if (it[k].Is("PRIMARY") || it[k].Is("UNIQUE") || it[k].Is("FOREIGN") || it[k].Is("CHECK"))
			{
				// FOREIGN KEY constraints are dropped here, and column-level REFERENCES are cut
				// off below, so the references that SQL Server enforces are not checked.
				if (it[k].Is("FOREIGN") || it[k].Is("PRIMARY") && identPk) continue;
				int po = it.FindIndex(x => x.IsOp("("));
				n = po < 0 ? it : it.GetRange(0, Match(it, po) + 1);
			}
			else
			{
				n.Add(it[0]);
				int q = 1;
				string tn = it[q++].T.ToLowerInvariant();
				List<Tok> args = null;
				if (q < it.Count && it[q].IsOp("(")) { int e = Match(it, q); args = it.GetRange(q, e - q + 1); q = e + 1; }
				bool isIdent = identPk && it[0].T.Equals(ident, StringComparison.OrdinalIgnoreCase);
				if (isIdent) n.AddRange(new[] { W("INTEGER"), W("PRIMARY"), W("KEY"), W("AUTOINCREMENT") });
				else
				{
					n.Add(W(tn));
					if (args != null && !args.Any(x => x.Is("max"))) n.AddRange(args);
				}
				for (; q < it.Count; q++)
				{
					var x = it[q];
					if (x.Is("IDENTITY")) { if (q + 1 < it.Count && it[q + 1].IsOp("(")) q = Match(it, q + 1); continue; }
					if (x.Is("CLUSTERED") || x.Is("NONCLUSTERED") || x.Is("ROWGUIDCOL")) continue;
					if (x.Is("COLLATE")) { q++; continue; }
					if (x.Is("CONSTRAINT") && q + 2 < it.Count && (it[q + 2].Is("REFERENCES") || it[q + 2].Is("FOREIGN"))) break;
					if (x.Is("REFERENCES")) break;
					if (isIdent && (x.Is("PRIMARY") || x.Is("KEY"))) continue;
					if (sIdentCol != null && it[0].T.Equals(sIdentCol, StringComparison.OrdinalIgnoreCase) && x.Is("NOT")) { q++; continue; }
					n.Add(x);
				}
				if (TextTypes.Contains(tn)) { n.Add(W("COLLATE")); n.Add(W("NOCASE")); }
			}
			if (!first) o.Add(new Tok(TK.Op, ","));
			o.AddRange(n);
			first = false;
		}
		o.Add(new Tok(TK.Op, ")"));
		return o;
	}

	/// <summary>CREATE [UNIQUE] INDEX i ON DB.dbo.T (cols): SQLite puts the database on the index name.</summary>
	public static List<Tok> CreateIndex(List<Tok> ts)
	{
		int on = ts.FindIndex(x => x.Is("ON"));
		int open = ts.FindIndex(on, x => x.IsOp("("));
		var chain = ts.GetRange(on + 1, open - on - 1).Where(x => x.IsIdent || x.IsOp(".")).ToList();
		var o = new List<Tok> { W("CREATE") };
		if (ts.Take(on).Any(x => x.Is("UNIQUE"))) o.Add(W("UNIQUE"));
		o.Add(W("INDEX"));
		if (chain.Count >= 4 && chain[0].IsIdent) o.AddRange(new[] { chain[0], new Tok(TK.Op, "."), W("dbo"), new Tok(TK.Op, ".") });
		o.Add(ts[on - 1]); o.Add(W("ON")); o.Add(chain[^1]);
		o.AddRange(ts.GetRange(open, Match(ts, open) - open + 1));
		return o;
	}
}

/// <summary>Splits T-SQL tokens into statements and control flow (the subset procedures use).</summary>
class Parser
{
	readonly List<Tok> t; int p;
	public Parser(List<Tok> toks) { t = toks; }
	Tok Peek(int k = 0) => p + k < t.Count ? t[p + k] : null;
	bool PeekIs(string w, int k = 0) => Peek(k)?.Is(w) == true;
	void SkipSemi() { while (p < t.Count && t[p].IsOp(";")) p++; }

	public List<Stmt> ParseAll()
	{
		var l = new List<Stmt>();
		while (true)
		{
			SkipSemi();
			if (p >= t.Count) return l;
			// A stray END or ELSE is skipped here, where SQL Server reports a syntax error.
			if (PeekIs("END") || PeekIs("ELSE")) { p++; continue; }
			l.Add(One());
		}
	}

	void SkipTranName() { if (p < t.Count && (t[p].K == TK.Var || t[p].IsIdent && !IsStart(t[p]))) p++; }
	static bool IsStart(Tok x) => x.K == TK.Word && x.U is "SELECT" or "INSERT" or "UPDATE" or "DELETE" or "SET" or "IF" or "BEGIN" or "END" or "ELSE"
		or "DECLARE" or "RETURN" or "EXEC" or "EXECUTE" or "COMMIT" or "ROLLBACK" or "USE" or "CREATE" or "DROP" or "PRINT";

	Stmt One()
	{
		var x = t[p];
		switch (x.U)
		{
			case "BEGIN":
				if (PeekIs("TRAN", 1) || PeekIs("TRANSACTION", 1)) { p += 2; SkipTranName(); return new Stmt { K = SK.Begin }; }
				p++;
				var body = new List<Stmt>();
				while (true)
				{
					SkipSemi();
					if (p >= t.Count) break;
					if (PeekIs("END")) { p++; break; }
					body.Add(One());
				}
				return new Stmt { K = SK.Block, Body = body };
			case "IF":
			{
				p++;
				var cond = Until(null);
				SkipSemi();
				var then = p < t.Count ? One() : new Stmt { K = SK.Noop };
				int save = p;
				SkipSemi();
				Stmt els = null;
				if (PeekIs("ELSE")) { p++; SkipSemi(); els = One(); } else p = save;
				return new Stmt { K = SK.If, Toks = cond, Body = new() { then }, Else = els };
			}
			case "DECLARE":
				p++;
				return new Stmt { K = SK.Declare, Items = TSql.SplitComma(Until(null)).Select(TSql.VarDecl).ToList() };
			case "SET":
				if (Peek(1)?.K == TK.Var && Peek(2)?.IsOp("=") == true)
				{
					string v = Peek(1).T.ToLowerInvariant(); p += 3;
					return new Stmt { K = SK.Set, Name = v, Toks = Until(null) };
				}
				// SET options such as NOCOUNT are read and ignored here, where SQL Server applies
				// them to the session.
				p++; Until(null);
				return new Stmt { K = SK.Noop };
			case "SELECT":
				if (Peek(1)?.K == TK.Var && Peek(2)?.IsOp("=") == true)
				{
					p++;
					var all = Until(null);
					int from = FindDepth0(all, "FROM");
					var items = TSql.SplitComma(all.GetRange(0, from)).Select(it => new Item { Name = it[0].T.ToLowerInvariant(), Expr = it.GetRange(2, it.Count - 2) }).ToList();
					return new Stmt { K = SK.SelAssign, Items = items, Toks = all.GetRange(from, all.Count - from) };
				}
				break;
			case "RETURN": p++; return new Stmt { K = SK.Return, Toks = Until(null) };
			case "COMMIT": case "ROLLBACK":
				p++;
				if (PeekIs("TRAN") || PeekIs("TRANSACTION") || PeekIs("WORK")) p++;
				SkipTranName();
				return new Stmt { K = x.U == "COMMIT" ? SK.Commit : SK.Rollback };
			case "USE": p += 2; return new Stmt { K = SK.Use, Name = t[p - 1].T };
			case "CREATE":
				if (PeekIs("DATABASE", 1)) { p += 2; string db = t[p].T; Until(null); return new Stmt { K = SK.CreateDb, Name = db }; }
				break;
			case "EXEC": case "EXECUTE":
			{
				p++;
				string rc = null;
				if (Peek()?.K == TK.Var && Peek(1)?.IsOp("=") == true) { rc = Peek().T.ToLowerInvariant(); p += 2; }
				var name = new StringBuilder(t[p++].T);
				while (p + 1 < t.Count && t[p].IsOp(".")) { name.Append('.'); p++; if (t[p].IsIdent) name.Append(t[p++].T); }
				var args = TSql.SplitComma(Until(null)).Select(a =>
				{
					var it = new Item();
					if (a.Count > 2 && a[0].K == TK.Var && a[1].IsOp("=")) { it.Name = a[0].T; a = a.GetRange(2, a.Count - 2); }
					if (a[^1].Is("OUTPUT") || a[^1].Is("OUT")) { it.Out = true; a = a.GetRange(0, a.Count - 1); }
					it.Expr = a;
					return it;
				}).ToList();
				return new Stmt { K = SK.Exec, Name = name.ToString(), Items = args, Toks = rc == null ? null : new() { new Tok(TK.Var, rc) } };
			}
			case "RAISERROR": p++; return new Stmt { K = SK.Raise, Toks = Until(null) };
			// PRINT produces nothing here, where SQL Server sends its text to the client as a
			// message.
			case "PRINT": case "GO": p++; Until(null); return new Stmt { K = SK.Noop };
		}
		return new Stmt { K = SK.Sql, Toks = Until(x) };
	}

	static int FindDepth0(List<Tok> l, string w)
	{
		int d = 0;
		for (int i = 0; i < l.Count; i++)
		{
			if (l[i].IsOp("(")) d++;
			else if (l[i].IsOp(")")) d--;
			else if (d == 0 && l[i].Is(w)) return i;
		}
		return l.Count;
	}

	/// <summary>Reads one statement's tokens: up to `;`, or a keyword at depth 0 that starts the next statement.</summary>
	List<Tok> Until(Tok first)
	{
		var l = new List<Tok>();
		string f = null;
		if (first != null) { l.Add(first); p++; f = first.U; }
		int depth = 0, cs = 0;
		bool seenSet = false, seenSel = f == "SELECT", seenVals = false;
		while (p < t.Count)
		{
			var x = t[p];
			if (x.IsOp("(")) depth++;
			else if (x.IsOp(")")) { if (depth == 0) break; depth--; }
			else if (depth == 0 && x.IsOp(";")) break;
			else if (depth == 0 && x.K == TK.Word)
			{
				string u = x.U, prev = l.Count > 0 ? l[^1].U : null;
				if (u == "CASE") cs++;
				else if (u == "END") { if (cs > 0) cs--; else break; }
				else if (cs == 0)
				{
					bool stop = false;
					switch (u)
					{
						case "SELECT":
							stop = !(prev is "UNION" or "ALL" or "EXCEPT" or "INTERSECT" or "AS") && !((f == "INSERT" || f == "WITH") && !seenSel && !seenVals);
							seenSel = true; break;
						case "VALUES": seenVals = true; break;
						case "SET": stop = !(f == "UPDATE" && !seenSet); seenSet = true; break;
						case "INSERT": case "UPDATE": case "DELETE": stop = prev != "ON"; break;
						case "IF": stop = !(prev is "TABLE" or "INDEX" or "VIEW" or "PROCEDURE" or "PROC" or "DATABASE"); break;
						case "ELSE": case "WHILE": case "BEGIN": case "DECLARE": case "RETURN": case "EXEC": case "EXECUTE": case "PRINT":
						case "USE": case "COMMIT": case "ROLLBACK": case "TRUNCATE": case "GO": case "RAISERROR":
							stop = true; break;
						case "CREATE": case "DROP": case "ALTER": stop = f != "ALTER"; break;
					}
					if (stop) break;
				}
			}
			l.Add(x); p++;
		}
		return l;
	}
}
