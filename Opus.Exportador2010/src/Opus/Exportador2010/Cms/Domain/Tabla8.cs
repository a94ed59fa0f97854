/*
 * Holds one row as a flat set of settable properties: an int row type, a key and a description,
 * about fifty named decimal amounts with the Fsr prefix, and 182 numbered decimal columns. No
 * getter or setter computes, checks or links one property to another, so any agreement between
 * columns is up to the code that fills the row. Building a row always runs the static Initialize,
 * which only forwards to Bootstrap.StartupGuard.DoNothing and touches no instance state, so every
 * property starts at its type default.
 */
namespace Opus.Exportador2010.Cms.Domain
{
    public partial class Tabla8
    {

        #region PROPIEDADES

        /// <summary>
        /// Row type. As an int, it is 0 when nothing is assigned.
        /// </summary>
        public int FsrTip { get; set; }
        /// <summary>
        /// The key and the description are strings with no initializer, so they stay null, not
        /// empty, until set. Code that reads them must handle null.
        /// </summary>
        public string FsrClv { get; set; }
        public string FsrDes { get; set; }
        /// <summary>
        /// Every decimal column here starts at 0m. A row that was never filled cannot be told apart
        /// from one whose amounts are really zero.
        /// </summary>
        public decimal Fsr_saba { get; set; }
        /// <summary>
        /// Fsr_saba, Fsr_sami and the other named amounts below have no checks on sign or size: any
        /// decimal, negative ones included, is kept exactly as given.
        /// </summary>
        public decimal Fsr_sami { get; set; }
        /// <summary>
        /// Fsr_ppvac and Fsr_ppdom have near-twins in FsrDppva and FsrDppdo below; they are
        /// separate properties, so writing one never changes the other.
        /// </summary>
        public decimal Fsr_ppvac { get; set; }
        public decimal Fsr_ppdom { get; set; }
        public decimal Fsr_dpcal { get; set; }
        public decimal Fsr_dpagu { get; set; }
        /// <summary>
        /// Naming switches between an underscore after Fsr and a capital letter after it, even
        /// inside one group. Code that maps columns by name must use each spelling exactly as
        /// written, since FsrDppva and Fsr_dppva would be two different members.
        /// </summary>
        public decimal FsrDppva { get; set; }
        public decimal FsrDppdo { get; set; }
        public decimal Fsr_dphex { get; set; }
        public decimal Fsr_dpot1 { get; set; }
        public decimal FsrFsi { get; set; }
        public decimal Fsr_sabc { get; set; }
        public decimal FsrImgm { get; set; }
        public decimal Fsr_impe { get; set; }
        public decimal Fsr_imex { get; set; }
        public decimal Fsr_imrtr { get; set; }
        public decimal Fsr_imenf { get; set; }
        public decimal Fsr_iminv { get; set; }
        public decimal Fsr_imce { get; set; }
        public decimal FsrImgua { get; set; }
        /// <summary>
        /// Fsr_imims through Fsr_imot2 share their suffixes with Fsr_deims through Fsr_deot2 below:
        /// ims, gua, nom, sar, inf and ot2. FsrImgua is the one member of this run written without
        /// the underscore, while its partner is Fsr_degua.
        /// </summary>
        public decimal Fsr_imims { get; set; }
        public decimal Fsr_imnom { get; set; }
        public decimal Fsr_imsar { get; set; }
        public decimal Fsr_iminf { get; set; }
        public decimal Fsr_imot2 { get; set; }
        /// <summary>
        /// Each Fsr_de column pairs by suffix with an im column above. Nothing in the class keeps a
        /// pair in step, so code that fills one must fill its partner itself.
        /// </summary>
        public decimal Fsr_deims { get; set; }
        public decimal Fsr_degua { get; set; }
        public decimal Fsr_denom { get; set; }
        public decimal Fsr_desar { get; set; }
        public decimal Fsr_deinf { get; set; }
        public decimal Fsr_deot2 { get; set; }
        public decimal FsrNom { get; set; }
        public decimal FsrSep { get; set; }
        public decimal FsrFes { get; set; }
        /// <summary>
        /// Fsr_dndco to Fsr_dnot3 share the dn prefix. Fsr_dvac, in the middle of them, lacks the n
        /// and is a separate property from Fsr_dnvac.
        /// </summary>
        public decimal Fsr_dndco { get; set; }
        public decimal Fsr_dnsin { get; set; }
        public decimal Fsr_dnvac { get; set; }
        public decimal Fsr_dvac { get; set; }
        public decimal Fsr_dnper { get; set; }
        public decimal Fsr_dncli { get; set; }
        public decimal Fsr_dnarr { get; set; }
        public decimal Fsr_dngua { get; set; }
        public decimal Fsr_dnot3 { get; set; }
        /// <summary>
        /// FsrDnla through FsrDca use the capitalised style and all end in a. They follow the dn
        /// run but are independent stored values, not sums of it.
        /// </summary>
        public decimal FsrDnla { get; set; }
        public decimal FsrDla { get; set; }
        public decimal FsrDpa { get; set; }
        public decimal FsrDea { get; set; }
        public decimal FsrDca { get; set; }
        /// <summary>
        /// FsrFsr and Fsr_calc are plain stored values like every other column. No getter in the
        /// class derives one column from others, so any total must be written by whoever fills the
        /// row.
        /// </summary>
        public decimal FsrFsr { get; set; }
        public decimal Fsr_calc { get; set; }
        public decimal FsrFsbc { get; set; }
        public decimal Fsr_sacal { get; set; }

