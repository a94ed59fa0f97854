using System;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.Presupuesto
{
    public class AnalisisRenglonPresupuestoBase
        {
        /// <summary>
        /// Filled on first read of DecInfo; stays null until then.
        /// </summary>
        private CalculosDecimalesInfo calculoDecimalesInfo;
        #region Propiedades de Clasificacion


        /// <summary>
        /// Index:WBS Dinámico de arbol start 0 
        /// </summary>
        public virtual int Index
        {
            get;
            set;
        }

        /// <summary>
        /// Index Padre : encuentra el index de la primera aparicion 
        /// con el nivel anterior de  clasificación
        /// =-1 cuando no exista antecedente 
        /// start 0 
        /// </summary>
        public virtual int PadreIndex
        {
            // -1 means the row has no parent at the previous classification level; other values
            // are zero-based like Index.
            get; set;
        }

        /// <summary>
        /// Título. En analisis de costos los renglones  
        /// que tengan este campo igual a True sólo muestra los campos de importes
        /// </summary>
        public virtual bool FungeComoAgrupador { get; set; }

        /// <summary>
        /// Retorna el Identificador del Concepto en la Base de Datos. Oid de
        /// la Propuesta
        /// </summary>
        public virtual int Oid { get; set; }

        /// <summary>
        /// One column per breakdown level, nine in all. A row fills only the levels it uses and
        /// leaves the rest null.
        /// </summary>
        public virtual string Nivel1 { get; set; }

        public virtual string Nivel2 { get; set; }

        public virtual string Nivel3 { get; set; }

        public virtual string Nivel4 { get; set; }

        public virtual string Nivel5 { get; set; }

        public virtual string Nivel6 { get; set; }

        public virtual string Nivel7 { get; set; }

        public virtual string Nivel8 { get; set; }
        public virtual string Nivel9 { get; set; }

        /// <summary>
        /// PadreWBS and PadreClave tie a row to its parent row, alongside PadreIndex and PadreOid.
        /// </summary>
        public virtual string PadreWBS { get; set; }

        public virtual string WBS { get; set; }

        public virtual string PadreClave { get; set; }

        public virtual string ClaveDeRenglon { get; set; }

        public virtual string Familia { get; set; }

        public virtual string Matriz { get; set; }

        public virtual string MatrizFamilia { get; set; }

        public virtual string Caracteristica1 { get; set; }

        public virtual string Caracteristica2 { get; set; }

        public virtual string Caracteristica3 { get; set; }

        /// <summary>
        /// One amount in three currency columns: the general amount, local currency (Mn) and
        /// foreign currency (Me).
        /// </summary>
        public virtual decimal Importe { get; set; }

        public virtual decimal ImporteMn { get; set; }

        public virtual decimal ImporteMe { get; set; }

        public virtual string Clave { get; set; }

        public virtual string Descripcion { get; set; }

        /// <summary>
        /// Together with EstimacionClave and Index, this identifies the billing row.
        /// </summary>
        public virtual int PadreOid { get; set; }
        public virtual string Unidad { get; set; }
        /// <summary>
        /// Quantity times unit price gives the billed volume of an estimation row. For example, 40
        /// units at 25.00 give 1000.00.
        /// </summary>
        public virtual decimal Cantidad { get; set; }

        public virtual decimal PrecioUnitario { get; set; }

        public virtual CalculosDecimalesInfo DecInfo
        {
            // The first read with no value set caches the shared instance returned for an empty
            // key, and later reads reuse it. Assigning null makes the next read fetch it again.
            get => calculoDecimalesInfo ?? (calculoDecimalesInfo = DecimalesInfoSingleton.GetDecInfo(string.Empty));
            set => calculoDecimalesInfo = value;
        }




        #endregion




    }

}
