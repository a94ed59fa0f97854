/*
 * Flat, mutable data holder with no behaviour: every member is a public auto-property, and the
 * constructor sets nothing, so each string starts as null, each number at zero and each flag
 * false. Callers fill the values after construction, for example through an object initializer.
 */
namespace Opus.Exportador2010.Cms.Domain
{
	public class TablaF
	{
		public int Pref { get; set; }
		public string Nombre { get; set; } 
		public int Prefcomp { get; set; } 
		public string Componente { get; set; } 
		/// <summary>
		/// Decimal stores base-ten values exactly, so adding or multiplying these fields avoids
		/// binary rounding error.
		/// </summary>
		public decimal Clavenum { get; set; } 
		public decimal Noele { get; set; } 
		public decimal Rendto { get; set; } 
		public decimal Cantidad { get; set; } 
		public string Expresion { get; set; } 
		public decimal Costo { get; set; } 
		public decimal Totalmn { get; set; } 
		public decimal Totalme { get; set; } 
		public string Camporend { get; set; } 
		public string Tipoch { get; set; } 
		public decimal Importe { get; set; } 
		public decimal Importemn { get; set; } 
		public decimal Importeme { get; set; } 
		public string Expresionm { get; set; } 
		public string Expresiono { get; set; } 
		public string Tiporend { get; set; } 
		public string Camporendm { get; set; } 
		public string Camporendo { get; set; } 
		public bool Darendim { get; set; } 
		public string Memocad { get; set; } 
		public bool Marcaaju { get; set; }

		/// <summary>
		/// Adds nothing beyond what the implicit default constructor would do.
		/// </summary>
		public TablaF()
		{
		}
	}
}
