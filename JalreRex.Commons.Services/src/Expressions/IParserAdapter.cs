using System.Collections.Generic;
using System.Collections.Specialized;
using USP.Express.Pro;

namespace JalreRex.Commons.Services.Expressions
{
    /// <summary>
    /// Interface for Parser Adapter
    /// </summary>
    public interface IParserAdapter
    {
        #region methods
        /// <summary>
        /// Validates a formula
        /// </summary>
        /// <param name="formula">Formula text</param>
        /// <param name="type">System Type of the formula</param>
        /// <returns>true if formula is valid, false otherwise</returns>
        bool ValidateFormula(string formula, System.Type type, ref string message);
        /// <summary>
        /// Check for circular references on formula
        /// </summary>
        /// <param name="formula">formula</param>
        /// <param name="variable">variable</param>
        /// <param name="message">error message</param>
        /// <returns>true if circular reference found, false otherwise</returns>
        bool CheckForCircularReferences(string formula, string variable, ref string message);
        /// <summary>
        /// gets list of formula constants
        /// </summary>
        /// <returns>list of constants</returns>
        List<Argument> GetConstants();
        /// <summary>
        /// Gets Formula functions
        /// </summary>
        /// <returns>List of functions</returns>
        List<FunctionDescriptor> GetFunctions();
        /// <summary>
        /// gets formula operators
        /// </summary>
        /// <returns>operators list</returns>
        StringCollection GetOperators();
        /// <summary>
        /// gets variables
        /// </summary>
        /// <returns>list of variables</returns>
        List<Argument> GetVariables();
        /// <summary>
        /// Returns a separate group of variables, apart from GetVariables; the name suffix is kept
        /// as it stands.
        /// </summary>
        List<Argument> GetVariablesMN();
        /// <summary>
        /// Returns another separate group of variables, apart from GetVariables; the name suffix is
        /// kept as it stands.
        /// </summary>
        List<Argument> GetVariablesME();
        /// <summary>
        /// Returns the variables of the generator group, kept apart from the general list in
        /// GetVariables.
        /// </summary>
        List<Argument> GetVariablesGeneradores();
        #endregion
    }
}
