/*
 * Serializable list of ids with reference fields, carried as a transfer object. Ids stays null
 * until a SetIds overload runs, and each overload replaces it with a new list.
 */
using System;
using System.Collections.Generic;

namespace JalreRex.Gui.DataTransfer
{
	/// <summary>
	/// Transfer Info for Project Proposal Transfer
	/// </summary>
	[Serializable]
	public class TransferInfo
	{
		public int ProyectoPropuestaId { get; set; }

		public int IdReferencia { get; set; }

		public DataTransferOperation Operation { get; set; }

		private List<int> ids=null;
		public List<int> Ids { get {return ids;} private set {ids=value;} }

		public void SetIds<T>(T[] identificadores)
		{
			this.ids=new List<int>();
			foreach (var identificador in identificadores)
			{
				// Boxing and then unboxing means T must be int; any other element type throws
				// InvalidCastException.
				this.ids.Add((int)(object)identificador);
			}
		}

		public void SetIds(System.Data.DataRowView[] rows)
		{
			this.ids=new List<int>();
			foreach (var identificador in rows)
			{
				this.ids.Add((int)identificador["id"]);
			}
		}

		public void SetIds(List<int> identificadores)
		{
			this.ids=new List<int>(identificadores);
		}
	}
}
