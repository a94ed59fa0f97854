// Stand-in for Microsoft SQL Server: reads an RPC request (the procedure and its parameters,
// with their TDS types and values) as SqlClient sends it for a parameterized command.
using System;
using System.Numerics;
using System.Text;
using NpgsqlTypes;

namespace SqlServer
{
    public class RpcReader
    {
        private readonly byte[] data;
        private int position;
        private readonly int headers;

        public RpcReader(byte[] data)
        {
            this.data = data;
            position = headers = BitConverter.ToInt32(data, 0);
        }

        public bool AtEnd => position >= data.Length || data[position] == 0x80 || data[position] == 0xFF;

        public bool AtLastCall => position >= data.Length;

        // Steps over the separator before the next call; false at the end of the request.
        public bool NextCall()
        {
            if (position > headers && position < data.Length) position++;
            return position < data.Length;
        }

        private byte Byte() => data[position++];
        private int UShort() { position += 2; return BitConverter.ToUInt16(data, position - 2); }
        private int Int() { position += 4; return BitConverter.ToInt32(data, position - 4); }

        private byte[] Bytes(int count)
        {
            var result = new byte[count];
            Array.Copy(data, position, result, 0, count);
            position += count;
            return result;
        }

        private string Unicode(int characters) => Encoding.Unicode.GetString(Bytes(characters * 2));

        public string Procedure()
        {
            int length = UShort();
            string name = length == 0xFFFF ? (UShort() == 10 ? "sp_executesql" : "") : Unicode(length);
            UShort();
            return name;
        }

