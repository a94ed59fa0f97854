using JalreRex.Commons.Services.Expressions;
using USP.Express.Pro;

namespace JalreRex.Commons.Services.Expressions.Variables
{
    /// <summary>
    /// Opus Variable
    /// </summary>
    public class OpusVariable : Variable, IOpusVariable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        new public object Value{ get { return null; } set { } }

        /// <summary>
        /// Gets or sets the formula.
        /// </summary>
        /// <value>The formula.</value>
        new public string Formula { get { return null; } set { } }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>The category.</value>
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is constant.
        /// </summary>
        /// <value><c>true</c> if this instance is constant; otherwise, <c>false</c>.</value>
        new public bool IsConstant { get { return true; } set { } }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is available.
        /// </summary>
        /// <value><c>true</c> if this instance is available; otherwise, <c>false</c>.</value>
        new public bool IsAvailable{ get{ return true; } set{ } }
        #endregion

    }
}