        /// <summary>
        /// The generic export columns run from Item001 to Item182 with no gaps. They are laid out
        /// in seven blocks of 26: 001–026, 027–052, 053–078, 079–104, 105–130, 131–156 and 157–182.
        /// The zero-padded three-digit suffix keeps them in numeric order when sorted by name.
        /// Anything that builds these names from an index must pad to three digits, for example 7
        /// becomes "Item007".
        /// </summary>
        public decimal Item001 { get; set; }
        public decimal Item002 { get; set; }
        public decimal Item003 { get; set; }
        public decimal Item004 { get; set; }
        public decimal Item005 { get; set; }
        public decimal Item006 { get; set; }
        public decimal Item007 { get; set; }
        public decimal Item008 { get; set; }
        public decimal Item009 { get; set; }
        public decimal Item010 { get; set; }
        public decimal Item011 { get; set; }
        public decimal Item012 { get; set; }
        public decimal Item013 { get; set; }
        public decimal Item014 { get; set; }
        public decimal Item015 { get; set; }
        public decimal Item016 { get; set; }
        public decimal Item017 { get; set; }
        public decimal Item018 { get; set; }
        public decimal Item019 { get; set; }
        public decimal Item020 { get; set; }
        public decimal Item021 { get; set; }
        public decimal Item022 { get; set; }
        public decimal Item023 { get; set; }
        public decimal Item024 { get; set; }
        public decimal Item025 { get; set; }
        public decimal Item026 { get; set; }

        /// <summary>
        /// Second block of 26, Item027 to Item052. If a column is added or removed, the count and
        /// the block boundaries shift, so check any code that relies on 182 columns.
        /// </summary>
        public decimal Item027 { get; set; }
        public decimal Item028 { get; set; }
        public decimal Item029 { get; set; }
        public decimal Item030 { get; set; }
        public decimal Item031 { get; set; }
        public decimal Item032 { get; set; }
        public decimal Item033 { get; set; }
        public decimal Item034 { get; set; }
        public decimal Item035 { get; set; }
        public decimal Item036 { get; set; }
        public decimal Item037 { get; set; }
        public decimal Item038 { get; set; }
        public decimal Item039 { get; set; }
        public decimal Item040 { get; set; }
        public decimal Item041 { get; set; }
        public decimal Item042 { get; set; }
        public decimal Item043 { get; set; }
        public decimal Item044 { get; set; }
        public decimal Item045 { get; set; }
        public decimal Item046 { get; set; }
        public decimal Item047 { get; set; }
        public decimal Item048 { get; set; }
        public decimal Item049 { get; set; }
        public decimal Item050 { get; set; }
        public decimal Item051 { get; set; }
        public decimal Item052 { get; set; }

