/*
 * Carries one component resource of a composition as plain data: identifiers, key, description,
 * unit, quantity, three unit-cost figures, three totals, and the session it belongs to. Every
 * property reads and writes its own field with no checks or side effects, so consistency between
 * related values is left to whoever fills the object.
 */
using JalreRex.Windows.ProjectSession;

namespace Opus.BusinessComponents.Services.Busquedas
{
    public class RecursoComponenteF5
    {
        private ProjectSessionInfo projectSessionInfo;
        private int oid;
        private int padreOid;
        private string clave;
        private string composicion;
        private string descripcion;
        private string unidadMedida;
        private decimal cantidad;
        private decimal costoUnitario;
        private decimal costoUnitarioMN;
        private decimal costoUnitarioME;
        private decimal totalMN;
        private decimal totalME;
        private decimal total;
        private int tipoRecurso;

        public ProjectSessionInfo ProjectSessionInfo { get => projectSessionInfo; set => projectSessionInfo = value; }
        public int Oid { get => oid; set => oid = value; }
        public int PadreOid { get => padreOid; set => padreOid = value; }
        public string Clave { get => clave; set => clave = value; }
        public string Composicion { get => composicion; set => composicion = value; }
        public string Descripcion { get => descripcion; set => descripcion = value; }
        public string UnidadMedida { get => unidadMedida; set => unidadMedida = value; }
        public decimal Cantidad { get => cantidad; set => cantidad = value; }
        public decimal CostoUnitario { get => costoUnitario; set => costoUnitario = value; }
        public decimal CostoUnitarioMn { get => costoUnitarioMN; set => costoUnitarioMN = value; }
        public decimal CostoUnitarioMe { get => costoUnitarioME; set => costoUnitarioME = value; }
        public decimal TotalMn { get => totalMN; set => totalMN = value; }
        public decimal TotalMe { get => totalME; set => totalME = value; }
        /// <summary>
        /// Total is stored as given, not computed from Cantidad and CostoUnitario, so changing
        /// either of them leaves Total unchanged.
        /// </summary>
        public decimal Total { get => total; set => total = value; }
        /// <summary>
        /// TipoRecurso is an int rather than the TipoDeRecurso enum, so callers must convert it
        /// before comparing with domain resource types.
        /// </summary>
        public int TipoRecurso { get => tipoRecurso; set => tipoRecurso = value; }
    }
}
