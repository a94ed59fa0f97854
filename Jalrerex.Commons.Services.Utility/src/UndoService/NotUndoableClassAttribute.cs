namespace Jalrerex.Commons.Services.Utility.UndoService
{
    using System;

    /// <summary>
    /// Marca una clase cuyos cambios no registra el servicio de deshacer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class NotUndoableClassAttribute : Attribute
    {
    }
}
