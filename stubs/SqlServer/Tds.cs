// Stand-in for Microsoft SQL Server: the TDS side (packets, tokens, data types) that Mono's System.Data.SqlClient speaks.
using System.Buffers.Binary;
using System.Globalization;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServer;

class SqlError : Exception
{
	public int Number;
	public SqlError(string sMsg, int iNumber = 50000) : base(sMsg) { Number = iNumber; }
}

/// <summary>One message read from or written to the client (packets of 8-byte headers).</summary>
class TdsStream
{
	readonly NetworkStream ns;
	byte bPacketId;
	public const int PacketSize = 4096;
	public TdsStream(NetworkStream s) { ns = s; }

	void ReadFull(byte[] a, int n)
	{
		for (int i = 0; i < n;)
		{
			int r = ns.Read(a, i, n - i);
			if (r <= 0) throw new EndOfStreamException();
			i += r;
		}
	}

	/// <summary>Reads one whole message; returns its packet type and the status of its first packet.</summary>
	public (byte type, byte status, byte[] data) Read()
	{
		var ms = new MemoryStream();
		var hdr = new byte[8];
		byte type = 0, status = 0; bool first = true;
		while (true)
		{
			ReadFull(hdr, 8);
			int len = BinaryPrimitives.ReadUInt16BigEndian(hdr.AsSpan(2));
			var body = new byte[len - 8];
			ReadFull(body, body.Length);
			ms.Write(body);
			if (first) { type = hdr[0]; status = hdr[1]; first = false; }
			if ((hdr[1] & 1) != 0) break;
		}
		return (type, status, ms.ToArray());
	}

	public void Write(byte type, byte[] data)
	{
		int pos = 0;
		do
		{
			int n = Math.Min(PacketSize - 8, data.Length - pos);
			var p = new byte[n + 8];
			p[0] = type; p[1] = (byte)(pos + n >= data.Length ? 1 : 0);
			BinaryPrimitives.WriteUInt16BigEndian(p.AsSpan(2), (ushort)(n + 8));
			// Every packet carries the same SPID value and at most 4096 bytes, where SQL Server
			// writes the session's own id and uses the packet size agreed at login.
			BinaryPrimitives.WriteUInt16BigEndian(p.AsSpan(4), 54);
			p[6] = ++bPacketId;
			Array.Copy(data, pos, p, 8, n);
			ns.Write(p);
			pos += n;
		} while (pos < data.Length);
		ns.Flush();
	}
}

/// <summary>Writes the token stream of one answer.</summary>
class TokenWriter
{
	public MemoryStream Ms = new();
	public void B(int v) => Ms.WriteByte((byte)v);
	public void U16(int v) { Span<byte> s = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(s, (ushort)v); Ms.Write(s); }
	public void I32(int v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(s, v); Ms.Write(s); }
	public void I64(long v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(s, v); Ms.Write(s); }
	public void Bytes(byte[] a) => Ms.Write(a);
	public void BVarchar(string s) { B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
	public void UsVarchar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

	public void EnvString(int type, string sNew, string sOld)
	{
		var a = Encoding.Unicode.GetBytes(sNew); var b = Encoding.Unicode.GetBytes(sOld);
		B(0xE3); U16(3 + a.Length + b.Length); B(type); B(sNew.Length); Bytes(a); B(sOld.Length); Bytes(b);
	}

	public void EnvBytes(int type, byte[] aNew, byte[] aOld)
	{
		B(0xE3); U16(3 + aNew.Length + aOld.Length); B(type); B(aNew.Length); Bytes(aNew); B(aOld.Length); Bytes(aOld);
	}

	/// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).</summary>
	public void Done(int token, int status, int curCmd, long count)
	{
		B(token); U16(status); U16(curCmd); I64(count);
	}

	public void Error(string sMsg, int number, int iClass = 16)
	{
		var body = new TokenWriter();
		// The server name is always SQLITE, and the state and line number are always 1, where SQL
		// Server reports its own instance name and the line that failed.
		body.I32(number); body.B(1); body.B(iClass); body.UsVarchar(sMsg); body.BVarchar("SQLITE"); body.BVarchar(""); body.I32(1);
		B(0xAA); U16((int)body.Ms.Length); Bytes(body.Ms.ToArray());
	}

	public void ColMetadata(string[] names, TdsType[] types)
	{
		B(0x81); U16(names.Length);
		for (int i = 0; i < names.Length; i++)
		{
			// Every column is flagged nullable whatever its declaration, unlike SQL Server, which
			// flags each column as it was declared.
			I32(0); U16(0x0009);
			types[i].WriteInfo(this);
			BVarchar(names[i]);
		}
	}

	public void Row(TdsType[] types, object[] row)
	{
		B(0xD1);
		for (int i = 0; i < types.Length; i++) types[i].WriteValue(this, row[i]);
	}

	public void ReturnValue(int ordinal, string name, TdsType t, object v)
	{
		B(0xAC); U16(ordinal); BVarchar(name); B(1); I32(0); U16(0x0009);
		t.WriteInfo(this); t.WriteValue(this, v);
	}
}

/// <summary>A TDS data type (the ones the stand-in answers or reads) with its length, precision and scale.</summary>
class TdsType
{
	public byte Type; public int Len; public byte Prec, Scale;
	public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
	static readonly DateTime Base1900 = new(1900, 1, 1);

