/*
 * TablaL holds one priced record: an integer id, the text fields Familia, Unidad, Nombre, Desc and
 * WbsCode, and four decimal amounts. Each property only reads or writes its own backing field,
 * with no checks and no link to any other field. The constructor calls the static Initialize,
 * which cannot reach instance state, so a new object starts with every field at its default.
 * AlwaysTrue and AlwaysFalse are static helpers that return fixed values.
 */
using System.Runtime.CompilerServices;

namespace Opus.Exportador2010.Cms.Domain
{
    public partial class TablaL
    {
        #region Campos de la clase
        /// <summary>
        /// _Iduni stays 0 until set, so a fresh TablaL looks the same as one whose id really is 0.
        /// </summary>
        private int _Iduni;
        /// <summary>
        /// The string fields start as null, not empty, because nothing in construction assigns
        /// them. Readers of Familia, Unidad, Nombre and Desc must allow for null.
        /// </summary>
        private string _Familia;
        /// <summary>
        /// _Costodir and _Precio are separate decimals. Nothing here derives one from the other or
        /// computes a margin. Decimal keeps base-10 fractions exact, so 0.1 plus 0.2 stays 0.3.
        /// </summary>
        private decimal _Costodir;
        private decimal _Precio;
        private string _Unidad;
        private string _Nombre;
        /// <summary>
        /// _Desc is held apart from _Nombre, and both are stored exactly as given, with no trimming
        /// or length limit.
        /// </summary>
        private string _Desc;
        /// <summary>
        /// Nothing here validates or formats the breakdown code. It is stored exactly as given,
        /// including null.
        /// </summary>
        private string _WbsCode;
        private decimal _Preciomn;
        private decimal _Preciome;
        #endregion
        #region Generación propiedades de la clase
        /// <summary>
        /// Every accessor in this class carries NoInlining, so each get and set stays a real method
        /// call that shows up in stack traces.
        /// </summary>
        public int Iduni
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Iduni;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Iduni = value;
            }
        }

        public string Familia
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Familia;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Familia = value;
            }
        }

        /// <summary>
        /// The setter accepts zero and negative amounts alike, since no sign check is made.
        /// </summary>
        public decimal Costodir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Costodir;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Costodir = value;
            }
        }

        public decimal Precio
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Precio;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Precio = value;
            }
        }

        /// <summary>
        /// Unidad is free text and is not matched against any list of units here.
        /// </summary>
        public string Unidad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Unidad;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Unidad = value;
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

        public string Desc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Desc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Desc = value;
            }
        }

        public string WbsCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _WbsCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _WbsCode = value;
            }
        }

        /// <summary>
        /// Preciomn and Preciome are independent values. No setter here converts one currency into
        /// the other or checks them against Precio.
        /// </summary>
        public decimal Preciomn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Preciomn;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Preciomn = value;
            }
        }

        public decimal Preciome
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Preciome;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Preciome = value;
            }
        }
        #endregion
        #region Inicialzación de la clase
        /// <summary>
        /// Constructor para inicializar la clase
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TablaL()
        {
            // Initialize is static, so it cannot touch this instance. Every field keeps its
            // default of 0, 0m or null after construction.
            Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            // The local always holds true, so every call returns the same value.
            bool generaCodigo = true;
            return generaCodigo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            // This mirrors AlwaysTrue with the opposite constant: every call returns false.
            bool llenarCampos = false;
            return llenarCampos;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            // This is the only work Initialize does. Being static, it runs once for each
            // constructed instance, not once per process.
            Bootstrap.StartupGuard.DoNothing();
        }

        #endregion



    }
}
