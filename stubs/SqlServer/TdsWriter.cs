// Stand-in for Microsoft SQL Server: builds the TDS tokens of a server response and sends them
// in packets of the size agreed at login.
using System;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServer
{
    public class TdsWriter
    {
        public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        // Latin1_General_CI_AS
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly MemoryStream buffer = new MemoryStream();

        public void Byte(byte value) => buffer.WriteByte(value);
        public void Bytes(byte[] value) => buffer.Write(value, 0, value.Length);
        public void UShort(int value) { Byte((byte)value); Byte((byte)(value >> 8)); }
        public void Int(int value) => Bytes(BitConverter.GetBytes(value));
        public void Long(long value) => Bytes(BitConverter.GetBytes(value));

        public void BVarChar(string value)
        {
            Byte((byte)value.Length);
            Bytes(Encoding.Unicode.GetBytes(value));
        }

        public void USVarChar(string value)
        {
            UShort(value.Length);
            Bytes(Encoding.Unicode.GetBytes(value));
        }

        // A count that SqlClient adds to RecordsAffected is sent with a command other than SELECT (0xC1).
        public void DoneToken(byte token, ushort status, long rowCount, int command = 0xC1)
        {
            Byte(token);
            UShort(status);
            UShort(command);
            Long(rowCount);
        }

        public void Message(bool error, int number, byte state, byte severity, string text, string server)
        {
            var body = new TdsWriter();
            body.Int(number);
            body.Byte(state);
            body.Byte(severity);
            body.USVarChar(text);
            body.BVarChar(server);
            body.BVarChar("");
            body.Int(1);
            Byte(error ? (byte)0xAA : (byte)0xAB);
            UShort((int)body.buffer.Length);
            Bytes(body.buffer.ToArray());
        }

        public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3);
            UShort(3 + newValue.Length + oldValue.Length);
            Byte(type);
            Byte((byte)newValue.Length);
            Bytes(newValue);
            Byte((byte)oldValue.Length);
            Bytes(oldValue);
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            Byte(0xE3);
            UShort(3 + 2 * (newValue.Length + oldValue.Length));
            Byte(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        public void LoginAck()
        {
            const string program = "Microsoft SQL Server";
            Byte(0xAD);
            UShort(1 + 4 + 1 + 2 * program.Length + 4);
            Byte(1);
            // TDS 7.4 is acknowledged whatever version the client asked for; SQL Server answers
            // with a version the client supports.
            Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(program);
            Bytes(new byte[] { 16, 0, 0x10, 0x00 });
        }

        public void ColumnMetadata(Column[] columns)
        {
            Byte(0x81);
            UShort(columns.Length);
            foreach (var column in columns)
            {
                Int(0);
                // Every column is marked nullable; SQL Server sets this flag from the column's
                // real nullability.
                UShort(0x0001);
                Byte(column.Type);
                switch (column.Type)
                {
                    case 0x6A:
                        Byte(17); Byte(38); Byte((byte)column.Scale);
                        break;
                    case 0x28:
                        break;
                    case 0x29:
                    case 0x2A:
                        Byte(7);
                        break;
                    case 0xE7:
                        UShort(column.Plp ? 0xFFFF : 8000);
                        Bytes(Collation);
                        break;
                    case 0xA5:
                        UShort(column.Plp ? 0xFFFF : 8000);
                        break;
                    default:
                        Byte((byte)column.Length);
                        break;
                }
                BVarChar(column.Name);
            }
        }

        public void Row(Column[] columns, object[] values)
        {
            Byte(0xD1);
            for (int i = 0; i < columns.Length; i++)
            {
                Value(columns[i], values[i]);
            }
        }

        private void Value(Column column, object value)
        {
            if (value == null || value is DBNull)
            {
                if (column.Plp) Long(-1);
                else if (column.Type == 0xE7 || column.Type == 0xA5) UShort(0xFFFF);
                else Byte(0);
                return;
            }
            switch (column.Type)
            {
                case 0x26:
                    Byte((byte)column.Length);
                    var integer = Convert.ToInt64(value);
                    Bytes(BitConverter.GetBytes(integer).AsSpan(0, column.Length).ToArray());
                    break;
                case 0x68:
                    Byte(1); Byte((bool)value ? (byte)1 : (byte)0);
                    break;
                case 0x6D:
                    Byte((byte)column.Length);
                    if (column.Length == 4) Bytes(BitConverter.GetBytes((float)value));
                    else Bytes(BitConverter.GetBytes(Convert.ToDouble(value)));
                    break;
                case 0x6A:
                    Byte(17);
                    Decimal((decimal)value, column.Scale);
                    break;
                case 0x2A:
                    Byte(8);
                    Bytes(BitConverter.GetBytes(((DateTime)value).TimeOfDay.Ticks).AsSpan(0, 5).ToArray());
                    Date((DateTime)value);
                    break;
                case 0x28:
                    Byte(3);
                    Date((DateTime)value);
                    break;
                case 0x29:
                    Byte(5);
                    Bytes(BitConverter.GetBytes(((TimeSpan)value).Ticks).AsSpan(0, 5).ToArray());
                    break;
                case 0x24:
                    Byte(16);
                    Bytes(((Guid)value).ToByteArray());
                    break;
                case 0xA5:
                    Binary(column, (byte[])value);
                    break;
                default:
                    Binary(column, Encoding.Unicode.GetBytes(Text(value)));
                    break;
            }
        }

        public static string Text(object value)
        {
            return value is IFormattable formattable ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        private void Binary(Column column, byte[] bytes)
        {
            if (!column.Plp)
            {
                UShort(bytes.Length);
                Bytes(bytes);
                return;
            }
            Long(bytes.Length);
            if (bytes.Length > 0)
            {
                Int(bytes.Length);
                Bytes(bytes);
            }
            Int(0);
        }

        private void Decimal(decimal value, int scale)
        {
            Byte(value < 0 ? (byte)0 : (byte)1);
            var digits = Math.Abs(value).ToString("F" + scale, CultureInfo.InvariantCulture).Replace(".", "");
            var magnitude = BigInteger.Parse(digits, CultureInfo.InvariantCulture).ToByteArray();
            var bytes = new byte[16];
            Array.Copy(magnitude, bytes, Math.Min(16, magnitude.Length));
            Bytes(bytes);
        }

        private void Date(DateTime value)
        {
            var days = (value.Date - DateTime.MinValue).Days;
            Bytes(BitConverter.GetBytes(days).AsSpan(0, 3).ToArray());
        }

        public bool IsEmpty => buffer.Length == 0;

        public void Send(Stream stream, int packetSize)
        {
            var data = buffer.ToArray();
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(packetSize - 8, data.Length - offset);
                bool last = offset + length >= data.Length;
                // Every packet carries the same SPID (0x0033) in every session; SQL Server gives
                // each session its own.
                var header = new byte[] { 0x04, last ? (byte)1 : (byte)0, (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0x33, packetId++, 0 };
                stream.Write(header, 0, 8);
                stream.Write(data, offset, length);
                offset += length;
            }
            while (offset < data.Length);
            stream.Flush();
            buffer.SetLength(0);
        }
    }
}
