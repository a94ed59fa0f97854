/*
 * Tree row contract over IDomainObject: a parent link, typed child lookup, row mode, position,
 * level and CalculaNivel.
 */
using System.Collections.Generic;

namespace Opus.BusinessDomain.Services.TreeModel
{
    public interface ITreeRow : IDomainObject
    {
        ITreeRow Padre { get; set; }
        IList<T> Hijos<T>() where T : class, ITreeRow;
        TreeRowMode TipoRenglon { get; set; }
        int Posicion { get; set; }
        int Nivel { get; set; }
        void CalculaNivel();
    }


}