	public const byte INTN = 0x26, BITN = 0x68, FLTN = 0x6D, MONEYN = 0x6E, DATETIMN = 0x6F, DECIMALN = 0x6A, NUMERICN = 0x6C,
		NVARCHAR = 0xE7, NCHAR = 0xEF, VARCHAR = 0xA7, CHAR = 0xAF, VARBINARY = 0xA5, BINARY = 0xAD, GUID = 0x24,
		TEXT = 0x23, NTEXT = 0x63, IMAGE = 0x22, DATEN = 0x28, TIMEN = 0x29, DATETIME2N = 0x2A, DATETIMEOFFSETN = 0x2B;

	public TdsType(byte type, int len, byte prec = 0, byte scale = 0) { Type = type; Len = len; Prec = prec; Scale = scale; }

	bool IsChar => Type is NVARCHAR or NCHAR or VARCHAR or CHAR;
	bool IsPlp => Len == 0xFFFF && (IsChar || Type is VARBINARY or BINARY);

	/// <summary>The TDS type for a column of this declared SQL Server type (null when not one of them).</summary>
	public static TdsType FromDeclared(string sDecl)
	{
		if (string.IsNullOrEmpty(sDecl)) return null;
		string s = sDecl.Trim().ToLowerInvariant();
		int p = s.IndexOf('(');
		string name = (p < 0 ? s : s.Substring(0, p)).Trim();
		byte scale = 0, prec = 18;
		if (p >= 0)
		{
			var parts = s.Substring(p + 1).TrimEnd(')', ' ').Split(',');
			if (byte.TryParse(parts[0].Trim(), out var pr)) prec = pr;
			if (parts.Length > 1) byte.TryParse(parts[1].Trim(), out scale);
		}
		switch (name)
		{
			case "bit": return new TdsType(BITN, 1);
			// smallint and tinyint are sent as 4-byte int, date and datetime2 as datetime, and
			// time, uniqueidentifier and the text types as nvarchar of 8000 bytes, where SQL
			// Server sends each column in its own declared type.
			case "int": case "integer": case "smallint": case "tinyint": return new TdsType(INTN, 4);
			case "bigint": return new TdsType(INTN, 8);
			case "float": case "double": return new TdsType(FLTN, 8);
			case "real": return new TdsType(FLTN, 4);
			case "money": case "smallmoney": return new TdsType(MONEYN, 8);
			case "decimal": case "numeric": return new TdsType(DECIMALN, 17, Math.Min(prec, (byte)38), scale);
			case "datetime": case "smalldatetime": case "date": case "datetime2": return new TdsType(DATETIMN, 8);
			case "nvarchar": case "varchar": case "char": case "nchar": case "text": case "ntext": case "uniqueidentifier":
			case "sysname": case "time":
				return new TdsType(NVARCHAR, 8000);
			case "varbinary": case "binary": case "image": case "timestamp": return new TdsType(VARBINARY, 8000);
		}
		return null;
	}

	public void WriteInfo(TokenWriter w)
	{
		w.B(Type);
		switch (Type)
		{
			case INTN: case BITN: case FLTN: case MONEYN: case DATETIMN: case GUID: w.B(Len); break;
			case DECIMALN: case NUMERICN: w.B(17); w.B(Prec); w.B(Scale); break;
			case NVARCHAR: case NCHAR: case VARCHAR: case CHAR: w.U16(Len); w.Bytes(Collation); break;
			case VARBINARY: case BINARY: w.U16(Len); break;
			case DATEN: break;
			case TIMEN: case DATETIME2N: case DATETIMEOFFSETN: w.B(Scale); break;
			default: throw new SqlError("type not supported by the stand-in: 0x" + Type.ToString("X2"));
		}
	}

