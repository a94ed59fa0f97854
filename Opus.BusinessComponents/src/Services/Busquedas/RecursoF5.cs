/*
 * Carries one resource as plain data: project, identifier, key, type, description, unit, three
 * unit-cost figures, last update, family and subfamily, supplier, web page and image links, a
 * selection flag and the session. Apart from IdF5, every property reads and writes its own field
 * with no checks, so values are kept exactly as set.
 */
using System;
using JalreRex.Windows.ProjectSession;
using Opus.BusinessDomain.Recursos.Matrices;

namespace Opus.BusinessComponents.Services.Busquedas
{
    public class RecursoF5
    {
        private ProjectSessionInfo projectSessionInfo;
		string proyecto;
        private int oid;
        private string clave;
        private string composicion;
        private string tipo;
        private string descripcion;
        private string unidad;
        private decimal costoUnitario;
        private decimal costoUnitarioMN;
        private decimal costoUnitarioME;
        private DateTime ultimaActualizacion;
		string familia;
		string subfamilia;
		/// <summary>
		/// The field has a trailing underscore because checked is a C# keyword.
		/// </summary>
		bool checked_;
		bool utilizarHojaDeFsr;
		string proveedor;
		/// <summary>
		/// Joins Proyecto, Oid and Clave with '|' and rebuilds the string on every read. For
		/// example, Proyecto "P1", Oid 7 and Clave "C-3" give "P1|7|C-3". A null Proyecto or Clave
		/// adds nothing, so a null Proyecto gives "|7|C-3".
		/// </summary>
		public string IdF5 { get { return this.Proyecto + '|' + this.Oid + '|' + this.Clave; } }
       
        public ProjectSessionInfo ProjectSessionInfo { get => projectSessionInfo; set => projectSessionInfo = value; }
		public string Proyecto { get => proyecto; set => proyecto = value; }
		public int Oid { get => oid; set => oid = value; }
        public string Clave { get => clave; set => clave = value; }
        public string Composicion { get => composicion; set => composicion = value; }
        public string Tipo { get => tipo; set => tipo = value; }
        public string Descripcion { get => descripcion; set => descripcion = value; }
        public string Unidad { get => unidad; set => unidad = value; }
        public decimal CostoUnitario { get => costoUnitario; set => costoUnitario = value; }
        public decimal CostoUnitarioMn { get => costoUnitarioMN; set => costoUnitarioMN = value; }
        public decimal CostoUnitarioMe { get => costoUnitarioME; set => costoUnitarioME = value; }
        public DateTime UltimaActualizacion { get => ultimaActualizacion; set => ultimaActualizacion = value; }
		public string Familia { get => familia; set => familia = value; }
		public string Subfamilia { get => subfamilia; set => subfamilia = value; }
		public bool Checked { get => checked_; set => checked_ = value; }
		public bool UtilizarHojaDeFsr { get => utilizarHojaDeFsr; set => utilizarHojaDeFsr = value; }
		public string Proveedor { get => proveedor; set => proveedor = value; }
		string urlPaginaWeb;
		public string UrlPaginaWeb { get => urlPaginaWeb; set => urlPaginaWeb = value; }
		string urlimagen;
		public string Urlimagen { get => urlimagen; set => urlimagen = value; }
	}
}
