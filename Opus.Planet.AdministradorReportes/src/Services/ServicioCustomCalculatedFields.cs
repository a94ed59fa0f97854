using DevExpress.XtraReports.UI;
using JalreRex.Commons.Data;
using JalreRex.Commons.Services;
using JalreRex.Windows.ProjectContext;
using System;
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Services
{
    /// <summary>
    /// Auxiliar para generar las columnas calculadas para el origen de datos
    /// en los reportes de visual reporting
    /// </summary>
    public class ServicioCustomCalculatedFields
    {
        private ReporteModulo1Base reporte;

        /// <summary>
        /// Crea una instancia del servicio
        /// </summary>
        /// <param name="report">Reporte que tiene el origen de datos donde realizar el cambio</param>
        public ServicioCustomCalculatedFields(ReporteModulo1Base report)
        {
            this.reporte = report;
        }

        /// <summary>
        /// Agrega al reporte una nueva columna calculada
        /// </summary>
        /// <param name="equivalencias">Lista de nombres y formulas que se necesitan</param>
        /// <param name="dataMember">Nombre del origen de datos donde debe operar la formula</param>
        public void GenerarCalculatedFields(IDictionary<string, string> equivalencias, string dataMember)
        {
            List<CalculatedField> columnCalulatedFields = new List<CalculatedField>();

            foreach (var item in equivalencias)
            {
                CalculatedField calculatedField = new CalculatedField();

                calculatedField.Name = item.Key;
                calculatedField.Expression = item.Value;

                // Double quotes in the formulas are turned into single quotes, because the
                // DevExpress criteria language delimits string literals with single quotes.
                if (calculatedField.Expression.Contains("\""))
                    calculatedField.Expression = calculatedField.Expression.Replace("\"", "'");

                calculatedField.DataMember = dataMember;
                columnCalulatedFields.Add(calculatedField);
            }

            // The fields are appended, not replaced, so calling this twice with the same names
            // adds duplicate calculated fields.
            reporte.CalculatedFields.AddRange(columnCalulatedFields.ToArray());
        }

        /// <summary>
        /// Agrega al reporte las columnas calculadas de un ViewDescriptor
        /// </summary>
        /// <param name="viewdescriptorName">ViewDescriptor del cual copiar las columnas y formulas calculadas</param>
        /// <param name="dataMember">Nombre del origen de datos donde debe operar la formula</param>
        public void GeneraCalculatedFieldsFromAdus(string viewdescriptorName, string dataMember)
        {
            // Any null along this lookup chain throws a NullReferenceException. A null or empty
            // property array adds nothing.
            CustomPropertyInfo[] colCalculadas = reporte.ProjectContext.Find<ProjectAduService>().GetViewCustomTypeInfo(viewdescriptorName).GetCustomProperties();

            if (colCalculadas != null && colCalculadas.Length > 0)
            {
                var calculatedFields = new List<CalculatedField>();

                foreach (var item in colCalculadas)
                {
                    // Persistent properties already exist in the data source, so only
                    // non-persistent ones need a field that evaluates their formula.
                    if (!item.IsPersistent)
                    {
                        CalculatedField calculatedFieldNombre = new CalculatedField()
                        {
                            Name = item.PropertyName,
                            Expression = item.Formula.Replace("\"", "'"),
                            FieldType = GetFieldTypeFromType(item.PropertyType),
                            DataMember = dataMember
                        };

                        calculatedFields.Add(calculatedFieldNombre);
                    }

                    // Every property, persistent or not, whose caption differs from its name also
                    // gets an alias named by its caption.
                    // The alias points at the property name, so report formulas can use either
                    // name.
                    CalculatedField calculatedFieldCaption = new CalculatedField()
                    {
                        Name = item.Caption,
                        FieldType = GetFieldTypeFromType(item.PropertyType),
                        Expression = item.PropertyName,
                        DataMember = dataMember
                    };

                    if (item.Caption != item.PropertyName)
                        calculatedFields.Add(calculatedFieldCaption);
                }

                reporte.CalculatedFields.AddRange(calculatedFields.ToArray());
            }
        }

        /// <summary>
        /// Int64 is mapped to Int32, so values beyond the Int32 range may not fit. Any type not
        /// listed falls back to String.
        /// </summary>
        private FieldType GetFieldTypeFromType(Type type)
        {
            switch (type.FullName)
            {
                case "System.String":
                    return FieldType.String;
                case "System.DateTime":
                    return FieldType.DateTime;
                case "System.Boolean":
                    return FieldType.Boolean;
                case "System.Int32":
                case "System.Int64":
                    return FieldType.Int32;
                case "System.Double":
                    return FieldType.Double;
                case "System.Decimal":
                    return FieldType.Decimal;
                default:
                    return FieldType.String;
            }
        }
    }
}
