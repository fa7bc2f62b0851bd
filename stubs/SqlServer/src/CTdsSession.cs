// Stands in for SQL Server: the server side of the TDS 7.4 exchange that System.Data.SqlClient
// starts (PRELOGIN without encryption, LOGIN7, SQL batch, RPC sp_executesql, attention).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
	/// <summary>
	/// One client connection. Each request is answered in full before the next is read, so an
	/// attention only needs its acknowledgement.
	/// </summary>
	internal class CTdsSession
	{
		private const byte SQLBATCH = 0x01, RPC = 0x03, ATTENTION = 0x06, LOGIN7 = 0x10, PRELOGIN = 0x12;
		private const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
		private const ushort DONE_MORE = 0x01, DONE_ERROR = 0x02, DONE_COUNT = 0x10, DONE_ATTN = 0x20;
		// SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, ignore case, kana and width, sort id 52 (code page 1252)
		private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
		private static readonly Encoding Ansi = Encoding.GetEncoding(1252);
		private static readonly DateTime Epoch = new DateTime(1900, 1, 1);

		private Stream m_Stream;
		private CSqlEngine m_Engine;
		private int m_PacketSize = 4096;
		private MemoryStream m_Reply = new MemoryStream();
		private BinaryWriter m_Out;

		public CTdsSession(Stream stream, CSqlEngine engine)
		{
			m_Stream = stream;
			m_Engine = engine;
			m_Out = new BinaryWriter(m_Reply, Encoding.Unicode);
		}

		public void Run()
		{
			byte type;
			byte[] msg;
			bool reset;
			while (ReadMessage(out type, out msg, out reset))
			{
				if (reset)
					m_Engine.Reset();
				switch (type)
				{
					case PRELOGIN: PreLogin(); break;
					case LOGIN7: Login(msg); break;
					case SQLBATCH: Batch(msg); break;
					case RPC: Rpc(msg); break;
					case ATTENTION: Done(DONE, DONE_ATTN, 0, 0); break;
					default:
						// Any other message type, such as the transaction manager request that
						// SqlConnection.BeginTransaction sends, gets this error here, while SQL
						// Server handles those requests.
						Error("TDS message type " + type + " is not supported by the stand-in.");
						Done(DONE, DONE_ERROR, 0, 0);
						break;
				}
				Send();
			}
		}

		#region packets
		private bool ReadMessage(out byte type, out byte[] msg, out bool reset)
		{
			MemoryStream body = new MemoryStream();
			byte[] head = new byte[8];
			type = 0;
			msg = null;
			reset = false;
			do
			{
				if (!ReadFull(head))
					return false;
				type = head[0];
				reset |= (head[1] & 0x08) != 0;
				byte[] part = new byte[((head[2] << 8) | head[3]) - 8];
				if (!ReadFull(part))
					return false;
				body.Write(part, 0, part.Length);
			} while ((head[1] & 0x01) == 0);
			msg = body.ToArray();
			return true;
		}

		private bool ReadFull(byte[] buf)
		{
			for (int done = 0, n; done < buf.Length; done += n)
			{
				n = m_Stream.Read(buf, done, buf.Length - done);
				if (n <= 0)
					return false;
			}
			return true;
		}

		private void Send()
		{
			byte[] data = m_Reply.ToArray();
			m_Reply.SetLength(0);
			int pos = 0;
			byte id = 1;
			do
			{
				int n = Math.Min(m_PacketSize - 8, data.Length - pos);
				byte[] head = { 0x04, (byte)(pos + n == data.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 };
				m_Stream.Write(head, 0, 8);
				m_Stream.Write(data, pos, n);
				pos += n;
			} while (pos < data.Length);
			m_Stream.Flush();
		}
		#endregion

		#region requests
		private void PreLogin()
		{
			// VERSION, ENCRYPTION (2: not supported), INSTOPT (0: instance matches), THREADID, MARS (off)
			byte[][] options = { new byte[] { 11, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
			// A client whose connection string demands encryption fails on this answer, whereas
			// SQL Server can encrypt the connection.
			int offset = options.Length * 5 + 1;
			for (int i = 0; i < options.Length; i++)
			{
				m_Out.Write((byte)i);
				m_Out.Write(new byte[] { (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length });
				offset += options[i].Length;
			}
			m_Out.Write((byte)0xFF);
			foreach (byte[] data in options)
				m_Out.Write(data);
		}

		/// <summary>
		/// User and password are not checked. The catalog comes from the LOGIN7 database field.
		/// </summary>
		private void Login(byte[] msg)
		{
			int size = BitConverter.ToInt32(msg, 8);
			if (size >= 512 && size <= 32767)
				m_PacketSize = size;
			string catalog = Encoding.Unicode.GetString(msg, BitConverter.ToUInt16(msg, 68), BitConverter.ToUInt16(msg, 70) * 2);
			try
			{
				// An empty database field opens master here, while SQL Server opens the login's
				// default database.
				m_Engine.Open(catalog == "" ? "master" : catalog);
			}
			catch (Exception ex)
			{
				Error(ex.Message, 4060);
				Done(DONE, DONE_ERROR, 0, 0);
				return;
			}
			EnvChange(1, m_Engine.Database, "");
			m_Out.Write((byte)0xE3);
			m_Out.Write((ushort)(3 + Collation.Length));
			m_Out.Write((byte)7);
			m_Out.Write((byte)Collation.Length);
			m_Out.Write(Collation);
			m_Out.Write((byte)0);
			EnvChange(4, m_PacketSize.ToString(), "4096");

			string name = "SQL Server stand-in";
			m_Out.Write((byte)0xAD);
			m_Out.Write((ushort)(10 + name.Length * 2));
			m_Out.Write((byte)1);
			m_Out.Write(new byte[] { 0x74, 0, 0, 4 });	// TDS 7.4
			BVarChar(name);
			m_Out.Write(new byte[] { 11, 0, 0, 0 });
			Done(DONE, 0, 0, 0);
		}

		private void Batch(byte[] msg)
		{
			int skip = BitConverter.ToInt32(msg, 0);	// ALL_HEADERS
			string sql = Encoding.Unicode.GetString(msg, skip, msg.Length - skip);
			Execute(sql, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), false);
		}

		/// <summary>
		/// Only sp_executesql (procedure id 10 or by name) is known: its first parameter is the
		/// statement, its second the declarations, the rest the values.
		/// </summary>
		private void Rpc(byte[] msg)
		{
			BinaryReader r = new BinaryReader(new MemoryStream(msg), Encoding.Unicode);
			r.BaseStream.Position = r.ReadInt32();	// ALL_HEADERS
			while (r.BaseStream.Position < msg.Length)
			{
				string proc = "sp_executesql", sql = null;
				Dictionary<string, object> pars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
				try
				{
					int nameLen = r.ReadUInt16();
					if (nameLen != 0xFFFF)
						proc = new string(r.ReadChars(nameLen));
					else if (r.ReadUInt16() != 10)
						proc = "#proc";
					r.ReadUInt16();	// option flags
					for (int i = 0; r.BaseStream.Position < msg.Length && msg[r.BaseStream.Position] < 0x80; i++)
					{
						string name = new string(r.ReadChars(r.ReadByte()));
						// The status flags are ignored, so output parameters are read as inputs
						// and no RETURNVALUE token comes back, unlike SQL Server.
						r.ReadByte();	// status flags
						object value = ReadValue(r);
						if (i == 0)
							sql = (string)value;
						else if (i > 1)
							pars[name] = value;
					}
					if (r.BaseStream.Position < msg.Length)
						r.ReadByte();	// batch separator
				}
				catch (Exception ex)
				{
					EndProc("RPC request not understood: " + ex.Message);
					return;
				}
				if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
					EndProc("Could not find stored procedure '" + proc + "'.");
				else
					Execute(sql, pars, true);
			}
		}

		/// <summary>
		/// Each statement's result set and DONE (DONEINPROC inside an RPC) go out in order. INSERT,
		/// UPDATE, DELETE and SELECT carry their row counts. A failing statement ends the request
		/// with an ERROR token.
		/// </summary>
		private void Execute(string sql, Dictionary<string, object> pars, bool rpc)
		{
			List<CResult> results = new List<CResult>();
			string error = null, database = m_Engine.Database;
			try
			{
				// The first failing statement stops the rest of the batch here. SQL Server carries
				// on after many statement-level errors, such as constraint violations.
				m_Engine.Execute(sql, pars, results);
			}
			catch (Exception ex)
			{
				error = System.Text.RegularExpressions.Regex.Replace(ex.Message, @"^SQLite error\s*", "");
			}
			if (m_Engine.Database != database)
				EnvChange(1, m_Engine.Database, database);
			for (int i = 0; i < results.Count; i++)
			{
				CResult res = results[i];
				if (res.Names != null)
					WriteRows(res);
				bool last = !rpc && error == null && i == results.Count - 1;
				Done(rpc ? DONEINPROC : DONE, (ushort)((last ? 0 : DONE_MORE) | (res.Verb != 0 ? DONE_COUNT : 0)), res.Verb, res.Count);
			}
			if (rpc)
				EndProc(error);
			else if (error != null)
			{
				Error(error);
				Done(DONE, DONE_ERROR, 0, 0);
			}
			else if (results.Count == 0)
				Done(DONE, 0, 0, 0);
		}

		private void EndProc(string error)
		{
			if (error != null)
				Error(error);
			m_Out.Write((byte)0x79);	// RETURNSTATUS
			m_Out.Write(error == null ? 0 : 1);
			Done(DONEPROC, error == null ? (ushort)0 : DONE_ERROR, 0, 0);
		}
		#endregion

		#region tokens
		private void Done(byte token, ushort status, ushort command, long count)
		{
			m_Out.Write(token);
			m_Out.Write(status);
			m_Out.Write(command);
			m_Out.Write(count);
		}

		private void Error(string text, int number = 50000)
		{
			string server = "127.0.0.1";
			m_Out.Write((byte)0xAA);
			m_Out.Write((ushort)(14 + text.Length * 2 + server.Length * 2));
			m_Out.Write(number);
			m_Out.Write((byte)1);	// state
			m_Out.Write((byte)16);	// class: a user error, raised as SqlException
			m_Out.Write((ushort)text.Length);
			m_Out.Write(text.ToCharArray());
			BVarChar(server);
			BVarChar("");
			m_Out.Write(1);	// line
		}

		private void EnvChange(byte type, string value, string old)
		{
			m_Out.Write((byte)0xE3);
			m_Out.Write((ushort)(3 + (value.Length + old.Length) * 2));
			m_Out.Write(type);
			BVarChar(value);
			BVarChar(old);
		}

		private void BVarChar(string s)
		{
			m_Out.Write((byte)s.Length);
			m_Out.Write(s.ToCharArray());
		}

		/// <summary>
		/// COLMETADATA and one ROW per row. Text or binary longer than 8000 bytes makes its
		/// column a MAX type sent in PLP chunks.
		/// </summary>
		private void WriteRows(CResult res)
		{
			int n = res.Names.Length;
			bool[] max = new bool[n];
			foreach (object[] row in res.Rows)
				for (int i = 0; i < n; i++)
				{
					byte[] data = row[i] == null ? null : Bytes(res.Types[i], row[i]);
					max[i] |= data != null && data.Length > 8000;
				}

			m_Out.Write((byte)0x81);
			m_Out.Write((ushort)n);
			for (int i = 0; i < n; i++)
			{
				m_Out.Write(0);	// user type
				// Every column is reported nullable and updatable whatever its definition, while
				// SQL Server reports each column's own nullability.
				m_Out.Write((ushort)0x0009);	// nullable, updatable
				switch (res.Types[i])
				{
					case "bigint": m_Out.Write(new byte[] { 0x26, 8 }); break;
					case "int": m_Out.Write(new byte[] { 0x26, 4 }); break;
					case "smallint": m_Out.Write(new byte[] { 0x26, 2 }); break;
					case "tinyint": m_Out.Write(new byte[] { 0x26, 1 }); break;
					case "bit": m_Out.Write(new byte[] { 0x68, 1 }); break;
					case "float": m_Out.Write(new byte[] { 0x6D, 8 }); break;
					case "datetime": m_Out.Write(new byte[] { 0x6F, 8 }); break;
					case "uniqueidentifier": m_Out.Write(new byte[] { 0x24, 16 }); break;
					default:
						m_Out.Write(res.Types[i] == "varchar" ? (byte)0xA7 : res.Types[i] == "nvarchar" ? (byte)0xE7 : (byte)0xA5);
						// Text and binary columns are reported 8000 bytes long, or MAX, rather
						// than with their declared length as SQL Server reports them.
						m_Out.Write(max[i] ? (ushort)0xFFFF : (ushort)8000);
						if (res.Types[i] != "varbinary")
							m_Out.Write(Collation);
						break;
				}
				BVarChar(res.Names[i]);
			}
			foreach (object[] row in res.Rows)
			{
				m_Out.Write((byte)0xD1);
				for (int i = 0; i < n; i++)
					WriteValue(res.Types[i], max[i], row[i]);
			}
		}

		private void WriteValue(string type, bool max, object v)
		{
			byte[] data;
			switch (type)
			{
				case "bigint": case "int": case "smallint": case "tinyint":
					int size = type == "bigint" ? 8 : type == "int" ? 4 : type == "smallint" ? 2 : 1;
					data = v == null ? null : BitConverter.GetBytes(Convert.ToInt64(v));
					m_Out.Write((byte)(v == null ? 0 : size));
					if (v != null)
						m_Out.Write(data, 0, size);
					return;
				case "bit": data = v == null ? null : new byte[] { (byte)((bool)v ? 1 : 0) }; break;
				case "float": data = v == null ? null : BitConverter.GetBytes(Convert.ToDouble(v)); break;
				case "uniqueidentifier": data = v == null ? null : ((Guid)v).ToByteArray(); break;
				case "datetime":
					data = null;
					if (v != null)
					{
						DateTime d = (DateTime)v;
						long ticks = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
						int days = (int)(d.Date - Epoch).TotalDays + (ticks == 300L * 86400 ? 1 : 0);
						data = new byte[8];
						BitConverter.GetBytes(days).CopyTo(data, 0);
						BitConverter.GetBytes((uint)(ticks % (300L * 86400))).CopyTo(data, 4);
					}
					break;
				default:
					data = v == null ? null : Bytes(type, v);
					if (max)
					{
						m_Out.Write(data == null ? ulong.MaxValue : (ulong)data.Length);
						if (data != null)
						{
							if (data.Length > 0)
							{
								m_Out.Write(data.Length);
								m_Out.Write(data);
							}
							m_Out.Write(0);
						}
					}
					else
					{
						m_Out.Write(data == null ? (ushort)0xFFFF : (ushort)data.Length);
						if (data != null)
							m_Out.Write(data);
					}
					return;
			}
			m_Out.Write((byte)(data == null ? 0 : data.Length));
			if (data != null)
				m_Out.Write(data);
		}

		private static byte[] Bytes(string type, object v)
		{
			if (type == "varchar")
				return Ansi.GetBytes((string)v);
			if (type == "nvarchar")
				return Encoding.Unicode.GetBytes((string)v);
			return v as byte[];
		}
		#endregion

		/// <summary>
		/// One RPC parameter: TYPE_INFO then the value, for the types SqlClient sends.
		/// </summary>
		private static object ReadValue(BinaryReader r)
		{
			byte type = r.ReadByte();
			int len;
			byte[] b;
			switch (type)
			{
				case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:	// INTN BITN FLTN DATETIMN GUID
					r.ReadByte();
					len = r.ReadByte();
					if (len == 0)
						return null;
					b = r.ReadBytes(len);
					if (type == 0x26)
						return len == 1 ? b[0] : len == 2 ? BitConverter.ToInt16(b, 0) : len == 4 ? BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0);
					if (type == 0x68)
						return b[0] != 0;
					if (type == 0x6D)
						return len == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
					if (type == 0x6F)
						return len == 4 ? Epoch.AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
							: Epoch.AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10 / 3.0));
					return new Guid(b);
				case 0x6A: case 0x6C:	// DECIMALN NUMERICN
					r.ReadBytes(2);
					byte scale = r.ReadByte();
					len = r.ReadByte();
					if (len == 0)
						return null;
					bool negative = r.ReadByte() == 0;
					int[] bits = new int[4];
					Buffer.BlockCopy(r.ReadBytes(len - 1), 0, bits, 0, Math.Min(12, len - 1));
					return new decimal(bits[0], bits[1], bits[2], negative, scale);
				case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:	// (N)(VAR)CHAR, (VAR)BINARY
					int max = r.ReadUInt16();
					if (type != 0xA5 && type != 0xAD)
						r.ReadBytes(5);	// collation
					if (max == 0xFFFF)
					{
						if (r.ReadUInt64() == ulong.MaxValue)
							return null;
						MemoryStream plp = new MemoryStream();
						for (int chunk = r.ReadInt32(); chunk != 0; chunk = r.ReadInt32())
							plp.Write(r.ReadBytes(chunk), 0, chunk);
						b = plp.ToArray();
					}
					else
					{
						len = r.ReadUInt16();
						if (len == 0xFFFF)
							return null;
						b = r.ReadBytes(len);
					}
					if (type == 0xE7 || type == 0xEF)
						return Encoding.Unicode.GetString(b);
					return type == 0xA7 || type == 0xAF ? Ansi.GetString(b) : (object)b;
				default:
					// Parameter types not listed above, such as datetime2, date, time or xml, are
					// refused here, though SQL Server accepts them.
					throw new NotSupportedException("parameter type 0x" + type.ToString("X2") + " is not supported by the stand-in");
			}
		}
	}
}
