/*
 * Represents a material resource, always of simple composition, with supplier, brand, country,
 * material type, origin and a formula flag. Every setter returns early when the value is
 * unchanged. Otherwise it stores the new value and raises OnPropertyChanged with the property's
 * name, so an assignment of the same value sends no notification.
 */
using System;

namespace Opus.BusinessDomain.Recursos {
	public class RecursoMaterial : Recurso {
		public RecursoMaterial()
			: base(TipoDeRecurso.Material) {
			// Runs after the base constructor, so the composition set in the base is replaced by
			// Simple.
			Composicion = ComposicionDeRecurso.Simple;
		}

		#region Atributos

		private string _proveedor;
		public virtual string Proveedor {
			get {
				return _proveedor;
			}
			set {
				// An ordinal comparison, so "ACME" versus "acme" counts as a change; two nulls
				// compare equal and raise nothing.
				if(String.Equals(_proveedor, value, StringComparison.Ordinal)) { return; }
				_proveedor = value;
				// The name is a literal, so renaming the property also requires changing this
				// string.
				OnPropertyChanged("Proveedor");
			}
		}

		private string _marca;
		public virtual string Marca {
			get {
				return _marca;
			}
			set {
				if(String.Equals(_marca, value, StringComparison.Ordinal)) { return; }
				_marca = value;
				OnPropertyChanged("Marca");
			}
		}

		private string _pais;
		public virtual string Pais {
			get {
				return _pais;
			}
			set {
				if(String.Equals(_pais, value, StringComparison.Ordinal)) { return; }
				_pais = value;
				OnPropertyChanged("Pais");
			}
		}

		private TipoDeMaterial _tipoMaterial;
		public virtual TipoDeMaterial TipoMaterial {
			get {
				return _tipoMaterial;
			}
			set {
				if(_tipoMaterial == value) { return; }
				_tipoMaterial = value;
				OnPropertyChanged("TipoMaterial");
			}
		}

		private OrigenDeRecurso _origen;
		public virtual OrigenDeRecurso Origen {
			get {
				return _origen;
			}
			set {
				if(_origen == value) { return; }
				_origen = value;
				OnPropertyChanged("Origen");
			}
		}

		private bool _cantidadGeneradaPorFormula;
		public virtual bool CantidadGeneradaPorFormula {
			get {
				return _cantidadGeneradaPorFormula;
			}
			set {
				if(_cantidadGeneradaPorFormula == value) { return; }
				_cantidadGeneradaPorFormula = value;
				OnPropertyChanged("CantidadGeneradaPorFormula");
			}
		}

		#endregion Atributos
	}
}
