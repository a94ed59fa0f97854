/*
 * Adds no members of its own: all its behavior comes from RepositorioTree, specialised to
 * CuentaEDO items.
 */
using NHibernate;
using NHibernate.SqlCommand;
using NHibernate.Criterion;
using JalreRex.Data;
using JalreRex.Domain;
using Opus.Control.Domain.EstructuraDeOrganizacion;

namespace Opus.Control.Domain.Implementation
{
    public class RepositorioEstructuraDeOrganizacion : RepositorioTree<CuentaEDO>
    {
    }
}
