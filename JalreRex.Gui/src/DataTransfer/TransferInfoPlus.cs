/*
 * Serializable map from a string key to a list of ids, plus a reference id. Identificadores stays
 * null until SetIds runs, which copies the dictionary while the inner lists stay shared with the
 * caller's.
 */
using System;
using System.Collections.Generic;

namespace JalreRex.Gui.DataTransfer
{
	/// <summary>
	/// Transfer Info for Project Proposal Transfer
	/// </summary>
	[Serializable]
	public class TransferInfoPlus
	{
		private Dictionary<string,List<int>> ids=null;
		public Dictionary<string,List<int>> Identificadores { get {return ids;} private set {ids=value;} }

		public int IdReferencia { get; set; }

		private Dictionary<string,object> xtras;
		public Dictionary<string,object> Xtras { get {return xtras;} private set {xtras=value;} }

		public void SetIds(Dictionary<string,List<int>> identificadores)
		{
			this.ids=new Dictionary<string,List<int>>(identificadores);
		}
	}
}