	public void WriteValue(TokenWriter w, object v)
	{
		if (v is DBNull) v = null;
		// An empty string for a non-text type becomes NULL here, where SQL Server converts '' to 0
		// for numbers and to 1900-01-01 for datetime.
		if (v != null && !IsChar && Type is not (VARBINARY or BINARY) && v is string s0 && s0.Length == 0) v = null;
		try
		{
			switch (Type)
			{
				case INTN:
					if (v == null) { w.B(0); return; }
					long l = Convert.ToInt64(v is string si ? double.Parse(si, CultureInfo.InvariantCulture) : v, CultureInfo.InvariantCulture);
					w.B(Len);
					if (Len == 8) w.I64(l); else if (Len == 4) w.I32((int)l); else if (Len == 2) w.U16((short)l); else w.B((byte)l);
					return;
				case BITN:
					if (v == null) { w.B(0); return; }
					w.B(1); w.B(ToBool(v) ? 1 : 0); return;
				case FLTN:
					if (v == null) { w.B(0); return; }
					double d = v is string sd ? double.Parse(sd, CultureInfo.InvariantCulture) : Convert.ToDouble(v, CultureInfo.InvariantCulture);
					w.B(Len);
					if (Len == 4) w.Bytes(BitConverter.GetBytes((float)d)); else w.Bytes(BitConverter.GetBytes(d));
					return;
				case MONEYN:
					if (v == null) { w.B(0); return; }
					long m = (long)decimal.Round(ToDecimal(v) * 10000m);
					w.B(8); w.I32((int)(m >> 32)); w.I32((int)m); return;
				case DECIMALN: case NUMERICN:
					if (v == null) { w.B(0); return; }
					decimal dec = decimal.Round(ToDecimal(v), Scale);
					var big = new BigInteger(decimal.Abs(dec) * Pow10(Scale));
					var mag = new byte[16];
					big.TryWriteBytes(mag, out _, isUnsigned: true);
					w.B(17); w.B(dec < 0 ? 0 : 1); w.Bytes(mag); return;
				case DATETIMN:
					DateTime? dt = v == null ? null : v as DateTime? ?? Dates.Parse(v.ToString());
					if (dt == null) { w.B(0); return; }
					int days = (dt.Value.Date - Base1900).Days;
					long ticks = (long)Math.Round(dt.Value.TimeOfDay.TotalMilliseconds * 0.3);
					if (ticks >= 25920000) { days++; ticks = 0; }
					if (Len == 4) { w.B(4); w.U16(days); w.U16((int)(dt.Value.TimeOfDay.TotalMinutes)); return; }
					w.B(8); w.I32(days); w.I32((int)ticks); return;
				case GUID:
					if (v == null) { w.B(0); return; }
					w.B(16); w.Bytes(Guid.Parse(v.ToString()).ToByteArray()); return;
				case NVARCHAR: case NCHAR: case VARCHAR: case CHAR: case VARBINARY: case BINARY:
					byte[] a = v == null ? null : v is byte[] ab ? ab
						: Type is VARCHAR or CHAR ? Encoding.Latin1.GetBytes(ToText(v)) : Encoding.Unicode.GetBytes(ToText(v));
					if (IsPlp)
					{
						if (a == null) { w.I64(-1); return; }
						w.I64(a.Length);
						if (a.Length > 0) { w.I32(a.Length); w.Bytes(a); }
						w.I32(0);
						return;
					}
					if (a == null) { w.U16(0xFFFF); return; }
					if (a.Length > Len) Array.Resize(ref a, Len);
					w.U16(a.Length); w.Bytes(a); return;
				default: throw new SqlError("type not supported by the stand-in: 0x" + Type.ToString("X2"));
			}
		}
		catch (FormatException) { throw new SqlError("Conversion failed for the value '" + v + "'.", 245); }
	}

