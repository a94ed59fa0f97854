using System.Reflection;

namespace Opus.BusinessDomain
{
    public class ClonadorDeObjetos
    {
        /// <summary>
        /// Copies public instance properties of value type or string, matched by name, that have a
        /// setter on target. Oid is never copied, so target keeps its identity. A property with the
        /// same name but a different type makes SetValue throw.
        /// </summary>
        public static void Copy(object source, object target)
        {
            //Obtener las propiedades de TARGET
            PropertyInfo[] targetPropertyInfo = target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

            //Recorrer las propiedades para poder buscar por Nombre en SOURCE
            foreach (PropertyInfo info in targetPropertyInfo)
            {

                // Looks up the most-derived declaration first, so a property redeclared in
                // source's type is found before the base type is searched.
                var sourceProperty = source.GetType().GetProperty(info.Name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);

                if (sourceProperty == null)
                    sourceProperty = source.GetType().BaseType.GetProperty(info.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy);

                if (sourceProperty != null && sourceProperty.Name != "Oid")
                {
                    //Copiar solo propiedades de tipo valor o cadena
                    if (info.PropertyType.IsValueType || info.PropertyType == typeof(string))
                    {
                        //Verificar que la propiedad tenga SET 
                        if (info.CanWrite)
                        {
                            //Obtiene el valor de la propiedad en el Source
                            object _value = sourceProperty.GetValue(source, null);
                            //Establece el valor en Target
                            info.SetValue(target, _value, null);
                        }
                    }
                }
            }

        }
    }
}
