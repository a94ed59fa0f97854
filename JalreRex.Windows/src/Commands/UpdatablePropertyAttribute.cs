/*
 * Internal marker attribute with no members; only its presence on a target carries meaning.
 */
using System;

namespace JalreRex.Windows.Commands
{
    class UpdatablePropertyAttribute : Attribute
    {
    }
}
