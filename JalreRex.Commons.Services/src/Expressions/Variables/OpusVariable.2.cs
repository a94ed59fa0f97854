using System;
using System.Collections;
using USP.Express.Pro;

namespace JalreRex.Commons.Services.Expressions.Variables
{
    /// <summary>The class defines an Identity Variable.</summary>
    public class OpusVariable : USP.Express.Pro.Variable, IOpusVariable
    {
        public OpusVariable()
        {
        }

        public OpusVariable(string name, Type type)
            : base(name, type)
        {
        }

        #region Properties

        /// <value>Value.</value>
        public new object Value
        {
            // This hides the base Value yet reads and writes the same base storage, so either view
            // sees one value.
            get
            {
                return base.Value;
            }
            set
            {
                base.Value = value;
            }
        }

        /// <value>Formula string, kept in the base variable where the parser follows it.</value>
        public new string Formula
        {
            get
            {
                return base.Formula;
            }
            set
            {
                base.Formula = value;
            }
        }

        /// <value>Category string.</value>
        public string Category { get; set; }

        /// <value>Constant flag.</value>
        public bool IsConstant { get; set; } = true;

        /// <value>Available flag.</value>
        public bool IsAvailable { get; set; } = true;

        /// <value>Whether its value is a list of values rather than one.</value>
        public bool IsListVariable
        {
            get { return ValueType != null && ValueType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(ValueType); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The name shown to users: its first alias (a column's caption), else its name. Variables
        /// carry no translated names, so it is the same in every language.
        /// </summary>
        public string GetDisplayName(string language)
        {
            return Aliases.Count > 0 ? Aliases[0] : Name;
        }

        #endregion
    }
}
