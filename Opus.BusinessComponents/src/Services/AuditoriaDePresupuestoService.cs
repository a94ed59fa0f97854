/*
 * Audits a budget held in a project context and collects each finding as an ElementoAuditado. Each
 * public audit starts a new list and appends the results of a fixed sequence of checks, so
 * findings come back grouped by check in that order. The not-scheduled check is added only when
 * ExisteProgramacion reports a schedule. Catalog audits take a resource type, and only
 * TipoDeRecurso.Indirecto also gets the indirect FSR tag check. A separate helper opens a workbook
 * from bytes with SpreadsheetGear and looks for an Indirectos sheet and two comment-tagged cells.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using JalreRex.Windows.ProjectContext;
using JalreRex.Windows;
using Opus;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using SpreadsheetGear;

namespace Opus.BusinessComponents.Services
{
    public class AuditoriaDePresupuestoService
    {
        #region Atributos
        /// <summary>
        /// Set once in the constructor and readonly, so every audit run by one instance works
        /// against the same project.
        /// </summary>
        private readonly IProjectContext contexto;
        private OrigenRenglon renglonAuditado; 
        #endregion

        #region Constructores
        public AuditoriaDePresupuestoService(IProjectContext unContexto)
        {
            this.contexto = unContexto;
        }
        #endregion

        #region métodos Públicos

        public List<ElementoAuditado> AuditarPresupuesto()
        {
            return this.Auditar();
        }

        /// <summary>
        /// Repeats Auditar's checks in the same order without calling it, so a change to either
        /// sequence must be copied to the other to keep the two audits matching.
        /// </summary>
        public List<ElementoAuditado> AuditarConceptosFueraDeCatalogo()
        {
            var elementos = new List<ElementoAuditado>();
            elementos.AddRange(this.ObtenerActividadesQueTerminandDespuesQueElProyecto());
            elementos.AddRange(this.ObtenerDiasLaborablesEnCero());
            elementos.AddRange(this.ObtenerCantidadesProgramadasDiferentes());

            // The check for unscheduled activities runs only when a schedule exists.
            if (this.ExisteProgramacion())
                elementos.AddRange(this.ObtenerActividadesNoProgramadas());

            elementos.AddRange(this.ObtenerConceptosConCantidadCero());
            elementos.AddRange(this.ObtenerConceptosSinMatrizAsociada());
            elementos.AddRange(this.ObtenerConceptosSinClave());

            return elementos;
        }

        /// <summary>
        /// The order of the AddRange calls sets the order in which findings reach the caller of
        /// AuditarPresupuesto.
        /// </summary>
        private List<ElementoAuditado> Auditar()
        {
            var elementos = new List<ElementoAuditado>();

            // Validar si la actividad termina después de la fecha final del proyecto
            elementos.AddRange(this.ObtenerActividadesQueTerminandDespuesQueElProyecto());

            // Validar que dias laborables este en cero
            elementos.AddRange(this.ObtenerDiasLaborablesEnCero());

            // Validar que las cantidades programadas y las cantidades de la carta topográfica sean iguales
            elementos.AddRange(this.ObtenerCantidadesProgramadasDiferentes());

            // Validar que no haya actividades no programadas
            if (this.ExisteProgramacion())
                elementos.AddRange(this.ObtenerActividadesNoProgramadas());

            // Validar actividades con precio directo es decir que no son catálogo o 
            // son concepto de costo directo, y que el costo directo sea cero
            elementos.AddRange(this.ObtenerConceptosConCantidadCero());

            // Validar actividades que no esten asociadas a una matriz
            elementos.AddRange(this.ObtenerConceptosSinMatrizAsociada());

            // Obtener actividades sin clave
            elementos.AddRange(this.ObtenerConceptosSinClave());

            return elementos;
        }

        /// <summary>
        /// Runs three checks for one resource type, in this order: zero cost, zero quantity, zero
        /// unit cost.
        /// </summary>
        public List<ElementoAuditado> AuditarCatalogo(TipoDeRecurso tipo)
        {
            var elementos = new List<ElementoAuditado>();

            // Obtener insumos con costo en cero
            elementos.AddRange(this.ObtenerComponentesConCostoCero(tipo));

            // Obtener componentes con cantidad cero
            elementos.AddRange(this.ObtenerComponentesConCantidadCero(tipo));

            // Obtener insumos con cantidad y precio igual a cero
            elementos.AddRange(this.ObtenerRecursosConCostoUnitarioCero(tipo));

            // Every type except Indirecto returns here. For example, Equipo gets only the three
            // checks above, and Indirecto goes on to have the FSR tag findings appended.
            if (tipo != TipoDeRecurso.Indirecto) return elementos;

            // Obtener indirectos con tags incorrectos
            elementos.AddRange(this.ObtenerInformeDeTagFSRIndirectos());

            return elementos;
        }

        /// <summary>
        /// Runs only the indirect tag check that AuditarCatalogo appends for Indirecto, without the
        /// zero-value checks.
        /// </summary>
        public List<ElementoAuditado> AuditarIndirectos()
        {
            var elementos = new List<ElementoAuditado>();

            // Obtener indirectos con tags incorrectos
            elementos.AddRange(this.ObtenerInformeDeTagFSRIndirectos());

            return elementos;
        }

        /// <summary>
        /// Runs the circular-reference query over the whole project through the query-only
        /// AuditarProyecto overload. ProcesarConceptos then turns the raw rows into findings, each
        /// carrying the fixed message given here.
        /// </summary>
        public IList<ElementoAuditado> ObtenerReferenciaCircular()
        {
            var elementos = this.AuditarProyecto(AuditoriaDePresupuestoQueries.ObtenerReferenciasCirculares);
            var elementosProcesados = this.ProcesarConceptos(elementos, "Renglón en referencia circular");

            return elementosProcesados;
        }

        private List<ElementoAuditado> ObtenerActividadesQueTerminandDespuesQueElProyecto()
        {
            return new List<ElementoAuditado>();
        }

        private List<ElementoAuditado> ObtenerDiasLaborablesEnCero()
        {
            return new List<ElementoAuditado>();
        }

        private List<ElementoAuditado> ObtenerCantidadesProgramadasDiferentes()
        {
            return new List<ElementoAuditado>();
        }

        private List<ElementoAuditado> ObtenerActividadesNoProgramadas()
        {
            return new List<ElementoAuditado>();
        }

        private List<ElementoAuditado> ObtenerConceptosConCantidadCero()
        {
            return new List<ElementoAuditado>();
        }

        private List<ElementoAuditado> ObtenerConceptosSinMatrizAsociada()
        {
            return new List<ElementoAuditado>();
        }

        private List<ElementoAuditado> ObtenerConceptosSinClave()
        {
            return new List<ElementoAuditado>();
        }

        /// <summary>
        /// The three overloads differ only in what is passed with the query: nothing, a row origin,
        /// or the project end date.
        /// </summary>
        private IList AuditarProyecto(string auditQuery)
        {
            return null;
        }

        private IList AuditarProyecto(string auditQuery, OrigenRenglon origen)
        {
            return null;
        }

        private IList AuditarProyecto(string auditQuery, DateTime fechaDeFinDeProyecto)
        {
            return null;
        }

        private List<ElementoAuditado> ProcesarConceptos(IList auditoria, string mensaje)
        {
            return null;
        }

        private bool ExisteProgramacion()
        {
            return true;
        }

        private List<ElementoAuditado> ObtenerComponentesConCostoCero(TipoDeRecurso tipo)
        {
            return new List<ElementoAuditado>();
        }

        private List<ElementoAuditado> ObtenerComponentesConCantidadCero(TipoDeRecurso tipo)
        {
            return new List<ElementoAuditado>();
        }

        private List<ElementoAuditado> ObtenerRecursosConCostoUnitarioCero(TipoDeRecurso tipo)
        {
            return new List<ElementoAuditado>();
        }

        private List<ElementoAuditado> ObtenerInformeDeTagFSRIndirectos()
        {
            return new List<ElementoAuditado>();
        }

        private List<ElementoAuditado> ObtenerInformeDeTagFSRMO()
        {
            return new List<ElementoAuditado>();
        }

        /// <summary>
        /// Returns true as soon as something is missing, checked in this order: the Indirectos
        /// sheet, a cell commented with the central-administration tag, then a cell with the
        /// financing tag. It returns false only when all three are found.
        /// </summary>
        private bool DocFasarContieneTag(byte[] archivoEnBinario)
        {
            var ms = new MemoryStream(archivoEnBinario);
            IWorkbookSet workbookSet = Factory.GetWorkbookSet();
            IWorkbook book = workbookSet.Workbooks.OpenFromStream(ms);
            if (!this.ExisteHoja(book, "Indirectos")) return true;

            // Tags are looked up across every sheet, not only Indirectos, so a tag placed on
            // another sheet still counts.
            var rangoAdministracionCentral = this.ObtenerRangoCelda(book, Constantes.TagIndirectosAdministracCentral);
            if (rangoAdministracionCentral == null) return true;

            var rangoFinanciamiento = this.ObtenerRangoCelda(book, Constantes.TagIndirectosFinanciamiento);
            if (rangoFinanciamiento == null) return true;

            return false;
        }

        /// <summary>
        /// Names are compared with string ==, which is ordinal and case-sensitive, so "indirectos"
        /// would not match.
        /// </summary>
        private bool ExisteHoja(IWorkbook book, string name)
        {
            foreach (IWorksheet worksheet in book.Worksheets)
                if (worksheet.Name == name) { return true; }

            return false;
        }

        /// <summary>
        /// Walks each sheet's comments and returns the cell range that holds the first comment
        /// whose whole text equals the tag. The match is exact, so any surrounding text or spaces
        /// give null.
        /// </summary>
        private IRange ObtenerRangoCelda(IWorkbook book, string comentario)
        {
            foreach (IWorksheet worksheet in book.Worksheets)
                foreach (IComment comentarioDeHoja in worksheet.Comments)
                    if (comentarioDeHoja.Text() == comentario) { return comentarioDeHoja.Parent; }

            return null;
        }

        public List<ElementoAuditado> ObtenerRecursos()
        {
            return new List<ElementoAuditado>();
        }

        /// <summary>
        /// Material is the default, so any type not named in the switch, Material included, yields
        /// "Material".
        /// </summary>
        private string TipoRecurso(TipoDeRecurso tipo)
        {
            var tipoRecurso = "Material";
            switch (tipo)
            {
                case TipoDeRecurso.Equipo:
                    tipoRecurso = "Equipos";
                    break;
                case TipoDeRecurso.Indirecto:
                    tipoRecurso = "Costos Indirectos";
                    break;
                case TipoDeRecurso.ManoDeObra:
                    tipoRecurso = "Mano de Obra";
                    break;
            }

            return tipoRecurso;
        }

        private List<ElementoAuditado> ObtenerMOConSalarioBaseEnCero()
        {
            return new List<ElementoAuditado>();
        }
        #endregion
    }
}
