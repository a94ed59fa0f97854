/*
 * Builds a SQL query text that selects the IDs of Movimiento rows whose assigned, resource, work
 * order, task, contract, task component or resource component column matches any of the given
 * integers.
 */
using System.Collections.Generic;
using System.Linq;

using JalreRex.Domain;
using JalreRex.Data;
using System.Text;

namespace Opus.Control.Domain.Implementation
{
    public class QueryUtils
    {
        public static string BuildModifiedQuery(IEnumerable<int> modificados)
        {
            // The same comma-joined list fills all seven IN clauses, and the clauses are joined
            // with OR.
            var idsAsgnList = string.Join(",", modificados);
            var sb = new StringBuilder();
            sb.Append("SELECT ID from Movimiento WHERE");
            sb.Append($" AsignadoID IN ({idsAsgnList}) OR");
            sb.Append($" RecursoID IN ({idsAsgnList}) OR");
            sb.Append($" OrdenDeTrabajoID IN ({idsAsgnList}) OR");
            sb.Append($" TareaID IN ({idsAsgnList}) OR");
            sb.Append($" ContratoID IN ({idsAsgnList}) OR");
            sb.Append($" ComponenteTareaID IN ({idsAsgnList}) OR");
            sb.Append($" ComponenteRecursoID IN ({idsAsgnList})");
            return sb.ToString();
        }
    }
}
