/*
 * Normalizes stored font strings for column and row presentations. Each method reads all ids and
 * font strings into a list, closes the reader, and then reuses the same command to write each font
 * back as FontConverter.ToInvariantString output. GetFont parses each string and substitutes
 * Tahoma 8.25 when the value is null, fails to parse, or yields a family other than the one
 * written. Columns are processed before rows, and both run on connection.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using JalreRex.Presentation.OpusTypes;
using FontConverter = JalreRex.Presentation.OpusTypes.FontConverter;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_3_0_0_14 : ModuloUnoUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            UpdateColumns();
            UpdateRows();
        }

        #region Private

        private void UpdateColumns()
        {
            var fontList = new List<ColumnFonts>();
            // The same command object is reused for the updates below, so its text and parameters
            // are replaced for each buffered row.
            var selectFontsCommand = new SqlCommand("select ColumnPresentationId, Font, HeaderFont from ColumnPresentation", connection);
            SqlDataReader reader = selectFontsCommand.ExecuteReader();

            while (reader.Read())
            {
                var id = reader.GetInt32(0);
                var font = reader.IsDBNull(1) ? null : reader.GetString(1);
                var headerFont = reader.IsDBNull(2) ? null : reader.GetString(2);

                var cp = new ColumnFonts
                             {
                                 Id = id,
                                 Font = GetFont(font), 
                                 HeaderFont = GetFont(headerFont)
                             };

                fontList.Add(cp);
            }
            // The reader must be closed before ExecuteNonQuery runs on this connection, which is
            // why the rows are buffered in fontList first.
            if (!reader.IsClosed)
            {
                reader.Close();
            }

            foreach (ColumnFonts fonts in fontList)
            {
                string fontString = FontConverter.ToInvariantString(fonts.Font);
                string headerFontString = FontConverter.ToInvariantString(fonts.HeaderFont);
                string commandText = "update ColumnPresentation set Font = @font, HeaderFont = @headerFont where ColumnPresentationId = @id";
                selectFontsCommand.CommandText = commandText;
                // Clearing stops the previous iteration's parameters from being added again under
                // the same names.
                selectFontsCommand.Parameters.Clear();
                selectFontsCommand.Parameters.AddWithValue("@font", fontString);
                selectFontsCommand.Parameters.AddWithValue("@headerFont", headerFontString);
                selectFontsCommand.Parameters.AddWithValue("@id", fonts.Id);
                selectFontsCommand.ExecuteNonQuery();
            }
        }

        private void UpdateRows()
        {
            var rowFonts = new List<RowFont>();
            var selectFontsCommand = new SqlCommand("select RowPresentationId, Font from RowPresentation", connection);
            SqlDataReader reader = selectFontsCommand.ExecuteReader();
            while (reader.Read())
            {
                var id = reader.GetInt32(0);
                var font = reader.IsDBNull(1) ? null : reader.GetString(1);

                var cp = new RowFont
                {
                    Id = id,
                    Font = GetFont(font)
                };

                rowFonts.Add(cp);
            }
            // Closed before the updates for the same reason as in UpdateColumns.
            if (!reader.IsClosed)
            {
                reader.Close();
            }

            foreach (RowFont fonts in rowFonts)
            {
                string fontString = FontConverter.ToInvariantString(fonts.Font);
                string commandText = "update RowPresentation set Font = @font where RowPresentationId = @id";
                selectFontsCommand.CommandText = commandText;
                selectFontsCommand.Parameters.Clear();
                selectFontsCommand.Parameters.AddWithValue("@font", fontString);
                selectFontsCommand.Parameters.AddWithValue("@id", fonts.Id);
                selectFontsCommand.ExecuteNonQuery();
            }
        }

        private Font GetFont(string serializedFont)
        {
            var converter = TypeDescriptor.GetConverter(typeof (Font));
            if (serializedFont == null)
            {
                return new Font("Tahoma", 8.25f);
            }

            Font font;

            try
            {
                font = (Font)converter.ConvertFromString(serializedFont);
            }
            catch
            {
                font = new Font("Tahoma", 8.25f);
            }
            // The family check compares against the text before the first ';'. If "Arial; 10pt"
            // parses to Arial, that font is kept. "Arial, 10pt" gives the element "Arial, 10pt",
            // which differs from "Arial", so Tahoma is returned even when parsing succeeded.
            var fontElements = serializedFont.Split(';');

            // font can be null here only if the converter returned null for the input.
            if (font == null || !fontElements[0].Equals(font.FontFamily.Name))
            {
                return new Font("Tahoma", 8.25f);
            }

            return font;
        }

        /// <summary>
        /// Holds one ColumnPresentation row between the read and the update, with both fonts
        /// already resolved by GetFont.
        /// </summary>
        private struct ColumnFonts
        {
            public int Id { get; set; }
            public Font Font { get; set; }
            public Font HeaderFont { get; set; }
        }

        /// <summary>
        /// Holds one RowPresentation row in the same way for UpdateRows.
        /// </summary>
        private struct RowFont
        {
            public int Id { get; set; }
            public Font Font { get; set; }
        }

        #endregion
    }
}
