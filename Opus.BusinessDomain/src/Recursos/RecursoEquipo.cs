/*
 * Holds the cost and descriptive data of an equipment resource. Depreciation, maintenance and
 * operation costs are each kept as separate national and foreign currency amounts, alongside
 * owner, origin and free-text identification fields. Every setter follows one pattern: compare
 * with the stored value, return early when they are equal, otherwise store the value and raise a
 * notification named after the property. No value here is derived from another, so national and
 * foreign amounts are never converted or summed in this class, and callers must set each one.
 */
#pragma warning disable 1591

using System;
using Jalrerex.Commons.Data.Atributos;

namespace Opus.BusinessDomain.Recursos
{
	public class RecursoEquipo : Recurso
	{
		/// <summary>
		/// Each field backs the property of the same name, and after construction only that
		/// property's setter writes it.
		/// </summary>
		private EstatusEquipo estatus;
		private decimal depreciacionMonedaNacional;
		private decimal depreciacionMonedaExtranjera;
		private decimal mantenimientoMonedaNacional;
		private decimal mantenimientoMonedaExtranjera;
		private decimal operacionMonedaNacional;
		private decimal operacionMonedaExtranjera;
		private PropierarioDeRecurso propietario;
		private OrigenDeRecurso origen;
		/// <summary>
		/// Year, capacity, useful life and the other identification fields are plain strings, so no
		/// format, range or numeric check is applied to them.
		/// </summary>
		private string marca;
		private string modelo;
		private string placas;
		private string noDeSerie;
		private string pais;
		private string anio;
		private string ubicacionActual;
		private string usoActual;
		private string capacidad;
		private string vidaUtil;
		private string descripcionPropietario;

		/// <summary>
		/// Status is assigned through its property, so a notification is raised here only if
		/// Ninguno differs from the field's default value.
		/// </summary>
		internal RecursoEquipo()
			: base(TipoDeRecurso.Equipo)
		{
			Composicion = ComposicionDeRecurso.Simple;
			Estatus = EstatusEquipo.Ninguno;
		}


		/// <summary>
		/// Only status carries Reportable(false) in this class, but it still notifies listeners
		/// like the other properties.
		/// </summary>
		[Reportable(false)]
		public virtual EstatusEquipo Estatus
		{
			get { return estatus; }
			set
			{
				if (estatus == value)
				{
					return;
				}

				estatus = value;

				OnPropertyChanged("Estatus");
			}
		}

		public virtual decimal DepreciacionMonedaNacional
		{
			get { return depreciacionMonedaNacional; }
			set
			{
				// decimal.Equals compares numeric value and ignores scale, so setting 1.00 over
				// 1.0 counts as equal: the new scale is not stored and no notification is raised.
				if (decimal.Equals(depreciacionMonedaNacional, value))
				{
					return;
				}

				// The field is written before the notification, so handlers that read the property
				// see the new value.
				depreciacionMonedaNacional = value;

				OnPropertyChanged("DepreciacionMonedaNacional");
			}
		}

		public virtual decimal DepreciacionMonedaExtranjera
		{
			get { return depreciacionMonedaExtranjera; }
			set
			{
				if (decimal.Equals(depreciacionMonedaExtranjera, value))
				{
					return;
				}

				depreciacionMonedaExtranjera = value;

				OnPropertyChanged("DepreciacionMonedaExtranjera");
			}
		}

		public virtual decimal MantenimientoMonedaNacional
		{
			get { return mantenimientoMonedaNacional; }
			set
			{
				if (decimal.Equals(mantenimientoMonedaNacional, value))
				{
					return;
				}

				mantenimientoMonedaNacional = value;

				OnPropertyChanged("MantenimientoMonedaNacional");
			}
		}

		public virtual decimal MantenimientoMonedaExtranjera
		{
			get { return mantenimientoMonedaExtranjera; }
			set
			{
				if (decimal.Equals(mantenimientoMonedaExtranjera, value))
				{
					return;
				}

				mantenimientoMonedaExtranjera = value;

				OnPropertyChanged("MantenimientoMonedaExtranjera");
			}
		}

