using System;

namespace Opus.BusinessComponents.Services.ProgramaDeObra.Services
{
    public static class FixedPointUtils
    {
        /// <summary>
        /// Compares by relative error: the difference divided by the sum of magnitudes. For
        /// example, 1.0 and 1.001 with epsilon 0.001 give about 0.0005, so they count as equal.
        /// </summary>
        public static bool NearlyEqual(double a, double b, double epsilon)
        {
            //doubles no son iguales, por lo que las comparaciones se hacen usando un valor 
            //epsilon, comparandolo contra la diferencia de los valores que se estan evaluando	        
	        double absA = Math.Abs(a);
	        double absB = Math.Abs(b);
	        double diff = Math.Abs(a - b);
	
	        if (a.Equals(b)) 
	        { 
		        // SHORTCUT
		        return true;
	        }
	        
	        else if (a == 0 || b == 0 || diff < Double.MinValue)
	        {
		        // a or b is zero or both are extremely close to it
		        // relative error is less meaningful here
		        return diff < (epsilon * Double.MinValue);
	        }
	        else
	        {
		        // use relative error
		        return diff / (absA + absB) < epsilon;
	        }
        }
    }
}
