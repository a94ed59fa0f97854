/*
 * Holds presentation options for card-style reports as plain settable values: tax printing, amount
 * in words, yield printing, per-category breakdown flags, overhead display flags, an overhead list
 * and three nullable presentation codes. The read-only properties Desglosar and MostrarSobreCostos
 * OR together their group of flags, so setting any single member flag turns the aggregate on.
 * OpcionesReporteExplosionPU fills part of this state in its constructor, reading values from an
 * OpcionesImpresionDialog by string keys held in its constants, and hard-codes three overhead
 * display flags. Anything it does not set keeps the type default: false, null, or the enum's zero
 * value.
 */
using System.Collections.Generic;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using JalreRex.Commons.Services.Reporting;
using Opus.BusinessDomain.Presupuesto;
using JalreRex.Commons.Services.Reporting.IU;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    /// <summary>
    /// Clase para el manejo de las opciones de presentación de los reportes de tipo ficha
    /// </summary>
    public abstract class OpcionesReporteTipoFicha
    {
        /// <summary>
        ///  Nombre de la opción que interviene en la impresión del impuesto
        /// </summary>
        private bool _imprimirImpuesto;
        /// <summary>
        /// Nombre de la opción que determina el tipo de impuesto a imprimir
        /// </summary>
        private TipoImpuesto _impuestoTipo;
        /// <summary>
        /// Backs ImporteConLetra; the field and property names differ.
        /// </summary>
        private bool _esConLetra;
        private bool _imprimirRendimientosDeManoDeObra;
        private bool _imprimirRendimientosDeEquipo;
        /// <summary>
        /// Backs ImprimirColumnasEspeciales.
        /// </summary>
        private bool _imprimirColumnasEspecuales;
        /// <summary>
        /// Each of the eight _desglosar fields backs one flag, and Desglosar reads all eight.
        /// </summary>
        private bool _desglosarMateriales;
        private bool _desglosarManoDeObra;
        private bool _desglosarHerramienta;
        private bool _desglosarEquipo;
        private bool _desglosarAuxiliares;
        private bool _desglosarMatrices;
        private bool _desglosarFletes;
        private bool _desglosarTrabajos;
        /// <summary>
        /// These five flags feed MostrarSobreCostos; _mostrarEvaluacionFormula backs
        /// MostrarEvaluacionFormulaSobrecostos and _mostrarPorcentajesaSobrecostos backs
        /// MostrarPorcentajesSobrecostos.
        /// </summary>
        private bool _mostrarNombreSobrecostos;
        private bool _mostrarDescripcionSobrecostos;
        private bool _mostrarFormulaSobrecostos;
        private bool _mostrarEvaluacionFormula;
        private bool _mostrarPorcentajesaSobrecostos;
        /// <summary>
        /// Starts null; this class never creates the list, so it stays null until a caller assigns
        /// one.
        /// </summary>
        private List<ISobrecosto> _sobrecostos;
        /// <summary>
        /// The three codes are null until assigned; PresentationTodos, PresentationMO and
        /// PresentationEQ expose them.
        /// </summary>
        private int? _presentationTodos;
        private int? _presentacionMO;
        private int? _presentacionEQ;

        /// <summary>
        /// Stored independently of ImpuestoTipo; nothing here links the two.
        /// </summary>
        public bool ImprimirImpuesto
        {
            get { return _imprimirImpuesto; }
            set { _imprimirImpuesto = value; }
        }

        /// <summary>
        /// The explosion constructor casts a raw int into this enum, and a C# enum cast does not
        /// check the range, so any int can end up here.
        /// </summary>
        public TipoImpuesto ImpuestoTipo
        {
            get { return _impuestoTipo; }
            set { _impuestoTipo = value; }
        }

        public bool ImporteConLetra
        {
            get { return _esConLetra; }
            set { _esConLetra = value; }
        }

        /// <summary>
        /// These yield-printing flags and ImprimirColumnasEspeciales take part in no aggregate
        /// property.
        /// </summary>
        public bool ImprimirRendimientosManoDeObra
        {
            get
            {
                return _imprimirRendimientosDeManoDeObra;
            }
            set
            {
                _imprimirRendimientosDeManoDeObra = value;
            }
        }

        public bool ImprimirRendimientosDeEquipo
        {
            get
            {
                return _imprimirRendimientosDeEquipo;
            }
            set
            {
                _imprimirRendimientosDeEquipo = value;
            }
        }

        public bool ImprimirColumnasEspeciales
        {
            get
            {
                return _imprimirColumnasEspecuales;
            }
            set
            {
                _imprimirColumnasEspecuales = value;
            }
        }

        public bool DesglosarMateriales
        {
            get
            {
                return _desglosarMateriales;
            }
            set
            {
                _desglosarMateriales = value;
            }
        }

        public bool DesglosarManoDeObra
        {
            get
            {
                return _desglosarManoDeObra;
            }
            set
            {
                _desglosarManoDeObra = value;
            }
        }

        public bool DesglosarHerramienta
        {
            get
            {
                return _desglosarHerramienta;
            }
            set
            {
                _desglosarHerramienta = value;
            }
        }

        public bool DesglosarEquipo
        {
            get
            {
                return _desglosarEquipo;
            }
            set
            {
                _desglosarEquipo = value;
            }
        }

        public bool DesglosarAuxiliares
        {
            get
            {
                return _desglosarAuxiliares;
            }
            set
            {
                _desglosarAuxiliares = value;
            }
        }

        public bool DesglosarMatrices
        {
            get
            {
                return _desglosarMatrices;
            }
            set
            {
                _desglosarMatrices = value;
            }
        }

        public bool DesglosarFletes
        {
            get
            {
                return _desglosarFletes;
            }
            set
            {
                _desglosarFletes = value;
            }
        }

        public bool DesglosarTrabajos
        {
            get
            {
                return _desglosarTrabajos;
            }
            set
            {
                _desglosarTrabajos = value;
            }
        }

        /// <summary>
        /// True when at least one of the eight breakdown flags is set, evaluated left to right and
        /// stopping at the first true one. Example: with only DesglosarFletes true it returns true;
        /// with all eight false it returns false. It has no setter, so turning it off means
        /// clearing each flag.
        /// </summary>
        public bool Desglosar
        {
            get
            {
                if (this.DesglosarMateriales
                    || this.DesglosarManoDeObra
                    || this.DesglosarHerramienta
                    || this.DesglosarEquipo
                    || this.DesglosarAuxiliares
                    || this.DesglosarMatrices
                    || this.DesglosarFletes
                    || this.DesglosarTrabajos)
                {
                    return true;
                }
                return false;
            }
        }

        public bool MostrarNombreSobrecostos
        {
            get
            {
                return _mostrarNombreSobrecostos;
            }
            set
            {
                _mostrarNombreSobrecostos = value;
            }
        }

        public bool MostrarDescripcionSobrecostos
        {
            get
            {
                return _mostrarDescripcionSobrecostos;
            }
            set
            {
                _mostrarDescripcionSobrecostos = value;
            }
        }

        public bool MostrarFormulaSobrecostos
        {
            get
            {
                return _mostrarFormulaSobrecostos;
            }
            set
            {
                _mostrarFormulaSobrecostos = value;
            }
        }

        public bool MostrarEvaluacionFormulaSobrecostos
        {
            get
            {
                return _mostrarEvaluacionFormula;
            }
            set
            {
                _mostrarEvaluacionFormula = value;
            }
        }

        public bool MostrarPorcentajesSobrecostos
        {
            get
            {
                return _mostrarPorcentajesaSobrecostos;
            }
            set
            {
                _mostrarPorcentajesaSobrecostos = value;
            }
        }

        /// <summary>
        /// Same OR logic over the five overhead flags. In OpcionesReporteExplosionPU the
        /// constructor sets the description and percentage flags to true, so this reads true there
        /// unless both are later cleared.
        /// </summary>
        public bool MostrarSobreCostos
        {
            get
            {
                return this.MostrarNombreSobrecostos
                    || this.MostrarDescripcionSobrecostos
                    || this.MostrarFormulaSobrecostos
                    || this.MostrarEvaluacionFormulaSobrecostos
                    || this.MostrarPorcentajesSobrecostos;
            }
        }

        /// <summary>
        /// Returns and stores the list reference itself, so changes made through the getter's
        /// result show up in this object.
        /// </summary>
        public List<ISobrecosto> Sobrecostos
        {
            get
            {
                return _sobrecostos;
            }
            set
            {
                _sobrecostos = value;
            }
        }

        /// <summary>
        /// Of the three codes, only this one is assigned in the explosion constructor;
        /// PresentationMO and PresentationEQ stay null there.
        /// </summary>
        public int? PresentationTodos
        {
            get
            {
                return _presentationTodos;
            }
            set
            {
                _presentationTodos = value;
            }
        }

        public int? PresentationMO
        {
            get
            {
                return _presentacionMO;
            }
            set
            {
                _presentacionMO = value;
            }
        }

        public int? PresentationEQ
        {
            get
            {
                return _presentacionEQ;
            }
            set
            {
                _presentacionEQ = value;
            }
        }



    }
    
    #region Clases derivadas

    /// <summary>
    /// Explosion unit-price options, built in one step from the print dialog's current values.
    /// </summary>
    public class OpcionesReporteExplosionPU : OpcionesReporteTipoFicha
    {

        /// <summary>
        /// Each string is the key handed to a dialog getter, so editing a value changes which
        /// dialog entry gets read.
        /// </summary>
        public const string OPCEPURANGODEIMPRESION = "RangoDeImpresion";
        public const string OPCEPUIMPRIMIRIMPUESTO = "ImprimirImpuesto";
        public const string OPCEPUIMPUESTO = "Impuesto";
        public const string OPCEPUPRECIOUNITARIOCONLETRA = "PrecioUnitarioConLetra";
        public const string OPCEPUDESGLOSARCOSTOHORARIO = "DesglosarCostoHorario";
        public const string OPCEPUPRESENTACIONTODOS = "PresentacionTodos";

      
        /// <summary>
        /// Backs RangoDeImpresion, which exists only on this subclass.
        /// </summary>
        private RangoImpresion _rango;

        public RangoImpresion RangoDeImpresion
        {
            get 
            {
                return _rango;
            }
            set
            {
                _rango = value;
            }
        }

        /// <summary>
        /// dlg is dereferenced on the first line, so a null dialog throws NullReferenceException
        /// before any option is set.
        /// </summary>
        public OpcionesReporteExplosionPU(OpcionesImpresionDialog dlg)
        {
            // The int from the dialog is cast without validation, the same way as ImpuestoTipo
            // below.
            this.RangoDeImpresion = (RangoImpresion)dlg.GetOptionValueInt(OPCEPURANGODEIMPRESION);
            this.ImprimirImpuesto = dlg.GetOptionValueBoolean(OPCEPUIMPRIMIRIMPUESTO);
            this.ImpuestoTipo = (TipoImpuesto)dlg.GetOptionValueInt(OPCEPUIMPUESTO);
            this.ImporteConLetra = dlg.GetOptionValueBoolean(OPCEPUPRECIOUNITARIOCONLETRA);
            // These three flags are fixed and ignore the dialog; since the formula and evaluation
            // flags stay false, two of the five overhead flags end up true.
            this.MostrarNombreSobrecostos = false;
            this.MostrarDescripcionSobrecostos = true;
            this.MostrarPorcentajesSobrecostos = true;
            // Read through GetPropertiesValueInt rather than the GetOptionValue getters used for
            // the other values.
            this.PresentationTodos = dlg.GetPropertiesValueInt(OPCEPUPRESENTACIONTODOS);
        }
    }

    #endregion
}