	static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }
	static decimal ToDecimal(object v) => v is string s ? decimal.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture) : Convert.ToDecimal(v, CultureInfo.InvariantCulture);

	public static bool ToBool(object v) => v switch
	{
		bool b => b,
		string s => s.Trim() == "1" || s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase),
		_ => Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0
	};

	public static string ToText(object v) => v switch
	{
		double d => d.ToString("R", CultureInfo.InvariantCulture),
		DateTime dt => Dates.Iso(dt),
		IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
		_ => v.ToString()
	};

	/// <summary>Reads a TYPE_INFO of an RPC parameter.</summary>
	public static TdsType ReadInfo(Reader r)
	{
		byte t = r.B();
		switch (t)
		{
			case 0x30: return new TdsType(INTN, 1);
			case 0x32: return new TdsType(BITN, 1);
			case 0x34: return new TdsType(INTN, 2);
			case 0x38: return new TdsType(INTN, 4);
			case 0x7F: return new TdsType(INTN, 8);
			case 0x3B: return new TdsType(FLTN, 4);
			case 0x3E: return new TdsType(FLTN, 8);
			case 0x3C: return new TdsType(MONEYN, 8);
			case 0x7A: return new TdsType(MONEYN, 4);
			case 0x3D: return new TdsType(DATETIMN, 8);
			case 0x3A: return new TdsType(DATETIMN, 4);
			case INTN: case BITN: case FLTN: case MONEYN: case DATETIMN: case GUID: return new TdsType(t, r.B());
			case DECIMALN: case NUMERICN: case 0x37: case 0x3F: { int len = r.B(); return new TdsType(DECIMALN, len, r.B(), r.B()); }
			case NVARCHAR: case NCHAR: case VARCHAR: case CHAR: { int len = r.U16(); r.Skip(5); return new TdsType(t, len); }
			case VARBINARY: case BINARY: return new TdsType(t, r.U16());
			case TEXT: case NTEXT: { int len = r.I32(); r.Skip(5); return new TdsType(t, len); }
			case IMAGE: return new TdsType(t, r.I32());
			case DATEN: return new TdsType(t, 3);
			case TIMEN: case DATETIME2N: case DATETIMEOFFSETN: return new TdsType(t, 0, 0, r.B());
		}
		throw new SqlError("parameter type not supported by the stand-in: 0x" + t.ToString("X2"));
	}

	/// <summary>Reads a parameter value as a value SQLite takes (long, double, string, byte[], or null).</summary>
	public object ReadValue(Reader r)
	{
		switch (Type)
		{
			case INTN: case BITN: case FLTN: case MONEYN: case DATETIMN: case GUID:
			{
				int n = r.B();
				if (n == 0) return null;
				var a = r.Take(n);
				switch (Type)
				{
					case INTN: return n == 1 ? a[0] : n == 2 ? BinaryPrimitives.ReadInt16LittleEndian(a) : n == 4 ? BinaryPrimitives.ReadInt32LittleEndian(a) : BinaryPrimitives.ReadInt64LittleEndian(a);
					case BITN: return a[0] != 0 ? 1L : 0L;
					case FLTN: return n == 4 ? (double)BitConverter.ToSingle(a) : BitConverter.ToDouble(a);
					case MONEYN: return n == 4 ? BinaryPrimitives.ReadInt32LittleEndian(a) / 10000.0
						: (double)(((long)BinaryPrimitives.ReadInt32LittleEndian(a) << 32 | BinaryPrimitives.ReadUInt32LittleEndian(a.AsSpan(4))) / 10000m);
					case GUID: return new Guid(a).ToString();
					default:
						if (n == 4) return Dates.Iso(Base1900.AddDays(BinaryPrimitives.ReadUInt16LittleEndian(a)).AddMinutes(BinaryPrimitives.ReadUInt16LittleEndian(a.AsSpan(2))));
						return Dates.Iso(Base1900.AddDays(BinaryPrimitives.ReadInt32LittleEndian(a)).AddMilliseconds(Math.Round(BinaryPrimitives.ReadUInt32LittleEndian(a.AsSpan(4)) / 0.3)));
				}
			}
			case DECIMALN: case NUMERICN:
			{
				int n = r.B();
				if (n == 0) return null;
				var a = r.Take(n);
				var big = new BigInteger(a.AsSpan(1), isUnsigned: true);
				decimal d = (decimal)big / Pow10(Scale);
				return (double)(a[0] == 0 ? -d : d);
			}
			case NVARCHAR: case NCHAR: case VARCHAR: case CHAR: case VARBINARY: case BINARY: case TEXT: case NTEXT: case IMAGE:
			{
				byte[] a;
				if (Type is TEXT or NTEXT or IMAGE) { int n = r.I32(); a = n < 0 ? null : r.Take(n); }
				else if (Len == 0xFFFF)
				{
					long total = r.I64();
					if (total == -1) a = null;
					else { var ms = new MemoryStream(); for (int c; (c = r.I32()) > 0;) ms.Write(r.Take(c)); a = ms.ToArray(); }
				}
				else { int n = r.U16(); a = n == 0xFFFF ? null : r.Take(n); }
				if (a == null) return null;
				if (Type is VARBINARY or BINARY or IMAGE) return a;
				return Type is NVARCHAR or NCHAR or NTEXT ? Encoding.Unicode.GetString(a) : Encoding.Latin1.GetString(a);
			}
			case DATEN: case DATETIME2N: case DATETIMEOFFSETN: case TIMEN:
			{
				int n = r.B();
				if (n == 0) return null;
				var a = r.Take(n);
				int tlen = Type == DATEN ? 0 : Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
				long units = 0;
				for (int i = tlen - 1; i >= 0; i--) units = units * 256 + a[i];
				var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - Scale));
				if (Type == TIMEN) return time.ToString();
				int days = a[tlen] | a[tlen + 1] << 8 | a[tlen + 2] << 16;
				return Dates.Iso(new DateTime(1, 1, 1).AddDays(days) + time);
			}
		}
		throw new SqlError("parameter type not supported by the stand-in: 0x" + Type.ToString("X2"));
	}
}

