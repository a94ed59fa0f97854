/*
 * Plain row with an int id, text columns and four decimal amounts. The empty constructor sets
 * nothing, so strings start null and numbers at zero until a reader fills them.
 */
namespace Opus.Exportador2010.Cms.Domain
{
    /// <summary>
    /// Row of the grouper table &lt;NAME&gt;A.
    /// </summary>
    public class TablaA
    {
        public TablaA()
        {
        }
        public int Iduni { get; set; }
        public string Familia { get; set; }
        public decimal Costodir { get; set; }
        public decimal Precio { get; set; }
        public string Unidad { get; set; }
        public string Nombre { get; set; }
        public string Desc { get; set; }
        public string Pre_wbs { get; set; }
        public decimal Preciomn { get; set; }
        public decimal Preciome { get; set; }
        public string Desccorta { get; set; }
    }
}
