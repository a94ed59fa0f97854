/*
 * NHibernate criterion that turns a Property (name, value, optional type) and a Comparison into a
 * standard Restrictions criterion. It delegates SQL text, parameter values, projections and
 * ToString to that criterion. The criterion is rebuilt on every call, so changes to Comparison or
 * to the property value made after construction still take effect.
 */
using System;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Engine;
using NHibernate.SqlCommand;

namespace JalreRex.Data
{
    /// <summary>
    /// Condición sobre una propiedad de la entidad, que se agrega a una consulta de criterios.
    /// </summary>
    public class Filter : AbstractCriterion
    {
        public Filter(Property property)
        {
            Property = property;
        }

        public Property Property { get; }

        public Comparison Comparison { get; set; }

        /// <summary>
        /// Nombre completo de la entidad consultada.
        /// </summary>
        public string EntityType { get; set; }

        private ICriterion Criterio()
        {
            // The value is converted only when both a type and a value are present. For example,
            // "5" with Int32 becomes 5, so the query parameter gets that type. A value that cannot
            // be converted throws.
            object valor = Property.PropertyType == null || Property.Value == null
                ? Property.Value
                : Convert.ChangeType(Property.Value, Property.PropertyType);
            switch (Comparison)
            {
                case Comparison.Greater:
                    return Restrictions.Gt(Property.Name, valor);
                case Comparison.GreaterOrEqual:
                    return Restrictions.Ge(Property.Name, valor);
                case Comparison.Less:
                    return Restrictions.Lt(Property.Name, valor);
                case Comparison.LessOrEqual:
                    return Restrictions.Le(Property.Name, valor);
                // Any other Comparison, including the unset default, means equality. A null value
                // becomes IS NULL, because an SQL "=" never matches NULL.
                default:
                    return valor == null ? Restrictions.IsNull(Property.Name) : Restrictions.Eq(Property.Name, valor);
            }
        }

        public override SqlString ToSqlString(ICriteria criteria, ICriteriaQuery criteriaQuery)
        {
            // ToSqlString and GetTypedValues each build the criterion from the same state, so the
            // SQL placeholders and the parameter values agree.
            return Criterio().ToSqlString(criteria, criteriaQuery);
        }

        public override TypedValue[] GetTypedValues(ICriteria criteria, ICriteriaQuery criteriaQuery)
        {
            return Criterio().GetTypedValues(criteria, criteriaQuery);
        }

        public override IProjection[] GetProjections()
        {
            return Criterio().GetProjections();
        }

        public override string ToString()
        {
            return Criterio().ToString();
        }
    }
}
