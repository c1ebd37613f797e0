// Stand-in for SQL Server, for FE_Client_Efficiency on this machine. It listens on loopback port
// 1433 and speaks only the TDS that SqlClient sends for the program: PRELOGIN without encryption,
// LOGIN7 with Windows authentication (the SSPI token is accepted as it comes, as a sign-in
// stand-in) and RPC sp_executesql. A database opens only when a seed script of its name (NAME.sql
// beside this file) exists; each connection gets its own in-memory SQLite copy of it, and the
// statement runs there with its parameters. What comes back is what SQLite computed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

/// <summary>
/// Each accepted loopback connection gets its own thread that reads one TDS message at a time,
/// writes the reply tokens into a buffer and sends that buffer back as packets; the SQLite
/// connection opened at login lives only as long as the TCP connection, so, unlike SQL Server,
/// nothing a statement changes outlasts it.
/// </summary>
static class Program
{
    // SQL_Latin1_General_CP1_CI_AS
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    static void Main()
    {
        foreach (IPAddress address in new[] { IPAddress.Loopback, IPAddress.IPv6Loopback })
        {
            TcpListener listener = new TcpListener(address, 1433);
            try { listener.Start(); } catch (SocketException) { continue; }
            new Thread(() => { while (true) { TcpClient client = listener.AcceptTcpClient(); new Thread(() => Serve(client)).Start(); } }).Start();
        }
        Console.WriteLine("SQL Server stand-in listening on loopback port 1433");
    }

    static void Serve(TcpClient client)
    {
        SqliteConnection database = null;
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            try
            {
                byte type;
                byte[] message;
                while ((message = Receive(stream, out type)) != null)
                {
                    MemoryStream reply = new MemoryStream();
                    BinaryWriter w = new BinaryWriter(reply);
                    if (type == 0x12)
                    {
                        // PRELOGIN: VERSION and ENCRYPTION (ENCRYPT_NOT_SUP), then the terminator.
                        w.Write(new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 14, 0, 0, 0, 0, 0, 0x02 });
                    }
                    else if (type == 0x10)
                    {
                        string name = Encoding.Unicode.GetString(message, BitConverter.ToUInt16(message, 68), 2 * BitConverter.ToUInt16(message, 70));
                        database = Open(name);
                        if (database == null)
                        {
                            // Login failed (18456), not 4060, which SqlClient retries as transient.
                            Error(w, 18456, 14, "Cannot open database \"" + name + "\" requested by the login. The login failed.");
                            Send(stream, reply);
                            return;
                        }
                        EnvChange(w, 1, Name(name), Name("master"));
                        EnvChange(w, 7, Concat(new byte[] { 5 }, Collation), new byte[] { 0 });
                        byte[] ack = Concat(new byte[] { 1, 0x74, 0, 0, 4 }, Name("SQL Server stand-in"), new byte[] { 14, 0, 0, 0 });
                        w.Write((byte)0xAD); w.Write((ushort)ack.Length); w.Write(ack);
                        Done(w, 0, 0);
                    }
                    else if (type == 0x03)
                    {
                        Execute(w, database, message);
                    }
                    else
                    {
                        // Unlike SQL Server, which also runs SQL batches and other requests, every
                        // message type here but prelogin, login and RPC gets an error reply.
                        Error(w, 40000, 16, "The SQL Server stand-in does not take TDS messages of type " + type + ".");
                    }
                    Send(stream, reply);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            finally
            {
                if (database != null) database.Dispose();
            }
        }
    }

    static SqliteConnection Open(string name)
    {
        string seed = Directory.GetFiles(AppContext.BaseDirectory, "*.sql")
            .FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
        if (seed == null) return null;
        SqliteConnection database = new SqliteConnection("Data Source=:memory:");
        database.Open();
        using (SqliteCommand command = database.CreateCommand())
        {
            command.CommandText = File.ReadAllText(seed);
            command.ExecuteNonQuery();
        }
        return database;
    }

    /// <summary>
    /// An RPC of sp_executesql: the statement, its parameter declarations, then the parameters
    /// (nvarchar or datetime).
    /// </summary>
    static void Execute(BinaryWriter w, SqliteConnection database, byte[] rpc)
    {
        int p = BitConverter.ToInt32(rpc, 0);
        ushort procedure = BitConverter.ToUInt16(rpc, p);
        // The procedure name or id is skipped unread, so, unlike SQL Server, every RPC runs as
        // sp_executesql whatever procedure it names.
        p += procedure == 0xFFFF ? 6 : 4 + 2 * procedure;
        List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
        while (p < rpc.Length)
        {
            string name = Encoding.Unicode.GetString(rpc, p + 1, 2 * rpc[p]);
            p += 2 + 2 * rpc[p];
            byte type = rpc[p++];
            object value = null;
            if (type == 0xE7)
            {
                int length = BitConverter.ToUInt16(rpc, p + 7);
                p += 9;
                if (length != 0xFFFF) { value = Encoding.Unicode.GetString(rpc, p, length); p += length; }
            }
            else if (type == 0x6F)
            {
                int length = rpc[p + 1];
                p += 2;
                if (length == 8) value = new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(rpc, p)).AddMilliseconds(BitConverter.ToUInt32(rpc, p + 4) * 10 / 3.0);
                p += length;
            }
            else
            {
                // SQL Server takes parameters of any type; here a parameter of any type but
                // nvarchar or datetime ends the RPC with an error.
                Error(w, 40001, 16, "The SQL Server stand-in does not take parameters of type " + type + ".");
                return;
            }
            parameters.Add(new KeyValuePair<string, object>(name, value));
        }

