/*
 * Read-only description of one LocalDB version: its name, whether it exists, and its version
 * number.
 */
using System;

namespace JalreRex.Infraestructura.Sql
{
    public interface ILocalDbVersion
    {
        string Name { get; }

        bool Exists { get; }

        Version Version { get; }
    }
}