/// <summary>Reads little-endian values from a message.</summary>
class Reader
{
	public byte[] A; public int P;
	public Reader(byte[] a, int p = 0) { A = a; P = p; }
	public bool More => P < A.Length;
	public byte B() => A[P++];
	public int U16() { int v = BinaryPrimitives.ReadUInt16LittleEndian(A.AsSpan(P)); P += 2; return v; }
	public int I32() { int v = BinaryPrimitives.ReadInt32LittleEndian(A.AsSpan(P)); P += 4; return v; }
	public long I64() { long v = BinaryPrimitives.ReadInt64LittleEndian(A.AsSpan(P)); P += 8; return v; }
	public void Skip(int n) => P += n;
	public byte[] Take(int n) { var a = A.AsSpan(P, n).ToArray(); P += n; return a; }
	public string Chars(int n) { var s = Encoding.Unicode.GetString(A, P, n * 2); P += n * 2; return s; }
	/// <summary>Skips ALL_HEADERS (TDS 7.2 and later).</summary>
	public void SkipAllHeaders() { if (A.Length >= 4) { int n = BinaryPrimitives.ReadInt32LittleEndian(A); if (n >= 4 && n <= A.Length) P = n; } }
}

/// <summary>Date text as SQL Server reads it, kept as ISO text in SQLite.</summary>
static class Dates
{
	static readonly string[] Formats =
	{
		"yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm",
		"d/MMM/yyyy", "d/MMM/yyyy H:mm:ss", "d/MMM/yyyy H:mm", "d/MMM/yyyy h:mm:ss tt", "d/MMM/yyyy H:mm:ss.FFF",
		"d-MMM-yyyy", "d-MMM-yyyy H:mm:ss", "d-MMM-yyyy H:mm", "d MMM yyyy", "d MMM yyyy H:mm:ss", "MMM d yyyy", "MMM d yyyy h:mmtt",
		"M/d/yyyy", "M/d/yyyy H:mm:ss", "M/d/yyyy h:mm:ss tt", "M/d/yyyy H:mm", "M/d/yyyy h:mm tt", "M/d/yyyy H:mm:ss.FFF",
		"d/M/yyyy", "d/M/yyyy H:mm:ss", "d/M/yyyy h:mm:ss tt", "d/M/yyyy H:mm", "d/M/yyyy h:mm tt",
		"yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss",
	};

	public static DateTime? Parse(string s)
	{
		if (s == null) return null;
		s = s.Trim();
		if (s.Length < 6 || !char.IsDigit(s[0]) && !char.IsLetter(s[0])) return null;
		if (DateTime.TryParseExact(s, Formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var d)) return d;
		return null;
	}

	public static string Iso(DateTime d) => d.ToString(d.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
}
