/*
 * Holds two settable strings, both null until assigned after construction.
 */
namespace Opus.Exportador2010.Cms.Domain
{
	public class TablaD
	{
		public string WbsCode { get; set; }
		public string Descrip { get; set; }
		public TablaD()
		{
		}
	}
}