        /// <summary>
        /// Third block, Item053 to Item078. The block of index n is (n − 1) / 26 + 1 with integer
        /// division: 53 gives 52 / 26 + 1 = 3.
        /// </summary>
        public decimal Item053 { get; set; }
        public decimal Item054 { get; set; }
        public decimal Item055 { get; set; }
        public decimal Item056 { get; set; }
        public decimal Item057 { get; set; }
        public decimal Item058 { get; set; }
        public decimal Item059 { get; set; }
        public decimal Item060 { get; set; }
        public decimal Item061 { get; set; }
        public decimal Item062 { get; set; }
        public decimal Item063 { get; set; }
        public decimal Item064 { get; set; }
        public decimal Item065 { get; set; }
        public decimal Item066 { get; set; }
        public decimal Item067 { get; set; }
        public decimal Item068 { get; set; }
        public decimal Item069 { get; set; }
        public decimal Item070 { get; set; }
        public decimal Item071 { get; set; }
        public decimal Item072 { get; set; }
        public decimal Item073 { get; set; }
        public decimal Item074 { get; set; }
        public decimal Item075 { get; set; }
        public decimal Item076 { get; set; }
        public decimal Item077 { get; set; }
        public decimal Item078 { get; set; }

        /// <summary>
        /// Fourth block, Item079 to Item104. The position inside a block is (n − 1) % 26 + 1: 79
        /// gives 78 % 26 + 1 = 1, and 104 gives 103 % 26 + 1 = 26.
        /// </summary>
        public decimal Item079 { get; set; }
        public decimal Item080 { get; set; }
        public decimal Item081 { get; set; }
        public decimal Item082 { get; set; }
        public decimal Item083 { get; set; }
        public decimal Item084 { get; set; }
        public decimal Item085 { get; set; }
        public decimal Item086 { get; set; }
        public decimal Item087 { get; set; }
        public decimal Item088 { get; set; }
        public decimal Item089 { get; set; }
        public decimal Item090 { get; set; }
        public decimal Item091 { get; set; }
        public decimal Item092 { get; set; }
        public decimal Item093 { get; set; }
        public decimal Item094 { get; set; }
        public decimal Item095 { get; set; }
        public decimal Item096 { get; set; }
        public decimal Item097 { get; set; }
        public decimal Item098 { get; set; }
        public decimal Item099 { get; set; }
        public decimal Item100 { get; set; }
        /// <summary>
        /// Item100 is the first index with three digits of its own, so padding changes nothing from
        /// here on: 100 formatted with D3 stays "100", while 99 became "099".
        /// </summary>
        public decimal Item101 { get; set; }
        public decimal Item102 { get; set; }
        public decimal Item103 { get; set; }
        public decimal Item104 { get; set; }

        /// <summary>
        /// Fifth block, Item105 to Item130: 105 gives 104 / 26 + 1 = 5.
        /// </summary>
        public decimal Item105 { get; set; }
        public decimal Item106 { get; set; }
        public decimal Item107 { get; set; }
        public decimal Item108 { get; set; }
        public decimal Item109 { get; set; }
        public decimal Item110 { get; set; }
        public decimal Item111 { get; set; }
        public decimal Item112 { get; set; }
        public decimal Item113 { get; set; }
        public decimal Item114 { get; set; }
        public decimal Item115 { get; set; }
        public decimal Item116 { get; set; }
        public decimal Item117 { get; set; }
        public decimal Item118 { get; set; }
        public decimal Item119 { get; set; }
        public decimal Item120 { get; set; }
        public decimal Item121 { get; set; }
        public decimal Item122 { get; set; }
        public decimal Item123 { get; set; }
        public decimal Item124 { get; set; }
        public decimal Item125 { get; set; }
        public decimal Item126 { get; set; }
        public decimal Item127 { get; set; }
        public decimal Item128 { get; set; }
        public decimal Item129 { get; set; }
        public decimal Item130 { get; set; }

