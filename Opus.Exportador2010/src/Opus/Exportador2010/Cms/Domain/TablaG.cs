/*
 * Mutable holder of four auto-properties, set after construction, with type defaults until then.
 */
using System;

namespace Opus.Exportador2010.Cms.Domain
{
	public class TablaG
	{
		public int Rec_num { get; set; }
		public string Rec_des { get; set; }
		public DateTime Rec_fes { get; set; }
		public decimal Rec_fae { get; set; }

		public TablaG()
		{
		}
	}
}
