/*
 * Serializable record of one cost-structure catalog row. It holds an id, description, GUIDs, key,
 * level, left and right indexes, row type and parent id, and all of it is exposed through
 * DataContract members.
 */
using System;
using System.Runtime.Serialization;
using Opus.Control.Domain.EstructuraDeCostos;

namespace Opus.Control.Aplicacion.Services.CatalogosGenerales
{
	[DataContract]
	public class EdcCatalogo
	{
		private int _id;
		private string _descripcion;
		private string _guid;
		private string fullKey;
		private string clave;
		private int nivel;
		private int indiceIzquierdo;
		private int indiceDerecho;
		private CatalogoTipoRenglon tipo;
		private int padreId;
		private string _edoGuid;

		/// <summary>
		/// Only the properties carry [DataMember], so a DataContractSerializer reads and writes
		/// these properties and never the private fields directly.
		/// </summary>
		[DataMember]
		public int Id
		{
			get => default;
			set
			{
			}
		}

		[DataMember]
		public string Descripcion
		{
			get => default;
			set
			{
			}
		}

		[DataMember]
		public string Guid
		{
			get => default;
			set
			{
			}
		}

		[DataMember]
		public string FullKey
		{
			get => default;
			set
			{
			}
		}

		[DataMember]
		public string Clave
		{
			get => default;
			set
			{
			}
		}

		[DataMember]
		public int Nivel
		{
			get => default;
			set
			{
			}
		}

		/// <summary>
		/// The data member names follow the properties, so the indexes travel as LeftIndex and
		/// RightIndex even though their fields are indiceIzquierdo and indiceDerecho.
		/// </summary>
		[DataMember]
		public int LeftIndex
		{
			get => default;
			set
			{
			}
		}

		[DataMember]
		public int RightIndex
		{
			get => default;
			set
			{
			}
		}

		[DataMember]
		public CatalogoTipoRenglon Tipo
		{
			get => default;
			set
			{
			}
		}

		[DataMember]
		public int PadreId
		{
			get => default;
			set
			{
			}
		}

		[DataMember]
		public string EdoGuid
		{
			get => default;
			set
			{
			}
		}
	}
}
