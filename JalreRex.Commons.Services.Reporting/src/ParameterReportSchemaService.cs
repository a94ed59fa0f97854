using System;
using System.Runtime.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace JalreRex.Commons.Services.Reporting {
    public class ParameterReportSchemaService
        : IParameterReportSchemaService {
        #region Fields

        private readonly string fileName;
        private readonly string configFileName;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterReportSchemaService"/> class.        
        /// </summary>
        /// <param name="fileName">The file name that contains the parameters configuration definition</param>
        /// <param name="configFileName">The file name where will be stored the parameters configuration file</param>
        public ParameterReportSchemaService(string fileName, string configFileName) {
            this.fileName = fileName;
            this.configFileName = configFileName;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Gets the parameter configuration for a the specific category.
        /// </summary>
        /// <param name="reportCategory">The report category.</param>
        /// <returns></returns>
        public IParameterReportSchema GetCategory(string reportCategory) {
            //Obrim el fitxer amb la descripció dels paràmetres i el deserialitzem.
            ParameterReportSchemaCollection categories = null;
            using (XmlReader reader = XmlReader.Create(this.fileName)) {
                DataContractSerializer s = new DataContractSerializer(typeof(ParameterReportSchemaCollection));
                categories = (ParameterReportSchemaCollection)s.ReadObject(reader);
            }

            // An unknown or null category falls back to the category with an empty name. If the
            // file has none, the indexer throws.
            ParameterReportSchema categorySchema = (reportCategory != null && categories.Contains(reportCategory)) ? categories[reportCategory] : null;
            if (categorySchema == null)
                categorySchema = categories[""]; // Usar sense nom

            using (ReportParameterService dbSchema = new ReportParameterService(this.configFileName)) {
                //Obtenim la configuració per aquesta categoria (si en té).
                List<ReportParameterGridBD> parameters = dbSchema.GetReportParameters();
                List<ReportParameterGridBD> listParameterReportCategory = parameters.FindAll(i => i.ParameterReport.CodeReport == categorySchema.Name);

                // Every item in this query fails the Find it selects, so the list holds nulls, and
                // Remove(null) leaves Parameters unchanged.
                var parametersToDelete = (from storedParameter in listParameterReportCategory
                                          where !categorySchema.Parameters.Select(d => d.Id).Contains(storedParameter.ParameterReport.Code)
                                          select categorySchema.Parameters.Find(h => h.Id == storedParameter.ParameterReport.Code)).ToList();
                foreach (var item in parametersToDelete)
                    categorySchema.Parameters.Remove(item);

                // Stored entries whose parameter is in the schema; the defaults loop below fills in
                // the values they lack.
                var parametersToAdd = (from schemaParameter in categorySchema.Parameters
                                       where listParameterReportCategory.Select(d => d.ParameterReport.Code).Contains(schemaParameter.Id)
                                       select listParameterReportCategory.Find(h => h.ParameterReport.Code == schemaParameter.Id)).ToList();
                // Setejarm els defaults, si l'usuari no en té
                foreach (var item in parametersToAdd) {
                    var schemaParameter = categorySchema.Parameters.Find(i => i.Id == item.ParameterReport.Code);
                    item.OptionValueString = item.OptionValueString ?? schemaParameter.ValorOmision;
                    // A ValorOmision that is not numeric, boolean or a date gives null for
                    // that value.
                    int intDefault;
                    bool boolDefault;
                    DateTime dateDefault;
                    item.OptionValueInt = item.OptionValueInt ?? (int.TryParse(schemaParameter.ValorOmision, out intDefault) ? intDefault : (int?)null);
                    item.OptionValueBoolean = item.OptionValueBoolean ?? (bool.TryParse(schemaParameter.ValorOmision, out boolDefault) ? boolDefault : (bool?)null);
                    item.OptionValueDateEdit = item.OptionValueDateEdit ?? (DateTime.TryParse(schemaParameter.ValorOmision, out dateDefault) ? dateDefault : (DateTime?)null);
                }
            }
            return categorySchema;
        }

        #endregion Public Methods
    }
}
