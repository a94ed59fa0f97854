/*
 * Carries one record of twenty-seven values as pass-through properties over private fields: ints,
 * strings, bools and decimals, with no checks, conversions or links between them. Several property
 * names keep underscores, such as Pre_iduni, while their fields do not, so anything that finds
 * members by name must use the property spelling. Unset values keep the type defaults: 0 for
 * numbers, false for bools and null for strings. Constructing an instance runs the static
 * Initialize, which calls only Bootstrap.StartupGuard.DoNothing.
 */
using System.Runtime.CompilerServices;

namespace Opus.Exportador2010.Cms.Domain
{
	public partial class Tabla1
	{
        public int ObjectId
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return objectId;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				objectId = value;
			}
		}

        private int objectId;

        /// <summary>
        /// PreId and ObjectId are separate fields, and setting one never changes the other.
        /// </summary>
        public int PreId
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preId;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preId = value;
			}
		}

        private int preId;

        public int Pre_iduni
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preIduni;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preIduni = value;
			}
		}

        private int preIduni;

        public int PreType
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preType;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preType = value;
			}
		}

        private int preType;

        public int Pre_nivel
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preNivel;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preNivel = value;
			}
		}

        private int preNivel;

        /// <summary>
        /// A plain int with no check that it matches another record's PreId. The class holds no
        /// reference to any other instance.
        /// </summary>
        public int Pre_idpad
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preIdpad;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preIdpad = value;
			}
		}

        private int preIdpad;

        public string PreVisibility
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preVisibility;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preVisibility = value;
			}
		}

        /// <summary>
        /// Null until set, and stored exactly as given, with no trimming or case change.
        /// </summary>
        private string preVisibility;

        public string Pre_signo
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preSigno;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preSigno = value;
			}
		}

        private string preSigno;

        public int Pre_idaux
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preIdaux;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preIdaux = value;
			}
		}

        private int preIdaux;

        /// <summary>
        /// Defaults to false, so an instance where this was never set reads the same as one
        /// explicitly set to false.
        /// </summary>
        public bool Pre_escol
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preEscol;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preEscol = value;
			}
		}

        private bool preEscol;

        public string PreComment
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preComment;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preComment = value;
			}
		}

        private string preComment;

        public string Pre_exp
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preExp;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preExp = value;
			}
		}

        private string preExp;

        /// <summary>
        /// Decimal keeps the scale it is given, so 2.50m is stored and returned as 2.50, not 2.5.
        /// The same holds for every decimal property below.
        /// </summary>
        public decimal PreVolume
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preVolume;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preVolume = value;
			}
		}

        private decimal preVolume;

        public decimal PrePrice
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return prePrice;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				prePrice = value;
			}
		}

        private decimal prePrice;

        /// <summary>
        /// PreMinimum and PreMaximum are set independently. Nothing keeps the minimum at or below
        /// the maximum, so a minimum of 10 with a maximum of 5 is accepted.
        /// </summary>
        public decimal PreMinimum
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preMinimum;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preMinimum = value;
			}
		}

        private decimal preMinimum;

        public decimal PreMaximum
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preMaximum;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preMaximum = value;
			}
		}

        private decimal preMaximum;

        public decimal PreUnitValue
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preUnitValue;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preUnitValue = value;
			}
		}

        private decimal preUnitValue;

        /// <summary>
        /// PreAmount is a stored value of its own. Setting PreVolume to 3 and PrePrice to 4.00
        /// leaves it at whatever it held before, 0 if never set, not 12.00, unless a caller assigns
        /// it.
        /// </summary>
        public decimal PreAmount
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preAmount;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preAmount = value;
			}
		}

        private decimal preAmount;

        public string PreWbs
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preWbs;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preWbs = value;
			}
		}

        private string preWbs;

        /// <summary>
        /// The three characteristic strings are independent fields. Assigning one leaves the other
        /// two null if they were never set.
        /// </summary>
        public string PreCharacteristic1
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preCharacteristic1;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preCharacteristic1 = value;
			}
		}

        private string preCharacteristic1;

        public string PreCharacteristic2
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preCharacteristic2;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preCharacteristic2 = value;
			}
		}

        private string preCharacteristic2;

        public string PreCharacteristic3
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preCharacteristic3;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preCharacteristic3 = value;
			}
		}

        private string preCharacteristic3;

        /// <summary>
        /// Idprop is an ordinary int like the ids above, with no relation enforced to PreId or
        /// ObjectId.
        /// </summary>
        public int Idprop
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return idprop;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				idprop = value;
			}
		}

        private int idprop;

        /// <summary>
        /// Defaults to false until assigned, like Pre_escol.
        /// </summary>
        public bool PrePackage
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return prePackage;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				prePackage = value;
			}
		}

        private bool prePackage;

        public decimal Pre_aqupro
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return preAqupro;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				preAqupro = value;
			}
		}

        private decimal preAqupro;

        public string Memocad
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return memocad;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				memocad = value;
			}
		}

        private string memocad;

        public int Reprog
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return reprog;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				reprog = value;
			}
		}

        private int reprog;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
			Bootstrap.StartupGuard.DoNothing();
        }
		/// <summary>
		/// Each new record runs the shared static Initialize before any property is assigned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Tabla1()
		{
			Initialize();
		}
	}
}
