/*
 * Copies, by reflection, every public instance property of the source's runtime type that can be
 * read and written and takes no index, giving the target the same values. The flags decide whether
 * anything is copied and whether primitive-typed properties are skipped. The target must have
 * those properties.
 */
using System;
using System.Linq;

namespace Jalrerex.Commons.Services.Utility
{
    /// <summary>
    /// What ObjectUtils.Copy copies.
    /// </summary>
    [Flags]
    public enum BindingFlags
    {
        None = 0,
        CopyProperties = 1,
        IgnorePrimitiveTypes = 2
    }

    /// <summary>
    /// Copies the public read/write properties of one object onto another of the same type.
    /// </summary>
    public static class ObjectUtils
    {
        public static void Copy(object origen, object destino, BindingFlags opciones)
        {
            // Without CopyProperties nothing happens, even when IgnorePrimitiveTypes is set.
            if ((opciones & BindingFlags.CopyProperties) == 0)
                return;

            var propiedades = origen.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0);

            foreach (var propiedad in propiedades)
            {
                // IsPrimitive is false for string, decimal and DateTime, so those are still copied
                // when primitives are ignored.
                if ((opciones & BindingFlags.IgnorePrimitiveTypes) != 0 && propiedad.PropertyType.IsPrimitive)
                    continue;
                // The value is assigned as it is, so a reference-typed property ends up pointing
                // at the same object in both.
                propiedad.SetValue(destino, propiedad.GetValue(origen, null), null);
            }
        }
    }
}
