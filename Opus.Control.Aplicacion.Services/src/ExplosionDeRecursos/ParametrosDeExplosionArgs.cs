/*
 * Carries the settings of one resource explosion as event arguments. The constructor sets the
 * session id, level and type, and level and type stay read-only afterwards. The admitted types,
 * the hourly-cost equipment flag, the adjustment type, the multi-contract flag and the material
 * type can be set freely. The selected contract indices live in a list created once with the
 * object.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using JalreRex.Domain;

namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos
{
    public class ParametrosDeExplosionArgs : System.EventArgs
    {
        #region Attributes

        string projectSessionID;
        TipoDeExplosion tipoExplosion;
        NivelDeExplosion nivelExplosion;
        List<TipoRecurso> tiposDeRecursoAdmitidos;
        bool explotarEquipoCostoHorario;
        TipoDeAjusteDeExplosion tipoAjusteDeExplosion;
        /// <summary>
        /// Created empty and never replaced, so callers fill it in place through the getter and it
        /// is never null.
        /// </summary>
        readonly List<int> indicesContratoSeleccionados = new List<int>();

        #endregion Attributes

        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParametrosDeExplosionArgs(string sessionID, NivelDeExplosion nivelExplosion, TipoDeExplosion tipoExplosion)
        {
            this.projectSessionID = sessionID;
            this.NivelExplosion = nivelExplosion;
            this.TipoExplosion = tipoExplosion;
        }

        #endregion Constructor

        #region Properties

        public string ProjectSessionID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.projectSessionID;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.projectSessionID = value;
            }
        }

        public TipoDeExplosion TipoExplosion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.tipoExplosion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this.tipoExplosion = value;
            }

        }

        public NivelDeExplosion NivelExplosion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.nivelExplosion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this.nivelExplosion = value;
            }

        }

        /// <summary>
        /// Null until assigned; the constructor creates no list.
        /// </summary>
        public List<TipoRecurso> TiposDeRecursoAdmitidos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.tiposDeRecursoAdmitidos;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.tiposDeRecursoAdmitidos = value;
            }

        }

        public bool ExplotarEquipoCostoHorario
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.explotarEquipoCostoHorario;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.explotarEquipoCostoHorario = value;
            }

        }

        /// <summary>
        /// Holds the enum's default value until assigned; TipoDeMaterial below behaves the same
        /// way.
        /// </summary>
        public TipoDeAjusteDeExplosion TipoAjusteDeExplosion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.tipoAjusteDeExplosion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.tipoAjusteDeExplosion = value;
            }

        }

        /// <summary>
        /// The explosion takes the contract index of each component into account.
        /// </summary>
        public bool ConMultiContratos { get; set; }

        public TipoMaterial TipoDeMaterial { get; set; }

        /// <summary>
        /// Contract indices chosen for the explosion; empty when none is chosen.
        /// </summary>
        public IList<int> GetIndicesContratoSeleccionados()
        {
            // Returns the stored list itself rather than a copy, so items added through it are
            // seen by every later reader.
            return this.indicesContratoSeleccionados;
        }

        #endregion Properties
    }
}
