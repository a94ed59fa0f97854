/*
 * Builds the default chain of eleven surcharge rows for a budget. Each percentage row applies its
 * own percentage variable to the preceding subtotal, and each subtotal adds that row to the
 * previous one. Subtotal rows are printed but kept out of the total. The Total row sums the six
 * percentage rows.
 */
using System.Collections.Generic;

namespace Opus.BusinessDomain.Presupuesto.Sobrecostos
{
    public class SobrecostosDefault
    {
        public IList<Sobrecosto> ObtenerSobrecostosDefault(HojaDePresupuesto presupuesto)
        {

            // Posicion runs from 0 to 10 in list order, which keeps list index and Posicion
            // aligned as InsertarSobrecosto expects when it inserts at the same index. Worked
            // chain: CostoDirecto 1000 with PIO 10 and PIC 5 gives IO 100 and IC 50, so SUB1 is
            // 1150. PFN 2 then gives FN 23 and SUB2 1173.
            return new List<Sobrecosto>()
                       {
                           new Sobrecosto(presupuesto, null, "IO", "Indirectos de oficina", 0, TipoSobrecosto.Formula_y_porcentaje){
                                // Expressions refer to rows by short names such as IO or SUB1.
                                // Each expression here uses only CostoDirecto, a percentage
                                // variable, or names of rows earlier in the list.
                                Expresion = "CostoDirecto*PIO/100"
                           },
                           new Sobrecosto(presupuesto, null, "IC", "Indirectos de campo", 1, TipoSobrecosto.Formula_y_porcentaje){
                                Expresion = "CostoDirecto*PIC/100"
                           },
                           new Sobrecosto(presupuesto, null, "SUB1", "Subtotal", 2, TipoSobrecosto.Solo_formula){
                                Expresion = "CostoDirecto+IO+IC", SeImprime=true, SumaEnTotal = false, EgresoDeFinanciamiento = false, IngresoDeFinanciamiento = false
                           },
                           new Sobrecosto(presupuesto, null, "FN", "Financiamiento", 3, TipoSobrecosto.Formula_y_porcentaje){
                                Expresion = "SUB1*PFN/100"
                           },
                           new Sobrecosto(presupuesto, null, "SUB2", "Subtotal", 4, TipoSobrecosto.Solo_formula){
                                Expresion = "SUB1+FN", SeImprime=true, SumaEnTotal = false, EgresoDeFinanciamiento = false, IngresoDeFinanciamiento = false
                           },
                           new Sobrecosto(presupuesto, null, "UT", "Utilidad", 5, TipoSobrecosto.Formula_y_porcentaje){
                                Expresion = "SUB2*PUT/100"
                           },
                           new Sobrecosto(presupuesto, null, "SUB3", "Subtotal", 6, TipoSobrecosto.Solo_formula){
                                Expresion = "SUB2+UT", SeImprime=true, SumaEnTotal = false, EgresoDeFinanciamiento = false, IngresoDeFinanciamiento = false
                           },
                           new Sobrecosto(presupuesto, null, "CA", "Cargos adicionales", 7, TipoSobrecosto.Formula_y_porcentaje){
                                Expresion = "SUB3*PCA/100"
                           },
                           new Sobrecosto(presupuesto, null, "SUB4", "Subtotal", 8, TipoSobrecosto.Solo_formula){
                                Expresion = "SUB3+CA", SeImprime=true, SumaEnTotal = false, EgresoDeFinanciamiento = false, IngresoDeFinanciamiento = false
                           },
                           new Sobrecosto(presupuesto, null, "OT", "Otro porcentaje", 9, TipoSobrecosto.Formula_y_porcentaje){
                                Expresion = "SUB4*POT/100"
                           },
                           new Sobrecosto(presupuesto, null, "TOTAL", "Total sobrecostos", 10, TipoSobrecosto.Total){
                                Expresion = "IO+IC+FN+UT+CA+OT", SumaEnTotal = false, SeImprime = false
                           }
                       };
        }
    }
}
