/*
 * Holds connection settings, company and currency identifiers and behaviour switches for an
 * external accounting integration. The constructor starts every instance from empty strings, zero
 * ids, cost-structure analytic accounts, per-company partner unicity and contract sending off.
 * Only two constant values are accepted for the analytic-account setting. Clone copies each
 * property into a new instance, and IsEmpty reports whether the connection and id fields are still
 * unset.
 */
using System;

namespace Opus.Control.Domain.Proyecto
{
    public class ConfiguracionOdoo
    {
        public const string ValorNoValidoParaUsoDeCuentaAnliticaMsj = "Valor no valido para UseAnalyticAccount. Los valores permitidos son:\n\t-{0}\n\t-{1}";
        public const string CuentaAnaliticaPorProyecto = "proyecto";
        public const string CuentaAnaliticaPorEdc = "estructura_de_costos";

        private string useAnalyticAccountFor;

        public ConfiguracionOdoo()
        {
            Url = string.Empty;
            Database = string.Empty;
            User = string.Empty;
            Password = string.Empty;
            CompanyId = 0;
            Company = string.Empty;
            CurrencyId = 0;
            Currency = string.Empty;
            // Assigned through the validating property, so this default must be one of the two
            // allowed constants.
            UseAnalyticAccountFor = CuentaAnaliticaPorEdc;
            PartnerUnicity = PartnerUnicity.ByCompany;
            SendContracts = false;
        }

        public string Url { get; set; }
        public string Database { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public int CompanyId { get; set; }
        public string Company { get; set; }
        public int CurrencyId { get; set; }
        public string Currency { get; set; }

        public PartnerUnicity PartnerUnicity { get; set; }

        public string UseAnalyticAccountFor
        {
            get
            {
                return useAnalyticAccountFor;
            }
            set
            {
                // The comparison is exact and case-sensitive, and a null value fails at Equals
                // before reaching the ArgumentException branch.
                if (value.Equals(CuentaAnaliticaPorEdc) || value.Equals(CuentaAnaliticaPorProyecto))
                {
                    useAnalyticAccountFor = value;
                }
                else
                {
                    // The message lists the allowed values in this order, giving
                    // "...\n\t-estructura_de_costos\n\t-proyecto".
                    throw new ArgumentException(string.Format(ValorNoValidoParaUsoDeCuentaAnliticaMsj, CuentaAnaliticaPorEdc, CuentaAnaliticaPorProyecto));
                }
            }
        }

        public bool SendContracts { set; get; }

        public ConfiguracionOdoo Clone()
        {
            // The object initializer runs after the default constructor, so the copied
            // UseAnalyticAccountFor passes through validation again.
            return new ConfiguracionOdoo
            {
                Url = Url,
                Database = Database,
                User = User,
                Password = Password,
                CompanyId = CompanyId,
                Company = Company,
                CurrencyId = CurrencyId,
                Currency = Currency,
                UseAnalyticAccountFor = UseAnalyticAccountFor,
                PartnerUnicity = PartnerUnicity,
                SendContracts = SendContracts
            };
        }

        public bool IsEmpty()
        {
            // Company, Currency, UseAnalyticAccountFor and PartnerUnicity are ignored, so a fresh
            // instance returns true, while CompanyId 3 alone makes it false.
            return string.IsNullOrEmpty(Url) && string.IsNullOrEmpty(Database) && string.IsNullOrEmpty(User) && string.IsNullOrEmpty(Password) && CompanyId < 1 && CurrencyId < 1 && ! SendContracts;
        }
    }
}