        List<object[]> rows = new List<object[]>();
        string[] names;
        try
        {
            using (SqliteCommand command = database.CreateCommand())
            {
                // SQLite has no CONVERT; style 126 begins with yyyy-mm-dd, as the seed data stores
                // its dates.
                command.CommandText = Regex.Replace((string)parameters[0].Value, @"CONVERT\(\s*n?char\((\d+)\),\s*([\w.]+),\s*126\s*\)", "substr($2, 1, $1)", RegexOptions.IgnoreCase);
                // The declarations in the second parameter are ignored, unlike SQL Server, which
                // types each parameter by them; values are bound as they came.
                foreach (KeyValuePair<string, object> parameter in parameters.Skip(2))
                {
                    object value = parameter.Value is DateTime ? ((DateTime)parameter.Value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) : parameter.Value;
                    command.Parameters.AddWithValue(parameter.Key, value ?? DBNull.Value);
                }
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
        }
        catch (SqliteException e)
        {
            Error(w, 40002, 16, e.Message);
            return;
        }

        // A column is float where it holds a real and no text, bigint where it holds only
        // integers, else nvarchar.
        char[] kinds = names.Select((_, i) =>
            rows.Any(r => r[i] is string) ? 'S' : rows.Any(r => r[i] is double) ? 'F' : rows.Any(r => r[i] is long) ? 'I' : 'S').ToArray();
        w.Write((byte)0x81);
        w.Write((ushort)names.Length);
        for (int i = 0; i < names.Length; i++)
        {
            w.Write(0u);
            w.Write((ushort)1);
            if (kinds[i] == 'S') { w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(Collation); }
            else { w.Write(kinds[i] == 'F' ? (byte)0x6D : (byte)0x26); w.Write((byte)8); }
            w.Write(Name(names[i]));
        }
        foreach (object[] row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < names.Length; i++)
            {
                if (row[i] is DBNull) { w.Write(kinds[i] == 'S' ? new byte[] { 0xFF, 0xFF } : new byte[] { 0 }); }
                else if (kinds[i] == 'S') { string text = Convert.ToString(row[i], CultureInfo.InvariantCulture); w.Write((ushort)(2 * text.Length)); w.Write(Encoding.Unicode.GetBytes(text)); }
                else if (kinds[i] == 'F') { w.Write((byte)8); w.Write(Convert.ToDouble(row[i])); }
                else { w.Write((byte)8); w.Write((long)row[i]); }
            }
        }
        Done(w, 0x10, rows.Count);
    }

    static void EnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(1 + newValue.Length + oldValue.Length));
        w.Write(type);
        w.Write(newValue);
        w.Write(oldValue);
    }

    static void Error(BinaryWriter w, int number, byte severity, string message)
    {
        byte[] error = Concat(BitConverter.GetBytes(number), new byte[] { 1, severity },
            BitConverter.GetBytes((ushort)message.Length), Encoding.Unicode.GetBytes(message), Name("localhost"), Name(""), new byte[4]);
        w.Write((byte)0xAA);
        w.Write((ushort)error.Length);
        w.Write(error);
        Done(w, 0x02, 0);
    }

    static void Done(BinaryWriter w, ushort status, long count)
    {
        w.Write((byte)0xFD);
        w.Write(status);
        w.Write((ushort)0xC1);
        w.Write(count);
    }

    /// <summary>A B_VARCHAR: its length in characters, then UCS-2.</summary>
    static byte[] Name(string text)
    {
        return Concat(new[] { (byte)text.Length }, Encoding.Unicode.GetBytes(text));
    }

    static byte[] Concat(params byte[][] parts)
    {
        return parts.SelectMany(part => part).ToArray();
    }

    /// <summary>Reads the packets of one message, up to the one marked end of message.</summary>
    static byte[] Receive(Stream stream, out byte type)
    {
        MemoryStream message = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        do
        {
            if (!ReadFully(stream, header)) return null;
            type = header[0];
            byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!ReadFully(stream, body)) return null;
            message.Write(body, 0, body.Length);
        } while ((header[1] & 0x01) == 0);
        return message.ToArray();
    }

    static bool ReadFully(Stream stream, byte[] buffer)
    {
        for (int read = 0, n; read < buffer.Length; read += n)
        {
            if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) return false;
        }
        return true;
    }

    /// <summary>Sends a reply as tabular result packets of at most 4096 bytes.</summary>
    static void Send(Stream stream, MemoryStream reply)
    {
        byte[] data = reply.ToArray();
        byte packet = 1;
        int offset = 0;
        do
        {
            int size = Math.Min(4088, data.Length - offset);
            bool last = offset + size == data.Length;
            stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, packet++, 0 }, 0, 8);
            stream.Write(data, offset, size);
            offset += size;
        } while (offset < data.Length);
    }
}
