namespace JalreRex.Commons.Services.Reporting.Custom.Servicios
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using JalreRex.Commons.Data.Programacion;

    /// <summary>
    /// Numeración WBS de los renglones hijos.
    /// </summary>
    public partial class ServicioReportesWBS<TEntity, TKey, TTipoRenglon>
    {
        /// <summary>
        /// Asigna a los hijos de un renglón el WBS del padre seguido, sin separador, de su posición rellenada al ancho de su nivel
        /// (los campos de sección toman del WBS tantos caracteres como suman los anchos de los niveles),
        /// y sigue con los hijos de cada hijo.
        /// </summary>
        private static void CreaWbsEnHijos(IList<TEntity> renglonesPresupuesto, TEntity padre, Func<TEntity, int> keySelector, TTipoRenglon tipoAgrupador, IDictionary<int, int> anchosNiveles)
        {
            // Rows are matched by key: a report may gather them from several data sessions.
            var hijos = renglonesPresupuesto.Where(r => r.RenglonPadre != null && r.RenglonPadre.Oid.Equals(padre.Oid)).OrderBy(keySelector).ToList();
            padre.NumHijos = hijos.Count;
            var cont = 0;
            foreach (var hijo in hijos)
            {
                cont++;
                hijo.WBS = padre.WBS + cont.ToString().PadLeft(anchosNiveles[hijo.Nivel].ToString().Length, '0');
                CreaWbsEnHijos(renglonesPresupuesto, hijo, keySelector, tipoAgrupador, anchosNiveles);
            }
        }
    }
}