        public (string Name, object Value, NpgsqlDbType Type) Parameter()
        {
            var name = Unicode(Byte());
            // The status flags are skipped, so a by-reference (output) parameter is read as plain
            // input; SQL Server sends output values back after the call, and this stub never does.
            Byte();
            var type = Byte();
            switch (type)
            {
                case 0x26:
                    {
                        Byte();
                        int length = Byte();
                        var dbType = length == 8 ? NpgsqlDbType.Bigint : length == 4 ? NpgsqlDbType.Integer : NpgsqlDbType.Smallint;
                        if (length == 0) return (name, null, dbType);
                        var bytes = new byte[8];
                        Array.Copy(Bytes(length), bytes, length);
                        long value = length == 1 ? bytes[0] : length == 2 ? BitConverter.ToInt16(bytes, 0) : length == 4 ? BitConverter.ToInt32(bytes, 0) : BitConverter.ToInt64(bytes, 0);
                        return (name, length == 8 ? value : length == 4 ? (object)(int)value : (short)value, dbType);
                    }
                case 0x68:
                    Byte();
                    return (name, Byte() == 0 ? null : (object)(Byte() != 0), NpgsqlDbType.Boolean);
                case 0x6D:
                    {
                        Byte();
                        int length = Byte();
                        if (length == 0) return (name, null, NpgsqlDbType.Double);
                        return length == 4 ? (name, BitConverter.ToSingle(Bytes(4), 0), NpgsqlDbType.Real) : (name, BitConverter.ToDouble(Bytes(8), 0), NpgsqlDbType.Double);
                    }
                case 0x6A:
                case 0x6C:
                    {
                        Byte(); Byte();
                        int scale = Byte();
                        int length = Byte();
                        if (length == 0) return (name, null, NpgsqlDbType.Numeric);
                        bool positive = Byte() == 1;
                        var magnitude = new BigInteger(Bytes(length - 1), isUnsigned: true);
                        var value = (decimal)magnitude / (decimal)BigInteger.Pow(10, scale);
                        return (name, positive ? value : -value, NpgsqlDbType.Numeric);
                    }
                case 0x6E:
                    {
                        Byte();
                        int length = Byte();
                        if (length == 0) return (name, null, NpgsqlDbType.Numeric);
                        long units = length == 4 ? Int() : ((long)Int() << 32) | (uint)Int();
                        return (name, units / 10000m, NpgsqlDbType.Numeric);
                    }
                case 0x6F:
                    {
                        Byte();
                        int length = Byte();
                        if (length == 0) return (name, null, NpgsqlDbType.Timestamp);
                        var origin = new DateTime(1900, 1, 1);
                        if (length == 4) return (name, origin.AddDays(UShort()).AddMinutes(UShort()), NpgsqlDbType.Timestamp);
                        int days = Int();
                        uint ticks = (uint)Int();
                        return (name, origin.AddDays(days).AddTicks((long)Math.Round(ticks * (TimeSpan.TicksPerSecond / 300.0))), NpgsqlDbType.Timestamp);
                    }
                case 0x28:
                    return Byte() == 0 ? (name, null, NpgsqlDbType.Date) : (name, DateTime.MinValue.AddDays(Days()), NpgsqlDbType.Date);
                case 0x29:
                    {
                        int scale = Byte();
                        int length = Byte();
                        return length == 0 ? (name, null, NpgsqlDbType.Time) : (name, new TimeSpan(Time(length, scale)), NpgsqlDbType.Time);
                    }
                case 0x2A:
                    {
                        int scale = Byte();
                        int length = Byte();
                        if (length == 0) return (name, null, NpgsqlDbType.Timestamp);
                        long time = Time(length - 3, scale);
                        return (name, DateTime.MinValue.AddDays(Days()).AddTicks(time), NpgsqlDbType.Timestamp);
                    }
                case 0x24:
                    Byte();
                    return Byte() == 0 ? (name, null, NpgsqlDbType.Uuid) : (name, new Guid(Bytes(16)), NpgsqlDbType.Uuid);
                case 0xE7:
                case 0xEF:
                case 0xA7:
                case 0xAF:
                    {
                        int max = UShort();
                        Bytes(5);
                        var bytes = max == 0xFFFF ? Plp() : Short();
                        if (bytes == null) return (name, null, NpgsqlDbType.Unknown);
                        // The five collation bytes were skipped, so non-Unicode text is always
                        // read as Latin-1; SQL Server decodes it with the code page of the sent
                        // collation.
                        var text = type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
                        return (name, text, NpgsqlDbType.Unknown);
                    }
                case 0xA5:
                case 0xAD:
                    {
                        int max = UShort();
                        return (name, max == 0xFFFF ? Plp() : Short(), NpgsqlDbType.Bytea);
                    }
                case 0x63:
                case 0x23:
                case 0x22:
                    {
                        Int();
                        if (type != 0x22) Bytes(5);
                        int length = Int();
                        if (length < 0) return (name, null, type == 0x22 ? NpgsqlDbType.Bytea : NpgsqlDbType.Unknown);
                        var bytes = Bytes(length);
                        if (type == 0x22) return (name, bytes, NpgsqlDbType.Bytea);
                        return (name, type == 0x63 ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes), NpgsqlDbType.Unknown);
                    }
                default:
                    throw new SqlServerException(8016, "The incoming RPC request has a parameter of TDS type 0x" + type.ToString("X2") + " that this server does not take.");
            }
        }

        private byte[] Short()
        {
            int length = UShort();
            return length == 0xFFFF ? null : Bytes(length);
        }

        private byte[] Plp()
        {
            ulong total = BitConverter.ToUInt64(data, position);
            position += 8;
            if (total == ulong.MaxValue) return null;
            var result = new System.IO.MemoryStream();
            for (int chunk = Int(); chunk > 0; chunk = Int()) result.Write(Bytes(chunk), 0, chunk);
            return result.ToArray();
        }

        private int Days()
        {
            var bytes = Bytes(3);
            return bytes[0] | (bytes[1] << 8) | (bytes[2] << 16);
        }

        private long Time(int length, int scale)
        {
            var bytes = new byte[8];
            Array.Copy(Bytes(length), bytes, length);
            return BitConverter.ToInt64(bytes, 0) * (long)Math.Pow(10, 7 - scale);
        }
    }
}
