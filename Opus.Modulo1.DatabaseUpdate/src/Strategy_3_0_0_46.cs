/*
 * Re-encodes the serialized fonts stored in ColumnPresentation (Font, HeaderFont) and
 * RowPresentation (Font). Each value is a Base64 BinaryFormatter payload holding a
 * "family|size|bold|italic|strikeout|underline" string. It is parsed into a Font using the current
 * culture and then serialized again with the size written in en-US format. All rows are read into
 * lists and each reader is closed before any UPDATE runs, because the same connection and command
 * are reused and a SqlConnection allows only one open reader at a time unless multiple active
 * result sets are enabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Clase encargada de hacer consistente la a presentacion en cuanto la letra de los los header cells y row header.
    /// 
    /// </summary>
    public class Strategy_3_0_0_46 : ModuloUnoUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            List<ColumnData> ColumnDataList = new List<ColumnData>();
            List<RowData> RowDataList= new List<RowData>();
            SqlCommand sqlCommand = new SqlCommand("select ColumnPresentationId, Font, HeaderFont from ColumnPresentation", connection);
            SqlDataReader dataReader = sqlCommand.ExecuteReader();
            while (dataReader.Read())
            {
                // GetString throws on a NULL column, so every row needs both fonts present.
                int id = dataReader.GetInt32(0);
                string cellFont = dataReader.GetString(1);
                string headerFont = dataReader.GetString(2);
                Font _cellFont = GetFontFromStream(cellFont);
                Font _headerFont = GetFontFromStream(headerFont);
                // Under a comma-decimal culture, a stored "Arial|8,25|True|False|False|False"
                // parses to 8.25 points and is written back as
                // "Arial|8.25|True|False|False|False".
                cellFont = ToBase64String(_cellFont);
                headerFont = ToBase64String(_headerFont);
                ColumnDataList.Add(new ColumnData
                {
                    Id = id,
                    Celda = cellFont,
                    Titulo = headerFont
                });
            }
            dataReader.Close();

            // The command object is reused with new text, and it stays bound to the same
            // connection.
            sqlCommand.CommandText = "select RowPresentationId, Font from RowPresentation";
            dataReader = sqlCommand.ExecuteReader();
            while (dataReader.Read())
            {
                int id = dataReader.GetInt32(0);
                string Font = dataReader.GetString(1);
                Font _font = GetFontFromStream(Font);
                Font = ToBase64String(_font);
                RowDataList.Add(new RowData
                {
                    Id = id,
                    Fuente = Font,
                });
            }
            dataReader.Close();
            foreach (ColumnData item in ColumnDataList)
            {
                // Base64 output contains no single quote, so the quoted literals stay intact. A
                // null from ToBase64String is formatted as an empty string literal.
                string query = string.Format("update ColumnPresentation set Font = '{0}', HeaderFont = '{1}' where ColumnPresentationId = {2}", item.Celda, item.Titulo, item.Id);
                sqlCommand.CommandText = query;
                sqlCommand.ExecuteNonQuery();
            }
            foreach (RowData item in RowDataList)
            {
                string query = string.Format("update RowPresentation set Font = '{0}' where RowPresentationId = {1}", item.Fuente, item.Id);
                sqlCommand.CommandText = query;
                sqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The binder only lets a string come out of deserialization. The text must split into at
        /// least six pipe-separated fields, or indexing throws.
        /// </summary>
        private System.Drawing.Font GetFontFromStream(string fontStream)
        {
            using (MemoryStream memoryStream = new MemoryStream((Convert.FromBase64String(fontStream))))
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Binder = new StringOnlyBinder();
                string[] dataFont = binaryFormatter.Deserialize(memoryStream).ToString().Split('|');
                string familyName = dataFont[0];
                // The size is parsed with the thread's current culture, which is why the
                // re-encoding below fixes en-US.
                float emSize = Convert.ToSingle(dataFont[1], Thread.CurrentThread.CurrentCulture);
                Boolean bold = Boolean.Parse(dataFont[2]);
                Boolean italic = Boolean.Parse(dataFont[3]);
                Boolean strikeout = Boolean.Parse(dataFont[4]);
                Boolean subrayado = Boolean.Parse(dataFont[5]);
                // Flags are combined with OR, so bold with underline yields Bold | Underline, and
                // no flags yields Regular.
                FontStyle fontStyle = (bold == true) ? FontStyle.Bold : FontStyle.Regular;
                fontStyle = (italic == true) ? fontStyle | FontStyle.Italic : fontStyle;
                fontStyle = (strikeout == true) ? fontStyle | FontStyle.Strikeout : fontStyle;
                fontStyle = (subrayado == true) ? fontStyle | FontStyle.Underline : fontStyle;
                return new System.Drawing.Font(familyName, emSize, fontStyle);
            }
        }
        /// <summary>
        /// Builds the pipe-separated text from the font's family, size in points and style flags,
        /// with booleans written as "True" or "False", and serializes it as a single string object.
        /// Any exception during serialization is swallowed and null is returned.
        /// </summary>
        private string ToBase64String(System.Drawing.Font font)
        {
            string _font;
            string[] _data = new string[]{
                    font.FontFamily.Name,font.SizeInPoints.ToString(System.Globalization.CultureInfo.CreateSpecificCulture("en-US")),
                    font.Bold.ToString(),font.Italic.ToString(),
                    font.Strikeout.ToString(),font.Underline.ToString()
                };
            string data = string.Join("|", _data);
            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    binaryFormatter.Serialize(memoryStream, data);
                    _font = Convert.ToBase64String(memoryStream.ToArray());
                    return _font;
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Solo permite deserializar cadenas de texto.
        /// </summary>
        private sealed class StringOnlyBinder : SerializationBinder
        {
            /// <summary>
            /// Any type name other than System.String throws SerializationException; that exception
            /// propagates out of Deserialize and aborts Update.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(string).FullName)
                {
                    return typeof(string);
                }
                throw new SerializationException("Tipo no permitido: " + typeName);
            }
        }

        /// <summary>
        /// Holds a row's id and its re-encoded cell and header fonts until the updates run.
        /// </summary>
        struct ColumnData
        {
            public int Id { get; set; }
            public string Celda { get; set; }
            public string Titulo { get; set; }
        }
        /// <summary>
        /// Holds a row presentation's id and its re-encoded font.
        /// </summary>
        struct RowData
        {
            public int Id { get; set; }
            public string Fuente { get; set; }
        }
    }
}
