/*
 * Describes one report view: the control presentation it is built on, the report name, title,
 * header, printer preferences, parameter dictionary and annex text. Oid carries JsonIgnore and
 * stays out of JSON output. Clone yields a new instance with the same Oid, where only the printer
 * preferences go through their own Clone.
 */
using Jalrerex.Commons.Services.Utility.UndoService;
using JalreRex.Dao;
using JalreRex.Presentation.OpusTypes;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JalreRex.Presentation.Reporting
{
    [NotUndoableClass]
    public class VistaReporte
    {
        private PrinterPreferences printerPreferences;
        private IDictionary<string, object> paramsReporte;

        [JsonIgnore]
        public virtual int Oid
        {
            get; set;
        }

        public virtual ControlPresentation ControlPresentation
        {
            get; set;
        }

        public virtual string ReporteNombre
        {
            get; set;
        }

        public virtual string TituloReporte
        {
            get; set;
        }

        public virtual EncabezadoReporte EncabezadoReporte
        {
            get; set;
        }

        public virtual PrinterPreferences PrinterPreferences
        {
            get { return printerPreferences; }
            // With a protected setter, code outside the class and its subclasses cannot replace
            // the preferences; Clone sets them from inside the class.
            protected set { printerPreferences = value; }
        }

        public virtual IDictionary<string, object> ParamsReporte
        {
            get { return paramsReporte; }
            set { paramsReporte = value; }
        }

        public virtual string ReporteAnexo
        {
            get; set;
        }

        protected internal virtual void EvictToCopy()
        {

        }

        /// <summary>
        /// PrinterPreferences must be non-null, since Clone is called on it. ParamsReporte,
        /// ControlPresentation and EncabezadoReporte are plain reference assignments, so the copy
        /// and the source share those objects and a change to the dictionary shows in both.
        /// </summary>
        protected internal virtual VistaReporte Clone()
        {
            return new VistaReporte()
            {
                Oid = this.Oid,
                ControlPresentation = this.ControlPresentation,
                TituloReporte = this.TituloReporte,
                PrinterPreferences = this.PrinterPreferences.Clone(),
                ParamsReporte = this.ParamsReporte,
                ReporteNombre = this.ReporteNombre,
                ReporteAnexo = this.ReporteAnexo,
                EncabezadoReporte = this.EncabezadoReporte
            };
        }
    }
}
