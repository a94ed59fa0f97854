namespace JalreRex.Commons.Services.Expressions
{
    /// <summary>
    /// Opus Function Category
    /// </summary>
    public enum FunctionCategory
    {
        /// <summary>
        /// All categories
        /// </summary>
        Todas,
        /// <summary>
        /// Mathematical nformation
        /// </summary>
        Aritmetica,
        /// <summary>
        /// Trigonometric information
        /// </summary>
        Trigonometricas,
        /// <summary>
        /// Date and Time Information
        /// </summary>
        FechaHora,
        /// <summary>
        /// Logical information
        /// </summary>
        Logicas,
        /// <summary>
        /// Text information
        /// </summary>
        Texto,
        /// <summary>
        /// Logical and text information together
        /// </summary>
        LogicaCadena,
    }
    /// <summary>
    /// Interface for a Function of Opus
    /// </summary>
    public interface IOpusFunction
    {
        #region IOpusFunction properties

        /// <summary>
        /// Function Description
        /// </summary>
        string Description { get; }
        /// <summary>
        /// Prototype of the function
        /// </summary>
        string Prototype { get; }
        /// <summary>
        /// Example of the function
        /// </summary>
        string Example { get; }
        /// <summary>
        /// Category of Functions
        /// </summary>
        FunctionCategory Category { get; }

        #endregion
    }
}
