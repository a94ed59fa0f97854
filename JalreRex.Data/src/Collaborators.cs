using System.Collections.Generic;
using NHibernate;

namespace JalreRex.Data
{
    /// <summary>
    /// Los colaboradores de un objeto <see cref="IBehavioral"/>: transacciones que se inician, confirman
    /// y revierten junto con él, en el orden en que se agregaron.
    /// </summary>
    public class Collaborators : List<ITransaction>
    {
        public void Append(ITransaction collaborator)
        {
            Add(collaborator);
        }
    }
}
