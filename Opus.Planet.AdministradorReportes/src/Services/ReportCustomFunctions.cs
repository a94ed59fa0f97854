/*
 * Registers three custom criteria functions, LetraMonNac, LetraMonExt and LetraMonObra, with the
 * DevExpress CriteriaOperator so report expressions can call them. Each class derives from
 * LetraMonedaFunction and supplies its currency, suffix and decimal count from its own static
 * properties. Those statics are shared process-wide, so they must be set before an expression that
 * uses the function is evaluated.
 */
using DevExpress.Data.Filtering;

namespace Opus.Planet.AdministradorReportes.Services
{
    public class ReportCustomFunctions
    {
        /// <summary>
        /// Runs once, the first time the class is used; with no other members, creating an instance
        /// is what triggers the registration.
        /// </summary>
        static ReportCustomFunctions()
        {
            // Looks up by the Name of a throwaway instance and registers only when no function
            // with that name exists, so any function already registered under that name is kept.
            if (CriteriaOperator.GetCustomFunction(new LetraMonNacFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new LetraMonNacFunction());

            if (CriteriaOperator.GetCustomFunction(new LetraMonExtFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new LetraMonExtFunction());

            if (CriteriaOperator.GetCustomFunction(new LetraMonObraFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new LetraMonObraFunction());        
        }
    }

    public class LetraMonNacFunction : LetraMonedaFunction
    {
        /// <summary>
        /// Static, so the registered instance and every other instance read the same values;
        /// setting them changes the output of all later evaluations.
        /// </summary>
        public static string MonedaStatic { get; set; }
        public static string SufijoStatic { get; set; }
        public static int DecimalesStatic { get; set; }

        public override string Moneda
        {
            get { return LetraMonNacFunction.MonedaStatic; }
        }

        public override string Sufijo
        {
            get { return LetraMonNacFunction.SufijoStatic; }
        }

        public override int Decimales
        {
            get { return LetraMonNacFunction.DecimalesStatic; }
        }

        /// <summary>
        /// This name is both the lookup key in the static constructor and the identifier report
        /// formulas call, so renaming it breaks existing expressions.
        /// </summary>
        public override string Name
        {
            get { return "LetraMonNac"; }
        }

        public override string Description
        {
            get { return "LetraMonNac(Importe:Número, DecimalesEnLetra:S/N, EnMayusculas:S/N: Convierte un importe a su representación en letra usando la configuración de la obra para la Moneda Nacional"; }
        }
    }


    public class LetraMonExtFunction : LetraMonedaFunction
    {
        /// <summary>
        /// Kept separate from LetraMonNacFunction's statics, so each currency keeps its own
        /// settings.
        /// </summary>
        public static string MonedaStatic { get; set; }
        public static string SufijoStatic { get; set; }
        public static int DecimalesStatic { get; set; }

        public override string Moneda
        {
            get { return LetraMonExtFunction.MonedaStatic; }
        }

        public override string Sufijo
        {
            get { return LetraMonExtFunction.SufijoStatic; }
        }

        public override int Decimales
        {
            get { return LetraMonExtFunction.DecimalesStatic; }
        }

        public override string Name
        {
            get { return "LetraMonExt"; }
        }

        public override string Description
        {
            get { return "LetraMonExt(Importe:Número, DecimalesEnLetra:S/N, EnMayusculas:S/N: Convierte un importe a su representación en letra usando la configuración de la obra para la Moneda Extranjera"; }
        }
    }

    public class LetraMonObraFunction : LetraMonedaFunction
    {
        /// <summary>
        /// Same pattern for the third function; these statics are independent of the other two
        /// classes.
        /// </summary>
        public static string MonedaStatic { get; set; }
        public static string SufijoStatic { get; set; }
        public static int DecimalesStatic { get; set; }

        public override string Moneda
        {
            get { return LetraMonObraFunction.MonedaStatic; }
        }

        public override string Sufijo
        {
            get { return LetraMonObraFunction.SufijoStatic; }
        }

        public override int Decimales
        {
            get { return LetraMonObraFunction.DecimalesStatic; }
        }

        public override string Name
        {
            get { return "LetraMonObra"; }
        }

        public override string Description
        {
            get { return "LetraMonObra(Importe:Número, DecimalesEnLetra:S/N, EnMayusculas:S/N: Convierte un importe a su representación en letra usando la configuración de la obra para la Moneda Combinada de la obra"; }
        }
    }
}
