/*
 * Plain holder for one row: five LEY and CAMPO string pairs, a bool flag and seven decimal
 * parameters, with no logic. The empty constructor sets nothing, so strings are null, CFARG is
 * false and each decimal is 0m until assigned; a false CFARG cannot be told apart from an unset
 * one.
 */
namespace Opus.Exportador2010.Cms.Domain
{
    /// <summary>
    /// Row of the table &lt;NAME&gt;Z: the labour laws and charges, and the machinery cost parameters.
    /// </summary>
    public class TablaZ
    {
        public TablaZ()
        {
        }
        public string LEY1 { get; set; }
        public string CAMPO1 { get; set; }
        public string LEY2 { get; set; }
        public string CAMPO2 { get; set; }
        public string LEY3 { get; set; }
        public string CAMPO3 { get; set; }
        public string LEY4 { get; set; }
        public string CAMPO4 { get; set; }
        public string LEY5 { get; set; }
        public string CAMPO5 { get; set; }
        public decimal SEGURO { get; set; }
        public bool CFARG { get; set; }
        public decimal FHPKW { get; set; }
        public decimal HORASDIA { get; set; }
        public decimal INAC_PIEZ { get; set; }
        public decimal ESPE_PIEZ { get; set; }
        public decimal INAC_CAPI { get; set; }
        public decimal ESPE_CAPI { get; set; }
    }
}
