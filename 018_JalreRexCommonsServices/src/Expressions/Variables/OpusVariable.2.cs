using USP.Express.Pro;

namespace JalreRex.Commons.Services.Expressions.Variables
{
    /// <summary>The class defines an Identity Variable.</summary>
    public class OpusVariable : USP.Express.Pro.Variable, IOpusVariable
    {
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

        /// <value>Formula string.</value>
        public string Formula { get; set; }

        /// <value>Category string.</value>
        public string Category { get; set; }

        /// <value>Constant flag.</value>
        public bool IsConstant { get; set; } = true;

        /// <value>Available flag.</value>
        public bool IsAvailable { get; set; } = true;

        #endregion
    }
}
