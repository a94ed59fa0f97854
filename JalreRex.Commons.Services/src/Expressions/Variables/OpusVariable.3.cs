/*
 * Expression-engine variable that stores a value, formula text, category and two flags as plain
 * settable properties with no checks.
 */
using USP.Express.Pro;

namespace JalreRex.Commons.Services.Expressions.Variables
{
    /// <remarks>
    /// Crea una variable.
    /// </remarks>
    public class OpusVariable : Variable, IOpusVariable
    {
        /// <summary>
        /// Being an object, it keeps any value, null included, as assigned.
        /// </summary>
        public object Value { get; set; }

        public string Formula { get; set; }

        public string Category { get; set; }

        public bool IsConstant { get; set; }

        public bool IsAvailable { get; set; }
    }
}
