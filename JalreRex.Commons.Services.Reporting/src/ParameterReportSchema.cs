/*
 * Data contracts for the parameter schema file that ParameterReportSchemaService reads with
 * DataContractSerializer. ConfigurationReport describes one parameter: id, display name, category,
 * editor kind, a default kept as a string, and a list of values. ParameterReportSchema groups a
 * named list of these parameters. The keyed collection indexes schemas by that name so a category
 * can be looked up directly.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JalreRex.Commons.Services.Reporting {

    [DataContract]
    public class ConfigurationReport {
        private string name;
        private Type controlType;
        private string category;
        private string valorOmision;
        private List<string> values;
        private string id;

        [DataMember]
        public string Name {
            get => name;
            set => name = value;
        }

        [DataMember]
        public Type ControlType {
            get => controlType;
            set => controlType = value;
        }

        [DataMember]
        public string Category {
            get => category;
            set => category = value;
        }

        [DataMember]
        public string ValorOmision {
            get => valorOmision;
            set => valorOmision = value;
        }

        [DataMember]
        public List<string> Values {
            get => values;
            set => values = value;
        }

        [DataMember]
        public string Id {
            get => id;
            set => id = value;
        }

        /// <summary>
        /// Code outside this assembly cannot construct it directly.
        /// </summary>
        internal ConfigurationReport() {
        }

        /// <summary>
        /// Because this nested enum is named Type, ControlType and any other use of Type inside
        /// this class refer to it rather than System.Type.
        /// </summary>
        public enum Type {
            TextBox,
            ComboBox,
            CheckBox,
            RadioButton,
            DateEdit,
            TreeListLookUpEdit,
            LookUpEdit
        }
    }

    [KnownType(typeof(ConfigurationReport))]
    [DataContract]
    public class ParameterReportSchema : IParameterReportSchema {
        #region Fields

        private string name;
        private List<ConfigurationReport> parameters;

        #endregion Fields

        #region Properties

        #region IParameterReportSchema Members

        [DataMember]
        public string Name {
            get { return this.name; }
            set { this.name = value; }
        }

        [DataMember]
        public List<ConfigurationReport> Parameters {
            get { return this.parameters; }
            set { this.parameters = value; }
        }
        #endregion IParameterReportSchema Members

        #endregion Properties
    }

    [CollectionDataContract]
    internal class ParameterReportSchemaCollection
        : KeyedCollection<string, ParameterReportSchema> {
        #region Protected Methods

        /// <summary>
        /// Two schemas with the same Name make the collection throw when it is filled. The service
        /// falls back to the schema whose Name is the empty string when a category is missing.
        /// </summary>
        protected override string GetKeyForItem(ParameterReportSchema item) {
            return item.Name;
        }

        #endregion Protected Methods
    }
}
