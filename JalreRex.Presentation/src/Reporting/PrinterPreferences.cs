/*
 * Holds a report view's printer and page settings as independent get/set values with no
 * validation, so any combination of sizes, margins and orientation can be stored.
 * ConfiguracionImpresora turns the printer name and orientation into a fresh
 * System.Drawing.Printing PrinterSettings on each read, and Clone gives a separate copy of the
 * stored values. No setter changes another value, so callers must keep related values consistent
 * themselves.
 */
using System.Drawing.Printing;

namespace JalreRex.Presentation.Reporting
{

    /// <summary>
    /// Page and printer settings kept with a report view; the units of the sizes and margins are
    /// whatever the caller stores.
    /// </summary>
    public class  PrinterPreferences:IPrinterPreferences
    {
        private string _printerName;
        /// <summary>
        /// The paper name and PaperKind are stored apart, and setting one never updates the other.
        /// </summary>
        private string _paperSize;
        private PaperKind _paperKind;
        private int _pageHeight;
        private int _pageWidth;
        private bool _landscape;
        private int _left;
        private int _top;
        private int _right;
        private int _bottom;
        private TipoEscalamiento _tipoEscalamiento;
        private int _scalingPages;

        public string PrinterName {
            get { return _printerName; }
            set { _printerName = value; }
        }

        public PrinterType PrinterType { get; set; }
        public bool Demand10cx14 { get; set; }
        public int ManualPaperHeightConfiguration { get; set; }
        public int ManualPaperWithConfiguration { get; set; }

        public string PaperSize {
            get { return _paperSize; }
            set { _paperSize = value; }
        }

        public PaperKind PaperKind {
            get { return _paperKind; }
            set { _paperKind = value; }
        }

        /// <summary>
        /// Height and width stay as stored when Landscape changes, because nothing swaps them.
        /// </summary>
        public int PageHeight {
            get { return _pageHeight; }
            set { _pageHeight = value; }
        }

        public int PageWidth {
            get { return _pageWidth; }
            set { _pageWidth = value; }
        }

        public bool Landscape {
            get { return _landscape; }
            set { _landscape = value; }
        }

        public int Left {
            get { return _left; }
            set { _left = value; }
        }

        public int Top {
            get { return _top; }
            set { _top = value; }
        }

        public int Right {
            get { return _right; }
            set { _right = value; }
        }

        public int Bottom {
            get { return _bottom; }
            set { _bottom = value; }
        }

        public TipoEscalamiento TipoEscalamiento {
            get { return _tipoEscalamiento; }
            set { _tipoEscalamiento = value; }
        }

        public int ScalingPages {
            get { return _scalingPages; }
            set { _scalingPages = value; }
        }

        /// <summary>
        /// The printer of these preferences (the default one when none is named), in the page
        /// orientation they give.
        /// </summary>
        public PrinterSettings ConfiguracionImpresora
        {
            get
            {
                // Each read builds a new object, so edits to the returned settings never flow back
                // into these preferences.
                var settings = new PrinterSettings();
                // A new PrinterSettings starts on the system default printer, so a null or empty
                // name keeps that printer.
                if (!string.IsNullOrEmpty(PrinterName)) settings.PrinterName = PrinterName;
                // Only the orientation is carried over; paper kind, size, margins and scaling are
                // not applied to the returned settings.
                settings.DefaultPageSettings.Landscape = Landscape;
                return settings;
            }
        }

        /// <summary>
        /// Field-by-field copy; every member is a value type or a string, so the copy shares no
        /// mutable state with the source.
        /// </summary>
        protected internal virtual PrinterPreferences Clone()
        {
            // PrinterType, Demand10cx14 and the two manual paper values are not set in this
            // initializer, so the copy holds their default values.
            return new PrinterPreferences
            {
                PrinterName = this.PrinterName,
                PageHeight = this.PageHeight,
                PageWidth = this.PageWidth,
                Landscape = this.Landscape,
                PaperKind = this.PaperKind,
                PaperSize = this.PaperSize,
                Left = this.Left,
                Top = this.Top,
                Right = this.Right,
                Bottom = this.Bottom,
                TipoEscalamiento = this.TipoEscalamiento,
                ScalingPages = this.ScalingPages
            };
        }
    }
}
