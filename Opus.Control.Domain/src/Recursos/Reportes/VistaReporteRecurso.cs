/*
 * A report row for one resource. Plain fields hold its unit key, planning cost, update date,
 * family, subfamily, quantity, total and a composition text. The Componentes list holds rows of
 * the same type, so one row can carry its components as a tree that nests to any depth. The
 * constructor does nothing beyond giving the inherited custom-field table an empty Hashtable.
 */
using System;
using System.Collections.Generic;

namespace Opus.Control.Domain.Recursos.Reportes
{
    public class VistaReporteRecurso : JalreRex.Domain.Entity
    {
        private string _claveUnidad;
        private decimal _costoPlaneacion;        
        private DateTime __Actualizacion;        
        private string _Familia;        
        private string _Subfamilia;        
        /// <summary>
        /// Left null by the constructor, so a row with no assigned components has Componentes ==
        /// null rather than an empty list, and callers must check for null before iterating.
        /// </summary>
        private List<VistaReporteRecurso> _componentes;
        private decimal _cantidad;
        private decimal _total;
        private string _composicion;

        public string ClaveUnidad
        {
            get { return this._claveUnidad; }
            set { this._claveUnidad = value; }
        }

        public decimal CostoPlaneacion
        {
            get { return this._costoPlaneacion; }
            set { this._costoPlaneacion = value; }
        }
        
        public DateTime Actualizacion
        {
            get { return this.__Actualizacion; }
            set { this.__Actualizacion = value; }
        }
        
        public string Familia
        {
            get { return this._Familia; }
            set { this._Familia = value; }
        }
        
        public string SubFamilia
        {
            get { return this._Subfamilia; }
            set { this._Subfamilia = value; }
        }
        
        public List<VistaReporteRecurso> Componentes
        {
            get { return this._componentes; }
            set { this._componentes = value; }
        }

        public decimal Cantidad
        {
            get { return this._cantidad; }
            set { this._cantidad = value; }
        }

        public decimal Total
        {
            get { return this._total; }
            set { this._total = value; }
        }

        public string Composicion
        {
            get { return this._composicion; }
            set { this._composicion = value; }
        }


        public VistaReporteRecurso()
        {
            // An empty Hashtable, so code reading the inherited userDefinedFields gets an empty
            // table instead of null on a new row.
            this.userDefinedFields = new System.Collections.Hashtable();
        }
    }
}
