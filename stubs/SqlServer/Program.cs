// A stand-in for Microsoft SQL Server, for the project's tests and start command (see start.sh).
// A small TDS 7.4 server on 127.0.0.1 that runs what a SqlClient sends on PostgreSQL through Npgsql:
// pre-login (no encryption), Login7 (its database names the PostgreSQL database; one PostgreSQL
// connection per session), SQL batches, sp_executesql requests and transaction manager requests.
// It answers with result sets, row counts and errors carrying PostgreSQL's message.
// T-SQL is passed on as written, except [bracketed] names, which become lower-case "quoted" names.
// Settings (environment): SQLSERVER_PORT (TDS port, default 14330), SQLSERVER_PGPORT (PostgreSQL port,
// default 54330, user postgres).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Threading;
using Npgsql;
using NpgsqlTypes;

namespace SqlServer
{
	/// <summary>
	/// Main accepts TCP clients on the loopback port and gives each one a Session on its own
	/// background thread. Session.Run reads one TDS message at a time, dispatches it by type,
	/// gathers the reply tokens in a memory buffer and sends them back as a single reply message
	/// cut into packets of the negotiated size. Within a session, the PostgreSQL connection,
	/// transaction flag, transaction counter and packet size persist across requests. Login must
	/// therefore come before any batch, RPC or transaction request, since those use the connection
	/// it opens. The session ends when the client closes the stream or an exception escapes a
	/// handler.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			int port = int.Parse(Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "14330");
			string pgPort = Environment.GetEnvironmentVariable("SQLSERVER_PGPORT") ?? "54330";
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("TDS stand-in on 127.0.0.1:" + port + " over PostgreSQL port " + pgPort);
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				new Thread(() => new Session(client, pgPort).Run()) { IsBackground = true }.Start();
			}
		}
	}

	/// <summary>One client connection: reads TDS messages and answers them.</summary>
	public class Session
	{
		const byte DoneToken = 0xFD, DoneProcToken = 0xFE, DoneInProcToken = 0xFF;
		const ushort DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttention = 0x20;
		static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

		readonly TcpClient client;
		readonly NetworkStream stream;
		readonly string pgPort;
		NpgsqlConnection conn;
		int packetSize = 4096;
		bool inTransaction;
		long transactionId;

		public Session(TcpClient client, string pgPort)
		{
			this.client = client;
			this.pgPort = pgPort;
			stream = client.GetStream();
		}

		public void Run()
		{
			try
			{
				byte type, status;
				byte[] data;
				while ((data = ReadMessage(out type, out status)) != null)
				{
					var o = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
					// On a reset, only an open transaction is rolled back. Other session state on
					// the PostgreSQL connection, such as settings or temporary tables, carries
					// over to the next user, whereas SQL Server clears it.
					if ((status & 0x18) != 0)
					{
						// Reset of a pooled connection: an open transaction ends.
						if (inTransaction) { Exec("ROLLBACK"); inTransaction = false; }
						EnvChange(o, 18, new byte[0], new byte[0]);
					}
					switch (type)
					{
						case 0x12: PreLogin(o); break;
						case 0x10: Login(data, o); break;
						case 0x01: Batch(data, o); break;
						case 0x03: Rpc(data, o); break;
						case 0x0E: TransactionRequest(data, o); break;
						// An attention message only gets a DONE with the attention bit. Requests
						// are read one after another, so nothing is still running to cancel,
						// whereas SQL Server stops the running request.
						case 0x06: Done(o, DoneToken, DoneAttention, 0, 0); break;
						default: throw new InvalidDataException("Unknown TDS message type " + type);
					}
					Send(0x04, ((MemoryStream)o.BaseStream).ToArray());
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("session ended: " + e.Message);
			}
			finally
			{
				conn?.Dispose();
				client.Dispose();
			}
		}

		#region "Packets"

		byte[] ReadMessage(out byte type, out byte status)
		{
			var message = new MemoryStream();
			type = status = 0;
			for (bool first = true; ; first = false)
			{
				byte[] header = ReadExact(8);
				if (header == null) return null;
				if (first) { type = header[0]; status = header[1]; }
				message.Write(ReadExact(((header[2] << 8) | header[3]) - 8));
				if ((header[1] & 1) != 0) return message.ToArray();
			}
		}

		byte[] ReadExact(int count)
		{
			var buffer = new byte[count];
			for (int read = 0; read < count;)
			{
				int n = stream.Read(buffer, read, count - read);
				if (n == 0) return null;
				read += n;
			}
			return buffer;
		}

		void Send(byte type, byte[] payload)
		{
			int chunk = packetSize - 8, packetId = 1;
			for (int offset = 0; offset == 0 || offset < payload.Length; offset += chunk)
			{
				int length = Math.Min(chunk, payload.Length - offset);
				bool last = offset + length >= payload.Length;
				stream.Write(new byte[] { type, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, (byte)packetId++, 0 });
				stream.Write(payload, offset, length);
			}
		}

		#endregion

		#region "Login"

		/// <summary>
		/// Encryption is answered as not supported and no TLS handshake follows, whereas SQL Server
		/// can encrypt the login or the whole session. A client that requires encryption cannot
		/// connect.
		/// </summary>
		void PreLogin(BinaryWriter o)
		{
			// VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, then their data.
			byte[][] options = { new byte[] { 11, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
			int offset = options.Length * 5 + 1;
			for (int i = 0; i < options.Length; i++)
			{
				o.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length });
				offset += options[i].Length;
			}
			o.Write((byte)0xFF);
			foreach (byte[] option in options) o.Write(option);
		}

		void Login(byte[] data, BinaryWriter o)
		{
			// The login name and password in the Login7 record are never read, so any credentials
			// are accepted, whereas SQL Server authenticates them. The client's packet size is
			// also taken as it is.
			packetSize = BitConverter.ToInt32(data, 8);
			string database = Encoding.Unicode.GetString(data, BitConverter.ToUInt16(data, 68), BitConverter.ToUInt16(data, 70) * 2);
			try
			{
				conn = new NpgsqlConnection("Host=127.0.0.1;Port=" + pgPort + ";Username=postgres;Pooling=false;Database=" + database);
				conn.Open();
			}
			catch (Exception e)
			{
				Error(o, 4060, 11, "Cannot open database \"" + database + "\": " + Message(e));
				Done(o, DoneToken, DoneError, 0, 0);
				return;
			}
			EnvChange(o, 1, Encoding.Unicode.GetBytes(database), new byte[0]);
			EnvChange(o, 7, Collation, new byte[0]);
			var ack = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
			ack.Write((byte)1);
			ack.Write(new byte[] { 0x74, 0, 0, 4 });
			BVarChar(ack, "PostgreSQL TDS stand-in");
			ack.Write(new byte[] { 11, 0, 0, 0 });
			Token(o, 0xAD, ack);
			EnvChange(o, 4, Encoding.Unicode.GetBytes(packetSize.ToString()), Encoding.Unicode.GetBytes("4096"));
			Done(o, DoneToken, 0, 0, 0);
		}

		#endregion

		#region "Requests"

		static int SkipHeaders(byte[] data) => BitConverter.ToInt32(data, 0);

		void Batch(byte[] data, BinaryWriter o)
		{
			int start = SkipHeaders(data);
			Execute(Encoding.Unicode.GetString(data, start, data.Length - start), new List<NpgsqlParameter>(), false, o);
		}

		void Rpc(byte[] data, BinaryWriter o)
		{
			var r = new BinaryReader(new MemoryStream(data), Encoding.Unicode);
			r.BaseStream.Position = SkipHeaders(data);
			ushort nameLength = r.ReadUInt16();
			string proc = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "?") : new string(r.ReadChars(nameLength));
			r.ReadUInt16();
			var values = new List<NpgsqlParameter>();
			while (r.BaseStream.Position < r.BaseStream.Length)
			{
				string name = new string(r.ReadChars(r.ReadByte()));
				r.ReadByte();
				object value = ReadValue(r);
				values.Add(value is string
					? new NpgsqlParameter(name, NpgsqlDbType.Unknown) { Value = value }
					: new NpgsqlParameter(name, value ?? DBNull.Value));
			}
			// Only sp_executesql, given by name or as procedure ID 10, is run. Any other procedure
			// gets error 2812, whereas SQL Server would run it.
			if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
			{
				Error(o, 2812, 16, "Could not find stored procedure '" + proc + "'.");
				Done(o, DoneProcToken, DoneError, 0, 0);
				return;
			}
			string sql = (string)values[0].Value;
			Execute(sql, values.GetRange(Math.Min(2, values.Count), Math.Max(0, values.Count - 2)), true, o);
		}

		void TransactionRequest(byte[] data, BinaryWriter o)
		{
			var r = new BinaryReader(new MemoryStream(data), Encoding.Unicode);
			r.BaseStream.Position = SkipHeaders(data);
			ushort request = r.ReadUInt16();
			if (request == 5) r.ReadByte();
			string name = new string(r.ReadChars(r.ReadByte()));
			byte[] descriptor = BitConverter.GetBytes(transactionId);
			try
			{
				switch (request)
				{
					case 5:
						Exec("BEGIN");
						inTransaction = true;
						descriptor = BitConverter.GetBytes(++transactionId);
						EnvChange(o, 8, descriptor, new byte[0]);
						break;
					case 8 when name.Length > 0:
						Exec("ROLLBACK TO SAVEPOINT " + Quote(name));
						break;
					case 7:
					case 8:
						// Commit (answered by ENVCHANGE 9) or rollback (ENVCHANGE 10).
						inTransaction = false;
						Exec(request == 7 ? "COMMIT" : "ROLLBACK");
						EnvChange(o, (byte)(request + 2), new byte[0], descriptor);
						break;
					case 9:
						Exec("SAVEPOINT " + Quote(name));
						break;
					default:
						// Distributed transaction requests and others that SQL Server serves fail
						// here with an error.
						throw new NotSupportedException("Transaction manager request " + request + " is not supported.");
				}
				Done(o, DoneToken, 0, 0, 0);
			}
			catch (Exception e)
			{
				Error(o, 50000, 16, Message(e));
				Done(o, DoneToken, DoneError, 0, 0);
			}
		}

		void Exec(string sql)
		{
			using (var command = new NpgsqlCommand(sql, conn)) command.ExecuteNonQuery();
		}

		/// <summary>Runs a batch on PostgreSQL and writes its result sets, row count or error.</summary>
		void Execute(string sql, List<NpgsqlParameter> parameters, bool rpc, BinaryWriter o)
		{
			Console.WriteLine((rpc ? "rpc: " : "batch: ") + sql);
			byte done = rpc ? DoneInProcToken : DoneToken;
			ushort status = 0;
			long affected = -1;
			// Inside a transaction, a failing statement is undone alone, as SQL Server does.
			if (inTransaction) Exec("SAVEPOINT tds_statement");
			try
			{
				using (var command = new NpgsqlCommand(Translate(sql), conn))
				{
					command.Parameters.AddRange(parameters.ToArray());
					using (NpgsqlDataReader reader = command.ExecuteReader())
					{
						do
						{
							if (reader.FieldCount > 0) ResultSet(reader, done, o);
						}
						while (reader.NextResult());
						reader.Close();
						affected = reader.RecordsAffected;
					}
				}
				if (inTransaction) Exec("RELEASE SAVEPOINT tds_statement");
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + Message(e));
				if (inTransaction) Exec("ROLLBACK TO SAVEPOINT tds_statement");
				// Every failure is reported as number 50000, severity 16, state 1, with
				// PostgreSQL's text. SQL Server's own error numbers never appear, so code that
				// checks SqlException.Number sees 50000.
				Error(o, 50000, 16, Message(e));
				status = DoneError;
			}
			if (affected >= 0) status |= DoneCount;
			if (rpc)
			{
				Done(o, DoneInProcToken, status, 0, affected);
				o.Write((byte)0x79);
				o.Write(0);
				Done(o, DoneProcToken, (ushort)(status & DoneError), 0, 0);
			}
			else Done(o, DoneToken, status, 0, affected);
		}

		static string Message(Exception e) => e is PostgresException pg ? pg.MessageText : e.Message;

		static string Quote(string name) => "\"" + name.Replace("\"", "\"\"").ToLowerInvariant() + "\"";

		/// <summary>[Name] becomes "name", outside string literals and quoted names.</summary>
		static string Translate(string sql)
		{
			var result = new StringBuilder();
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				int end = c == '\'' || c == '"' ? sql.IndexOf(c, i + 1) : c == '[' ? sql.IndexOf(']', i + 1) : -1;
				if (end < 0) { result.Append(c); continue; }
				// Bracketed names are lower-cased, whereas SQL Server keeps their case.
				result.Append(c == '[' ? Quote(sql.Substring(i + 1, end - i - 1)) : sql.Substring(i, end - i + 1));
				i = end;
			}
			return result.ToString();
		}

		#endregion

		#region "Values in"

		/// <summary>Reads an RPC parameter's TYPE_INFO and value.</summary>
		static object ReadValue(BinaryReader r)
		{
			byte type = r.ReadByte();
			switch (type)
			{
				case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: // INTN BITN FLTN MONEYN DATETIMN GUID
					{
						r.ReadByte();
						byte[] v = r.ReadBytes(r.ReadByte());
						if (v.Length == 0) return null;
						switch (type)
						{
							case 0x26: return v.Length == 1 ? (short)v[0] : v.Length == 2 ? BitConverter.ToInt16(v) : v.Length == 4 ? BitConverter.ToInt32(v) : (object)BitConverter.ToInt64(v);
							case 0x68: return v[0] != 0;
							case 0x6D: return v.Length == 4 ? BitConverter.ToSingle(v) : (object)BitConverter.ToDouble(v);
							case 0x6E: return (v.Length == 4 ? BitConverter.ToInt32(v) : ((long)BitConverter.ToInt32(v) << 32) | BitConverter.ToUInt32(v, 4)) / 10000m;
							case 0x6F:
								return v.Length == 4
									? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v)).AddMinutes(BitConverter.ToUInt16(v, 2))
									: new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v)).AddTicks((long)Math.Round(BitConverter.ToUInt32(v, 4) * (TimeSpan.TicksPerSecond / 300.0)));
							default: return new Guid(v);
						}
					}
				case 0x6A: case 0x6C: // DECIMALN NUMERICN
					{
						r.ReadByte(); r.ReadByte();
						byte scale = r.ReadByte();
						byte length = r.ReadByte();
						if (length == 0) return null;
						bool negative = r.ReadByte() == 0;
						byte[] v = new byte[16];
						r.Read(v, 0, length - 1);
						return new decimal(BitConverter.ToInt32(v), BitConverter.ToInt32(v, 4), BitConverter.ToInt32(v, 8), negative, scale);
					}
				case 0x28: case 0x29: case 0x2A: case 0x2B: // DATEN TIMEN DATETIME2N DATETIMEOFFSETN
					{
						int scale = type == 0x28 ? 0 : r.ReadByte();
						byte[] v = r.ReadBytes(r.ReadByte());
						if (v.Length == 0) return null;
						int timeLength = type == 0x28 ? 0 : v.Length - (type == 0x29 ? 0 : 3) - (type == 0x2B ? 2 : 0);
						long units = 0;
						for (int i = timeLength - 1; i >= 0; i--) units = (units << 8) | v[i];
						var time = new TimeSpan(units * (long)Math.Pow(10, 7 - scale));
						if (type == 0x29) return time;
						int days = v[timeLength] | (v[timeLength + 1] << 8) | (v[timeLength + 2] << 16);
						DateTime date = DateTime.MinValue.AddDays(days).Add(time);
						return type == 0x2B ? new DateTimeOffset(date, TimeSpan.Zero) : (object)date;
					}
				case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF: // binary, char and nchar types
					{
						ushort max = r.ReadUInt16();
						if (type != 0xA5 && type != 0xAD) r.ReadBytes(5);
						byte[] v;
						if (max == 0xFFFF)
						{
							if (r.ReadUInt64() == ulong.MaxValue) return null;
							var plp = new MemoryStream();
							for (uint chunk; (chunk = r.ReadUInt32()) != 0;) plp.Write(r.ReadBytes((int)chunk));
							v = plp.ToArray();
						}
						else
						{
							ushort length = r.ReadUInt16();
							if (length == 0xFFFF) return null;
							v = r.ReadBytes(length);
						}
						return type == 0xA5 || type == 0xAD ? v : (type == 0xE7 || type == 0xEF ? Encoding.Unicode : Encoding.Latin1).GetString(v);
					}
				case 0x22: case 0x23: case 0x63: // IMAGE TEXT NTEXT
					{
						r.ReadInt32();
						if (type != 0x22) r.ReadBytes(5);
						int length = r.ReadInt32();
						if (length == -1) return null;
						byte[] v = r.ReadBytes(length);
						return type == 0x22 ? v : (type == 0x63 ? Encoding.Unicode : Encoding.Latin1).GetString(v);
					}
				default:
					throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
			}
		}

		#endregion

		#region "Values out"

		/// <summary>Writes a result set: COLMETADATA, its ROWs and a DONE with the row count.</summary>
		void ResultSet(NpgsqlDataReader reader, byte done, BinaryWriter o)
		{
			int count = reader.FieldCount;
			var types = new Type[count];
			// Columns are not described by their declared types. Dates and timestamps go out as
			// datetime, rounded to 1/300 second. Decimals go out with precision 38 and the largest
			// scale found in the column's rows. Any type without a mapping goes out as
			// nvarchar(max) text.
			for (int i = 0; i < count; i++) types[i] = reader.GetFieldType(i) == typeof(DateOnly) ? typeof(DateTime) : reader.GetFieldType(i);
			var rows = new List<object[]>();
			while (reader.Read())
			{
				var row = new object[count];
				for (int i = 0; i < count; i++)
					row[i] = reader.IsDBNull(i) ? null : types[i] == typeof(DateTime) ? reader.GetDateTime(i) : reader.GetValue(i);
				rows.Add(row);
			}
			var scales = new int[count];
			o.Write((byte)0x81);
			o.Write((ushort)count);
			for (int i = 0; i < count; i++)
			{
				Type type = types[i];
				o.Write(0);
				o.Write((ushort)1);
				if (type == typeof(short) || type == typeof(int) || type == typeof(long))
					o.Write(new byte[] { 0x26, (byte)(type == typeof(short) ? 2 : type == typeof(int) ? 4 : 8) });
				else if (type == typeof(bool)) o.Write(new byte[] { 0x68, 1 });
				else if (type == typeof(float) || type == typeof(double)) o.Write(new byte[] { 0x6D, (byte)(type == typeof(float) ? 4 : 8) });
				else if (type == typeof(Guid)) o.Write(new byte[] { 0x24, 16 });
				else if (type == typeof(DateTime)) o.Write(new byte[] { 0x6F, 8 });
				else if (type == typeof(decimal))
				{
					foreach (object[] row in rows)
						if (row[i] != null) scales[i] = Math.Max(scales[i], (decimal.GetBits((decimal)row[i])[3] >> 16) & 0xFF);
					o.Write(new byte[] { 0x6A, 17, 38, (byte)scales[i] });
				}
				else if (type == typeof(byte[])) o.Write(new byte[] { 0xA5, 0xFF, 0xFF });
				else
				{
					types[i] = typeof(string);
					o.Write(new byte[] { 0xE7, 0xFF, 0xFF });
					o.Write(Collation);
				}
				BVarChar(o, reader.GetName(i));
			}
			foreach (object[] row in rows)
			{
				o.Write((byte)0xD1);
				for (int i = 0; i < count; i++) WriteValue(o, types[i], scales[i], row[i]);
			}
			Done(o, done, DoneMore | DoneCount, 0xC1, rows.Count);
		}

		static void WriteValue(BinaryWriter o, Type type, int scale, object value)
		{
			if (type == typeof(string) || type == typeof(byte[]))
			{
				if (value == null) { o.Write(ulong.MaxValue); return; }
				byte[] bytes = value as byte[] ?? Encoding.Unicode.GetBytes(value as string ?? Convert.ToString(value, CultureInfo.InvariantCulture));
				o.Write((ulong)bytes.Length);
				if (bytes.Length > 0) { o.Write(bytes.Length); o.Write(bytes); }
				o.Write(0);
				return;
			}
			if (value == null) { o.Write((byte)0); return; }
			switch (value)
			{
				case short v: o.Write((byte)2); o.Write(v); break;
				case int v: o.Write((byte)4); o.Write(v); break;
				case long v: o.Write((byte)8); o.Write(v); break;
				case bool v: o.Write((byte)1); o.Write(v); break;
				case float v: o.Write((byte)4); o.Write(v); break;
				case double v: o.Write((byte)8); o.Write(v); break;
				case Guid v: o.Write((byte)16); o.Write(v.ToByteArray()); break;
				case DateTime v:
					long ticks = (long)Math.Round(v.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0));
					o.Write((byte)8);
					o.Write((v.Date - new DateTime(1900, 1, 1)).Days + (int)(ticks / (300 * 86400)));
					o.Write((uint)(ticks % (300 * 86400)));
					break;
				case decimal v:
					int[] bits = decimal.GetBits(v);
					var mantissa = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
					mantissa *= BigInteger.Pow(10, scale - ((bits[3] >> 16) & 0xFF));
					var digits = new byte[16];
					mantissa.ToByteArray(true).CopyTo(digits, 0);
					o.Write((byte)17);
					o.Write((byte)(v < 0 ? 0 : 1));
					o.Write(digits);
					break;
			}
		}

		#endregion

		#region "Tokens"

		static void BVarChar(BinaryWriter o, string s)
		{
			o.Write((byte)s.Length);
			o.Write(Encoding.Unicode.GetBytes(s));
		}

		static void Token(BinaryWriter o, byte token, BinaryWriter body)
		{
			byte[] bytes = ((MemoryStream)body.BaseStream).ToArray();
			o.Write(token);
			o.Write((ushort)bytes.Length);
			o.Write(bytes);
		}

		/// <summary>ENVCHANGE; string values are given as UTF-16 bytes and written with their length in characters.</summary>
		static void EnvChange(BinaryWriter o, byte type, byte[] newValue, byte[] oldValue)
		{
			bool text = type == 1 || type == 4;
			var body = new BinaryWriter(new MemoryStream());
			body.Write(type);
			body.Write((byte)(text ? newValue.Length / 2 : newValue.Length));
			body.Write(newValue);
			body.Write((byte)(text ? oldValue.Length / 2 : oldValue.Length));
			body.Write(oldValue);
			Token(o, 0xE3, body);
		}

		static void Error(BinaryWriter o, int number, byte severity, string message)
		{
			var body = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
			body.Write(number);
			body.Write((byte)1);
			body.Write(severity);
			body.Write((ushort)message.Length);
			body.Write(Encoding.Unicode.GetBytes(message));
			BVarChar(body, "127.0.0.1");
			BVarChar(body, "");
			body.Write(1);
			Token(o, 0xAA, body);
		}

		static void Done(BinaryWriter o, byte token, ushort status, ushort command, long count)
		{
			o.Write(token);
			o.Write(status);
			o.Write(command);
			o.Write(Math.Max(count, 0));
		}

		#endregion
	}
}
