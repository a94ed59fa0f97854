/*
 * Adds no members of its own: all its behavior comes from RepositorioTree, specialised to
 * VistaTotalesCuentaEdc items.
 */
using NHibernate;
using NHibernate.SqlCommand;
using NHibernate.Criterion;
using JalreRex.Data;
using JalreRex.Domain;
using Opus.Control.Domain.EstructuraDeCostos;

namespace Opus.Control.Domain.Implementation
{
    public class RepositorioEstructuraDeCostos : RepositorioTree<VistaTotalesCuentaEdc>
    {
    }
}
