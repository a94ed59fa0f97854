using System;
using SpreadsheetGear;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Argumentos de evento al exportar un reporte generado a Excel
    /// </summary>
    public class AfterExportToArgs : EventArgs
    {
        #region Constructors
        /// <summary>
        /// Crea una nueva instancia de la clase <see cref="AfterExportToArgs"/>
        /// </summary>
        /// <param name="wb">Libro de Excel generado por la exportación</param>
        /// <param name="namesSheets">Nombre de hojas que están entrecerradas</param>
        internal AfterExportToArgs(IWorkbook wb, string[] namesSheets) {
            // Internal, so only this assembly raises the event. Both references are kept as
            // passed, unchecked for null. Handlers share the same workbook and array and can
            // change their contents despite the private setters.
            WorkBook = wb;
            NamesSheets = namesSheets;
        }
        #endregion Constructors
        #region Properties
        /// <summary>
        /// Libro de Excel generado por la exportación
        /// </summary>
        public IWorkbook WorkBook { get; private set; }
        /// <summary>
        /// Nombre de hojas que están entrecerradas
        /// </summary>
        public string[] NamesSheets { get; private set; }
        #endregion Properties
    }
}
