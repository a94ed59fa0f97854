using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using Jalrerex.Container;
using JalreRex.Gui.UDFServices;

namespace JalreRex.Data.Services.UserDefinedFields.Implementation
{
    /// <summary>
    /// Los campos definidos por el usuario de la base de datos de un proyecto, leídos por el
    /// IUserDefinedFieldsRepository que el contenedor registra.
    /// </summary>
    public class UserDefinedFieldsService
    {
        private readonly JalreRex.Dao.DalServiceParameters dalServiceParameters;

        /// <param name="dalServiceParameters">Los de la base de datos del proyecto; los campos se leen
        /// con una conexión propia a ella</param>
        /// <param name="dataSessionProvider">El proveedor de sesiones del proyecto</param>
        public UserDefinedFieldsService(JalreRex.Dao.DalServiceParameters dalServiceParameters, JalreRex.Dao.IDataSessionProvider dataSessionProvider)
        {
            this.dalServiceParameters = dalServiceParameters;
        }

        /// <summary>
        /// Da a cada tipo que tiene campos definidos por el usuario un proveedor de descripción que
        /// los agrega a sus propiedades, para que los enlaces de datos y los reportes los vean.
        /// Devuelve los proveedores por tipo, para quitarlos con TypeDescriptor.RemoveProvider.
        /// </summary>
        public Dictionary<Type, UdfTypeDescriptionProvider> CreateAduTypeDescriptionProviders()
        {
            IList<IUserDefinedField> udfs;
            using (var connection = new SqlConnection(this.dalServiceParameters.ConnectionString))
            {
                connection.Open();
                udfs = IocContainer.Instance.GetContainer().Resolve<IUserDefinedFieldsRepository>().GetAdus(connection);
            }

            var providers = new Dictionary<Type, UdfTypeDescriptionProvider>();
            foreach (IGrouping<string, IUserDefinedField> typeUdfs in udfs.GroupBy(udf => udf.DataObjectType))
            {
                Type type = AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(typeUdfs.Key)).FirstOrDefault(t => t != null);
                if (type == null)
                    continue;
                var provider = new UdfTypeDescriptionProvider(type, typeUdfs.ToList());
                TypeDescriptor.AddProvider(provider, type);
                providers.Add(type, provider);
            }
            return providers;
        }
    }
}