		public virtual decimal OperacionMonedaNacional
		{
			get { return operacionMonedaNacional; }
			set
			{
				if (decimal.Equals(operacionMonedaNacional, value))
				{
					return;
				}

				operacionMonedaNacional = value;

				OnPropertyChanged("OperacionMonedaNacional");
			}
		}

		public virtual decimal OperacionMonedaExtranjera
		{
			get { return operacionMonedaExtranjera; }
			set
			{
				if (decimal.Equals(operacionMonedaExtranjera, value))
				{
					return;
				}

				operacionMonedaExtranjera = value;

				OnPropertyChanged("OperacionMonedaExtranjera");
			}
		}

		public virtual PropierarioDeRecurso Propietario
		{
			get { return propietario; }
			set
			{
				if (propietario == value)
				{
					return;
				}

				propietario = value;

				OnPropertyChanged("Propietario");
			}
		}

		public virtual OrigenDeRecurso Origen
		{
			get { return origen; }
			set
			{
				if (origen == value)
				{
					return;
				}

				origen = value;

				OnPropertyChanged("Origen");
			}
		}

		public virtual String Marca
		{
			get { return marca; }
			set
			{
				// The static string.Equals is an ordinal comparison that accepts null. Setting
				// null over null is ignored, but a case-only change such as "abc" to "ABC" is
				// stored and notified.
				if (string.Equals(marca, value))
				{
					return;
				}

				marca = value;

				OnPropertyChanged("Marca");
			}
		}

		public virtual String Modelo
		{
			get { return modelo; }
			set
			{
				if (string.Equals(modelo, value))
				{
					return;
				}

				modelo = value;

				OnPropertyChanged("Modelo");
			}
		}

		public virtual String Placas
		{
			get { return placas; }
			set
			{
				if (string.Equals(placas, value))
				{
					return;
				}

				placas = value;

				OnPropertyChanged("Placas");
			}
		}

		public virtual String NoDeSerie
		{
			get { return noDeSerie; }
			set
			{
				if (string.Equals(noDeSerie, value))
				{
					return;
				}

				noDeSerie = value;

				OnPropertyChanged("NoDeSerie");
			}
		}

		public virtual String Pais
		{
			get { return pais; }
			set
			{
				if (string.Equals(pais, value))
				{
					return;
				}

				pais = value;

				OnPropertyChanged("Pais");
			}
		}

		public virtual String Anio
		{
			get { return anio; }
			set
			{
				if (string.Equals(anio, value))
				{
					return;
				}

				anio = value;

				OnPropertyChanged("Anio");
			}
		}

		public virtual String UbicacionActual
		{
			get { return ubicacionActual; }
			set
			{
				if (string.Equals(ubicacionActual, value))
				{
					return;
				}

				ubicacionActual = value;

				OnPropertyChanged("UbicacionActual");
			}
		}

		public virtual String UsoActual
		{
			get { return usoActual; }
			set
			{
				if (string.Equals(usoActual, value))
				{
					return;
				}

				usoActual = value;

				OnPropertyChanged("UsoActual");
			}
		}

		public virtual String Capacidad
		{
			get { return capacidad; }
			set
			{
				if (string.Equals(capacidad, value))
				{
					return;
				}

				capacidad = value;

				OnPropertyChanged("Capacidad");
			}
		}

		public virtual String VidaUtil
		{
			get { return vidaUtil; }
			set
			{
				if (string.Equals(vidaUtil, value))
				{
					return;
				}

				vidaUtil = value;

				OnPropertyChanged("VidaUtil");
			}
		}

		/// <summary>
		/// This free-text owner description is stored apart from Propietario and is never
		/// synchronised with it.
		/// </summary>
		public virtual String DescripcionPropietario
		{
			get { return descripcionPropietario; }
			set
			{
				if (string.Equals(descripcionPropietario, value))
				{
					return;
				}

				descripcionPropietario = value;

				OnPropertyChanged("DescripcionPropietario");
			}
		}
	}
}
