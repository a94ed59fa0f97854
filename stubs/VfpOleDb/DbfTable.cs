// Stand-in for the Visual FoxPro OLE DB provider (VFPOLEDB.1), a Windows-only driver: the free table
// that the OleDb stand-in's statements read and write, a Visual FoxPro .DBF (header, fields of types
// C, N, I, L, D and M, fixed-length records) and, for its memo fields, the .FPT beside it (blocks of
// the header's size, each memo a text block: type, length, bytes).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Stubs.VfpOleDb
{
    internal sealed class DbfTable
    {
        private sealed class Field
        {
            public string Name;
            public char Type;
            public int Offset, Length, Decimals;
        }

        /// <summary>
        /// Text is always read and written as code page 1252. Visual FoxPro uses the code page
        /// marked in the table's header.
        /// </summary>
        private static readonly Encoding Text = Encoding.GetEncoding(1252);
        private readonly string path, memoPath;
        private readonly byte[] header;
        private readonly int recordLength;
        private readonly List<Field> fields = new List<Field>();
        private readonly List<byte[]> records = new List<byte[]>();
        private byte[] memo;

        /// <summary>The table <paramref name="name"/> of the folder, its files' names in any case, as on Windows.</summary>
        public DbfTable(string folder, string name)
        {
            path = Find(folder, name + ".DBF") ?? throw new FileNotFoundException($"The table '{name}' does not exist in {folder}.", Path.Combine(folder, name + ".DBF"));
            memoPath = Find(folder, Path.GetFileNameWithoutExtension(path) + ".FPT");
            byte[] bytes = File.ReadAllBytes(path);
            header = bytes.Take(BitConverter.ToUInt16(bytes, 8)).ToArray();
            recordLength = BitConverter.ToUInt16(bytes, 10);
            int offset = 1;
            for (int at = 32; bytes[at] != 0x0D; at += 32)
            {
                fields.Add(new Field { Name = Text.GetString(bytes, at, 11).Split('\0')[0], Type = (char)bytes[at + 11], Offset = offset, Length = bytes[at + 16], Decimals = bytes[at + 17] });
                offset += bytes[at + 16];
            }

            for (int index = 0; index < BitConverter.ToInt32(bytes, 4); index++)
            {
                records.Add(new ArraySegment<byte>(bytes, header.Length + index * recordLength, recordLength).ToArray());
            }
        }

        /// <summary>The fields as columns of their .NET types and the records that are not deleted as rows.</summary>
        public DataTable Read()
        {
            var table = new DataTable();
            foreach (Field field in fields)
            {
                table.Columns.Add(field.Name, ClrType(field));
            }

            foreach (byte[] record in records.Where(record => record[0] != '*'))
            {
                table.Rows.Add(fields.Select(field => Get(record, field)).ToArray());
            }

            return table;
        }

        /// <summary>Appends a record for each row, its fields taking the row's columns of the same names (blank where the row has none).</summary>
        public int Append(IList<DataRow> rows)
        {
            foreach (DataRow row in rows)
            {
                byte[] record = Enumerable.Repeat((byte)' ', recordLength).ToArray();
                fields.ForEach(field => Set(record, field, row.Table.Columns.Contains(field.Name) ? row[field.Name] : DBNull.Value));
                records.Add(record);
            }

            Save();
            return rows.Count;
        }

        /// <summary>The field <paramref name="column"/> of every record takes <paramref name="value"/>.</summary>
        public int SetColumn(string column, object value)
        {
            return SetColumn(column, value, record => true);
        }

        /// <summary>The field <paramref name="column"/> takes <paramref name="value"/> in each record whose field <paramref name="whereColumn"/>, trimmed of its padding, equals <paramref name="whereValue"/>.</summary>
        public int SetColumn(string column, object value, string whereColumn, object whereValue)
        {
            Field where = FindField(whereColumn);
            string wanted = Convert.ToString(whereValue, CultureInfo.InvariantCulture).TrimEnd();
            return SetColumn(column, value, record => string.Equals(Convert.ToString(Get(record, where), CultureInfo.InvariantCulture).TrimEnd(), wanted, StringComparison.Ordinal));
        }

        private int SetColumn(string column, object value, Func<byte[], bool> chosen)
        {
            Field field = FindField(column);
            List<byte[]> live = records.Where(record => record[0] != '*' && chosen(record)).ToList();
            live.ForEach(record => Set(record, field, value));
            Save();
            return live.Count;
        }

        private Field FindField(string column)
        {
            return fields.Find(item => string.Equals(item.Name, column, StringComparison.OrdinalIgnoreCase)) ?? throw new ArgumentException($"The table {Path.GetFileName(path)} has no field '{column}'.");
        }

        private static string Find(string folder, string fileName)
        {
            return Directory.GetFiles(folder).FirstOrDefault(file => string.Equals(Path.GetFileName(file), fileName, StringComparison.OrdinalIgnoreCase));
        }

        private static Type ClrType(Field field)
        {
            switch (field.Type)
            {
                case 'C':
                case 'M':
                    return typeof(string);
                case 'N':
                    return typeof(decimal);
                case 'I':
                    return typeof(int);
                case 'L':
                    return typeof(bool);
                case 'D':
                    return typeof(DateTime);
            }

            // Only the field types C, N, I, L, D and M are handled. Visual FoxPro also has others,
            // such as the hidden null-flags field of tables with nullable fields, so such tables
            // fail here where the provider reads them.
            throw new NotSupportedException($"The field {field.Name} is of type '{field.Type}', which the Visual FoxPro stand-in does not read.");
        }

        private object Get(byte[] record, Field field)
        {
            string text = Text.GetString(record, field.Offset, field.Length);
            switch (field.Type)
            {
                case 'N':
                    return text.Trim().Length == 0 ? 0m : decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
                case 'I':
                    return BitConverter.ToInt32(record, field.Offset);
                case 'L':
                    return "TtYy".IndexOf(text[0]) >= 0;
                case 'D':
                    return text.Trim().Length == 0 ? DBNull.Value : (object)DateTime.ParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture);
                case 'M':
                    return ReadMemo(BitConverter.ToInt32(record, field.Offset));
            }

            return text;
        }

        private void Set(byte[] record, Field field, object value)
        {
            bool blank = value == null || value == DBNull.Value;
            byte[] bytes;
            switch (field.Type)
            {
                case 'I':
                    bytes = BitConverter.GetBytes(blank ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture));
                    break;
                case 'M':
                    bytes = BitConverter.GetBytes(WriteMemo(blank ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture)));
                    break;
                case 'N':
                    string number = blank ? string.Empty : Math.Round(Convert.ToDecimal(value, CultureInfo.InvariantCulture), field.Decimals).ToString("F" + field.Decimals, CultureInfo.InvariantCulture);
                    bytes = Text.GetBytes(number.Length > field.Length ? new string('*', field.Length) : number.PadLeft(field.Length));
                    break;
                case 'L':
                    bytes = Text.GetBytes(blank ? "?" : Convert.ToBoolean(value, CultureInfo.InvariantCulture) ? "T" : "F");
                    break;
                case 'D':
                    bytes = Text.GetBytes(blank ? new string(' ', 8) : Convert.ToDateTime(value, CultureInfo.InvariantCulture).ToString("yyyyMMdd", CultureInfo.InvariantCulture));
                    break;
                case 'C':
                    bytes = Text.GetBytes((blank ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture)).PadRight(field.Length).Substring(0, field.Length));
                    break;
                default:
                    throw new NotSupportedException($"The field {field.Name} is of type '{field.Type}', which the Visual FoxPro stand-in does not write.");
            }

            Array.Copy(bytes, 0, record, field.Offset, field.Length);
        }

        private string ReadMemo(int block)
        {
            if (block == 0)
            {
                return string.Empty;
            }

            memo = memo ?? File.ReadAllBytes(memoPath);
            int at = block * BigEndian(memo, 6, 2);
            return Text.GetString(memo, at + 8, BigEndian(memo, at + 4, 4));
        }

        /// <summary>Writes the text as a new block at the memo file's next free block, and gives its number (0, no block, for no text).</summary>
        private int WriteMemo(string text)
        {
            if (text.Length == 0)
            {
                return 0;
            }

            memo = memo ?? File.ReadAllBytes(memoPath ?? throw new FileNotFoundException($"The memo file of {Path.GetFileName(path)} does not exist."));
            byte[] data = Text.GetBytes(text);
            int blockSize = BigEndian(memo, 6, 2), block = BigEndian(memo, 0, 4);
            int next = block + (8 + data.Length + blockSize - 1) / blockSize;
            byte[] grown = new byte[next * blockSize];
            Array.Copy(memo, grown, Math.Min(memo.Length, block * blockSize));
            PutBigEndian(grown, 0, next);
            PutBigEndian(grown, block * blockSize, 1);
            PutBigEndian(grown, block * blockSize + 4, data.Length);
            data.CopyTo(grown, block * blockSize + 8);
            memo = grown;
            return block;
        }

        private static int BigEndian(byte[] bytes, int at, int length)
        {
            return bytes.Skip(at).Take(length).Aggregate(0, (value, b) => value << 8 | b);
        }

        private static void PutBigEndian(byte[] bytes, int at, int value)
        {
            Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray().CopyTo(bytes, at);
        }

        /// <summary>Writes the table back: its header with the record count and today's date, the records and the end-of-file mark; and the memo file.</summary>
        private void Save()
        {
            DateTime today = DateTime.Today;
            header[1] = (byte)(today.Year - 1900);
            header[2] = (byte)today.Month;
            header[3] = (byte)today.Day;
            BitConverter.GetBytes(records.Count).CopyTo(header, 4);
            File.WriteAllBytes(path, header.Concat(records.SelectMany(record => record)).Concat(new byte[] { 0x1A }).ToArray());
            if (memo != null)
            {
                File.WriteAllBytes(memoPath, memo);
            }
        }
    }
}
