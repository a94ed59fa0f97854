// Stand-in for Microsoft SQL Server: one column of a result set, as TDS describes it.
using System;
using System.Collections.Generic;

namespace SqlServer
{
    public class Column
    {
        public string Name;
        public byte Type;
        public int Length;
        public int Scale;
        public bool Plp;

        // Picks the TDS type that SqlClient reads back as the .NET type that Npgsql gave.
        public static Column For(string name, Type type, string dataTypeName, List<object[]> rows, int ordinal)
        {
            var column = new Column { Name = name, Type = 0xE7 };
            if (type == typeof(short)) { column.Type = 0x26; column.Length = 2; }
            else if (type == typeof(int)) { column.Type = 0x26; column.Length = 4; }
            else if (type == typeof(long) || type == typeof(uint)) { column.Type = 0x26; column.Length = 8; }
            else if (type == typeof(bool)) { column.Type = 0x68; column.Length = 1; }
            else if (type == typeof(double)) { column.Type = 0x6D; column.Length = 8; }
            else if (type == typeof(float)) { column.Type = 0x6D; column.Length = 4; }
            else if (type == typeof(decimal)) { column.Type = 0x6A; }
            else if (type == typeof(DateTime)) { column.Type = dataTypeName == "date" ? (byte)0x28 : (byte)0x2A; }
            else if (type == typeof(TimeSpan)) { column.Type = 0x29; }
            else if (type == typeof(Guid)) { column.Type = 0x24; column.Length = 16; }
            else if (type == typeof(byte[])) { column.Type = 0xA5; }
            // Scale and the PLP flag come from the values in the rows, whereas SQL Server takes
            // them from the column's declared type.
            foreach (var row in rows)
            {
                var value = row[ordinal];
                if (value is decimal number)
                {
                    column.Scale = Math.Max(column.Scale, (decimal.GetBits(number)[3] >> 16) & 0xFF);
                }
                else if (value is byte[] bytes && bytes.Length > 8000 || value is string text && text.Length > 4000)
                {
                    column.Plp = true;
                }
            }
            if (column.Type == 0xE7)
            {
                for (int i = 0; i < rows.Count; i++)
                {
                    var value = rows[i][ordinal];
                    if (value != null && !(value is DBNull) && !(value is string))
                    {
                        rows[i][ordinal] = TdsWriter.Text(value);
                        column.Plp |= ((string)rows[i][ordinal]).Length > 4000;
                    }
                }
            }
            return column;
        }
    }
}
