/*
 * A mutable record holding an integer id, a name, sixteen decimal cost and factor figures and one
 * extra string, each kept in a private field and exposed through a plain get/set property with no
 * validation or conversion. Every accessor and method carries NoInlining, so the JIT compiles each
 * as a separate method and callers always go through a real call. Creating an instance runs the
 * static Initialize, which calls Bootstrap.StartupGuard before the constructor returns; no field
 * is set there, so decimals start at zero and strings at null. Two static helpers return fixed
 * boolean constants.
 */
using System.Runtime.CompilerServices;

namespace Opus.Exportador2010.Cms.Domain
{
    public partial class TablaN
    {
        #region Campos de la clase
        /// <summary>
        /// Starts at 0 and stays so until a caller assigns it; nothing in this class checks
        /// uniqueness or sign.
        /// </summary>
        private int _ObjectId;
        /// <summary>
        /// Null until assigned; the setter does not trim, check length or replace null.
        /// </summary>
        private string _Nombre;
        /// <summary>
        /// All decimal fields from here on default to 0m, so an unset figure reads the same as an
        /// explicit zero.
        /// </summary>
        private decimal _Materials;
        private decimal _OverheadCost;
        private decimal _ManHourCost;
        private decimal _EquipmentCost;
        private decimal _AdditionalCost;
        private decimal _Subcont;
        private decimal _Acarreos;
        private decimal _Destajos;
        private decimal _Indirectos;
        private decimal _Financia;
        private decimal _Utilidad;
        private decimal _Otros;
        private decimal _Rendmto;
        /// <summary>
        /// Stored as a bare decimal with no scaling or range check; whatever scale a caller writes,
        /// for example 15 or 0.15, is returned unchanged by the getter.
        /// </summary>
        private decimal _PricePercent;
        private decimal _Indirecto2;
        /// <summary>
        /// Second string field, also null until assigned and stored exactly as given.
        /// </summary>
        private string _Sinporce;
        #endregion
        #region Generación propiedades de la clase
        /// <summary>
        /// Each property below follows the same pattern: the getter returns its backing field and
        /// the setter overwrites it, with no change notification, so the last write wins.
        /// </summary>
        public int ObjectId
        {
            // NoInlining stops the JIT from folding this trivial getter into its caller; the same
            // attribute is repeated on every accessor in the class.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ObjectId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ObjectId = value;
            }
        }

        public string Nombre
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Nombre;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Nombre = value;
            }
        }

        /// <summary>
        /// Setters on the decimal properties accept negative values as well; any limits have to be
        /// enforced by the code that fills the object.
        /// </summary>
        public decimal Materials
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Materials;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Materials = value;
            }
        }

        public decimal OverheadCost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _OverheadCost;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _OverheadCost = value;
            }
        }

        public decimal ManHourCost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ManHourCost;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ManHourCost = value;
            }
        }

        public decimal EquipmentCost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _EquipmentCost;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _EquipmentCost = value;
            }
        }

        public decimal AdditionalCost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _AdditionalCost;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _AdditionalCost = value;
            }
        }

        public decimal Subcont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Subcont;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Subcont = value;
            }
        }

        public decimal Acarreos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Acarreos;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Acarreos = value;
            }
        }

        public decimal Destajos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Destajos;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Destajos = value;
            }
        }

        public decimal Indirectos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Indirectos;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Indirectos = value;
            }
        }

        public decimal Financia
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Financia;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Financia = value;
            }
        }

        public decimal Utilidad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Utilidad;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Utilidad = value;
            }
        }

        public decimal Otros
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Otros;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Otros = value;
            }
        }

        /// <summary>
        /// Like the other figures, a zero here is stored without any guard, so code that divides by
        /// this value must check it itself.
        /// </summary>
        public decimal Rendmto
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Rendmto;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Rendmto = value;
            }
        }

        public decimal PricePercent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PricePercent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PricePercent = value;
            }
        }

        public decimal Indirecto2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Indirecto2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Indirecto2 = value;
            }
        }

        public string Sinporce
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Sinporce;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Sinporce = value;
            }
        }
        #endregion
        #region Inicialzación de la clase
        /// <summary>
        /// Constructor para inicializar la clase
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TablaN()
        {
            // Initialize is static and runs on every construction, not once per type, so its call
            // happens each time a new instance is created.
            Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            // The local is assigned a constant, so every call returns true.
            bool generaCodigo = true;
            return generaCodigo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            // The local is assigned a constant, so every call returns false.
            bool llenarCampos = false;
            return llenarCampos;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            // Initialize takes no instance and touches no field of this class, so an object's
            // state is identical before and after this call.
            Bootstrap.StartupGuard.DoNothing();
        }

        #endregion



    }
}
