/*
 * Carries seven values as a plain record: four ints, a string, a DateTime and one more int. Each
 * is read and written through a property that passes straight to its private field. No property
 * checks, converts or links to another, so any int, including zero or a negative, and any string,
 * including null, is stored as given. Creating an instance runs the static Initialize, which only
 * calls Bootstrap.StartupGuard.DoNothing.
 */
using System;
using System.Runtime.CompilerServices;

namespace Opus.Exportador2010.Cms.Domain
{
	public partial class Tabla0
	{
        public int Id
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return id;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				id = value;
			}
		}

        private int id;

        public int Sigue
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return sigue;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				sigue = value;
			}
		}

        private int sigue;

        public int Tipovin
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return tipovin;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				tipovin = value;
			}
		}

        private int tipovin;

        public string Aplazar
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return aplazar;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				aplazar = value;
			}
		}

        /// <summary>
        /// Starts null, not empty, until the property is assigned.
        /// </summary>
        private string aplazar;

        public int Difedis
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return difedis;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				difedis = value;
			}
		}

        private int difedis;

        /// <summary>
        /// Until set, this holds default(DateTime), which is DateTime.MinValue. Nothing here fills
        /// or reads Hora from its time part.
        /// </summary>
        public DateTime Fecha
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fecha;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				fecha = value;
			}
		}

        private DateTime fecha;

        public int Hora
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return hora;
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				hora = value;
			}
		}

        private int hora;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
			Bootstrap.StartupGuard.DoNothing();
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Tabla0()
		{
			Initialize();
		}
	}
}
