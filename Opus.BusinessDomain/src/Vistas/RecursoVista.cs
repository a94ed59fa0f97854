/*
 * Provides a flat view of a Recurso for display and editing. CopiarEstado copies its scalar fields
 * and replaces nested objects (index family, its reference, unit, nature) with their ids, keys or
 * names. The constructor that takes a resource calls the virtual CopiarEstado, so a subclass
 * override runs during base construction, before the subclass constructor body.
 */
using System;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Vistas
{
    /// <summary>
    /// Clase de negocios para definir la vista del recurso.
    /// </summary>
    public class RecursoVista : Aduable, IInsumo, IDomainObject
    {
        #region Constructor

        /// <summary>
        /// Constructor por omisión, crea un objeto vacío.
        /// </summary>
        public RecursoVista()
        {
        }

        /// <summary>
        /// The call is virtual, so in EquipoVista it reaches the equipment override. That override
        /// then requires a RecursoEquipo.
        /// </summary>
        public RecursoVista(Recurso recurso)
        {
            this.CopiarEstado(recurso);
        }
        #endregion

        #region Estado

        public virtual Int32 Oid { get; set; }

        public virtual String Clave { get; set; }

        public virtual String ClaveUnica { get; set; }

        public virtual String ClaveUsuario { get; set; }

        public virtual String Descripcion { get; set; }

        public virtual String Comentarios { get; set; }

        public virtual ComposicionDeRecurso Composicion { get; set; }

        /// <summary>
        /// The four index fields are set only when the resource has a FamiliaDeIndices, and the two
        /// reference fields only when that family has a Referencia. Otherwise they keep their
        /// current values: empty or 0 on a new view, or the earlier resource's values on a reused
        /// one.
        /// </summary>
        public virtual String ClaveFamiliaDeIndices { get; set; }

        public virtual String FamiliaDeIndices { get; set; }

        public virtual Int32 FamiliaDeIndicesId { get; set; }

        public virtual String ReferenciaDeIndices { get; set; }

        public virtual Int32 ReferenciaDeIndicesId { get; set; }

        public virtual String Familia { get; set; }

        public virtual String Subfamilia { get; set; }

        public virtual DateTime UltimaActualizacion { get; set; }
        
        public virtual Decimal Peso { get; set; }

        public virtual Boolean EsIndivisible { get; set; }
        
        public virtual Boolean MarcaAjuste { get; set; }

        public virtual TipoDeRecurso Tipo { get; set; }

        /// <summary>
        /// Holds the Oid of the resource's Unidad, not the Unidad object.
        /// </summary>
        public virtual String UnidadMedida { get; set; }

        public virtual Decimal CostoBase { get; set; }

        public virtual Decimal CostoMonedaNacional { get; set; }
        
        public virtual Decimal CostoMonedaExtranjera { get; set; }
        
        public virtual Decimal CostoUnitario { get; set; }
        
        public virtual Decimal CostoUnitarioMn { get; set; }
        
        public virtual Decimal CostoUnitarioMe { get; set; }

        public virtual String FormulaDeCostoUnitarioMn { get; set; }
        
        public virtual String FormulaDeCostoUnitarioMe { get; set; }
        
        public virtual Decimal Indice1 { get; set; }
        
        public virtual Decimal Indice2 { get; set; }
        
        public virtual Decimal Indice3 { get; set; }
        
        public virtual Decimal Indice4 { get; set; }
        
        public virtual Decimal Indice5 { get; set; }
        
        public virtual Decimal Indice6 { get; set; }

        /// <summary>
        /// Naturaleza holds the nature's Alias, and NaturalezaId holds its Oid. When the resource
        /// has no nature, they are an empty string and 0.
        /// </summary>
        public virtual String Naturaleza { get; set; }

        public virtual Int32 NaturalezaId { get; set; }

        public virtual Int32 DocumentoAdjuntoId { get; set; }

        public virtual Int32 TotalAdjuntos { get; set; }

        public virtual String UrlPaginaWeb { get; set; }

        public virtual String Urlimagen { get; set; }
        #endregion

        public virtual Boolean PresupuestoCerrado { get; set; }

        #region Implementation IInsumo

        /// <summary>
        /// Copies every shared field from recurso onto this view. It has no null check on recurso,
        /// and reading recurso.Oid throws if it is null. Subclasses override it and call this base
        /// version first.
        /// </summary>
        public virtual void CopiarEstado(Recurso recurso)
        {
            this.Oid = recurso.Oid;
            this.Clave = recurso.Clave;
            this.ClaveUnica = recurso.ClaveUnica;
            this.ClaveUsuario = recurso.ClaveUsuario;
            this.Descripcion = recurso.Descripcion;
            this.Comentarios = recurso.Comentarios;
            this.Composicion = recurso.Composicion;

            if (recurso.FamiliaDeIndices != null)
            {
                this.FamiliaDeIndicesId = recurso.FamiliaDeIndices.Oid;
                this.ClaveFamiliaDeIndices = recurso.FamiliaDeIndices.Clave;
                this.FamiliaDeIndices = recurso.FamiliaDeIndices.Nombre;

                if (recurso.FamiliaDeIndices.Referencia != null)
                {
                    this.ReferenciaDeIndices = recurso.FamiliaDeIndices.Referencia.Nombre;
                    this.ReferenciaDeIndicesId = recurso.FamiliaDeIndices.Referencia.Oid;
                }
            }

            this.Familia = recurso.Familia;
            this.Subfamilia = recurso.Subfamilia;
            this.UltimaActualizacion = recurso.UltimaActualizacion;
            this.Peso = recurso.Peso;
            this.EsIndivisible = recurso.EsIndivisible;
            this.MarcaAjuste = recurso.MarcaAjuste;
            this.Tipo = recurso.Tipo;
            // Reads recurso.Unidad without a null check, so a resource with no Unidad throws
            // NullReferenceException here.
            this.UnidadMedida = recurso.Unidad.Oid;
            this.CostoBase = recurso.CostoBase;
            this.CostoMonedaNacional = recurso.CostoMonedaNacional;
            this.CostoMonedaExtranjera = recurso.CostoMonedaExtranjera;
            this.CostoUnitario = recurso.CostoUnitario;
            this.CostoUnitarioMn = recurso.CostoUnitarioMn;
            this.CostoUnitarioMe = recurso.CostoUnitarioMe;
            this.FormulaDeCostoUnitarioMn = recurso.FormulaDeCostoUnitarioMn;
            this.FormulaDeCostoUnitarioMe = recurso.FormulaDeCostoUnitarioMe;
            this.Indice1 = recurso.Indice1;
            this.Indice2 = recurso.Indice2;
            this.Indice3 = recurso.Indice3;
            this.Indice4 = recurso.Indice4;
            this.Indice5 = recurso.Indice5;
            this.Indice6 = recurso.Indice6;
            // A missing nature becomes an empty string and 0 instead of null, so later code can
            // read both fields without checking for null.
            this.Naturaleza = recurso.Naturaleza == null ? String.Empty : recurso.Naturaleza.Alias;
            this.NaturalezaId = recurso.Naturaleza == null ? 0 : recurso.Naturaleza.Oid;
            this.DocumentoAdjuntoId = recurso.DocumentoAdjuntoId;
            this.TotalAdjuntos = recurso.TotalAdjuntos;
            this.UrlPaginaWeb = recurso.UrlPaginaWeb;
            this.Urlimagen = recurso.Urlimagen;
            this.PresupuestoCerrado = recurso.PresupuestoCerrado;
        }

        #endregion
    }

}