        /// <summary>
        /// Sixth block, Item131 to Item156: 156 gives 155 / 26 + 1 = 6 and 155 % 26 + 1 = 26, its
        /// last slot.
        /// </summary>
        public decimal Item131 { get; set; }
        public decimal Item132 { get; set; }
        public decimal Item133 { get; set; }
        public decimal Item134 { get; set; }
        public decimal Item135 { get; set; }
        public decimal Item136 { get; set; }
        public decimal Item137 { get; set; }
        public decimal Item138 { get; set; }
        public decimal Item139 { get; set; }
        public decimal Item140 { get; set; }
        public decimal Item141 { get; set; }
        public decimal Item142 { get; set; }
        public decimal Item143 { get; set; }
        public decimal Item144 { get; set; }
        public decimal Item145 { get; set; }
        public decimal Item146 { get; set; }
        public decimal Item147 { get; set; }
        public decimal Item148 { get; set; }
        public decimal Item149 { get; set; }
        public decimal Item150 { get; set; }
        public decimal Item151 { get; set; }
        public decimal Item152 { get; set; }
        public decimal Item153 { get; set; }
        public decimal Item154 { get; set; }
        public decimal Item155 { get; set; }
        public decimal Item156 { get; set; }

        /// <summary>
        /// Seventh and last block, Item157 to Item182. A name built from an index past 182, such as
        /// "Item183", matches no property in this class.
        /// </summary>
        public decimal Item157 { get; set; }
        public decimal Item158 { get; set; }
        public decimal Item159 { get; set; }
        public decimal Item160 { get; set; }
        public decimal Item161 { get; set; }
        public decimal Item162 { get; set; }
        public decimal Item163 { get; set; }
        public decimal Item164 { get; set; }
        public decimal Item165 { get; set; }
        public decimal Item166 { get; set; }
        public decimal Item167 { get; set; }
        public decimal Item168 { get; set; }
        public decimal Item169 { get; set; }
        public decimal Item170 { get; set; }
        public decimal Item171 { get; set; }
        public decimal Item172 { get; set; }
        public decimal Item173 { get; set; }
        public decimal Item174 { get; set; }
        public decimal Item175 { get; set; }
        public decimal Item176 { get; set; }
        public decimal Item177 { get; set; }
        public decimal Item178 { get; set; }
        public decimal Item179 { get; set; }
        public decimal Item180 { get; set; }
        public decimal Item181 { get; set; }
        /// <summary>
        /// Last generic column. The highest index is 182, which is 7 × 26.
        /// </summary>
        public decimal Item182 { get; set; }
        #endregion

        #region CONSTRUCTORES

        /// <summary>
        /// Every new row passes through Initialize exactly once. Values from an object initializer,
        /// as in new Tabla8 { FsrTip = 1 }, are assigned after this constructor returns, so
        /// Initialize can never overwrite them.
        /// </summary>
        public Tabla8()
        {
            // Initialize takes no row, so it cannot see this instance; after it returns, the
            // properties still hold their defaults of 0, 0m and null.
            Initialize();
        }

        /// <summary>
        /// This is static and internal, so other code in the assembly can call it without creating
        /// a row. The constructor also calls it, once for each new instance.
        /// </summary>
        internal static void Initialize()
        {
            // No value is read back from this call, so Initialize has no outcome of its own beyond
            // what the call does.
            Bootstrap.StartupGuard.DoNothing();
        }
        #endregion
    }
}
