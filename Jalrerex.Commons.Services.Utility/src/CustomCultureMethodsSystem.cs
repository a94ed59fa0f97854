namespace Jalrerex.Commons.Services.Utility
{
    /// <summary>
    /// The application-wide execution plan format string (for example "N2"), set by the last formatter configured.
    /// </summary>
    public class CustomCultureMethodsSystem
    {
        public static readonly CustomCultureMethodsSystem Instance = new CustomCultureMethodsSystem();

        private CustomCultureMethodsSystem()
        {
        }

        public string NewExecutionPlanFormat { get; set; }
    }
}
