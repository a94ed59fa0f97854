using System;

namespace Jalrerex.Commons.Services.Utility
{
    /// <summary>
    /// The application-wide number formatters: one for matrix amounts, one for the execution plan.
    /// </summary>
    public class MethodsSystem
    {
        public static readonly MethodsSystem Instance = new MethodsSystem();

        private IFormatProvider matrixFormatProvider;

        private IFormatProvider executionPlanFormatProvider;

        private MethodsSystem()
        {
        }

        public void SetFormats(IFormatProvider matrixFormatProvider, IFormatProvider executionPlanFormatProvider)
        {
            this.matrixFormatProvider = matrixFormatProvider;
            this.executionPlanFormatProvider = executionPlanFormatProvider;
        }
    }
}
