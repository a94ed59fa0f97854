/*
 * NHibernate user type that maps a class-typed property to a single CLOB string column holding its
 * Json.NET serialization. Reading deserializes the column and writing serializes the value.
 * Snapshots, caching and dirty checks all pass through the JSON form: DeepCopy round-trips through
 * JSON, the second-level cache holds the JSON string, and Equals and GetHashCode compare
 * serialized text.
 */
namespace JalreRex.Dao
{
    using System;
    using System.Data.Common;
    using Newtonsoft.Json;
    using NHibernate;
    using NHibernate.Engine;
    using NHibernate.SqlTypes;
    using NHibernate.UserTypes;

    /// <summary>
    /// Tipo de NHibernate que guarda un valor de tipo T como texto JSON en una sola columna.
    /// </summary>
    [Serializable]
    public class JsonSerializedType<T> : IUserType where T : class
    {
        /// <summary>
        /// Mutable, so NHibernate keeps a DeepCopy snapshot and compares it with Equals to detect
        /// in-place changes.
        /// </summary>
        public bool IsMutable => true;

        public Type ReturnedType => typeof(T);

        public SqlType[] SqlTypes => new SqlType[] { new StringClobSqlType() };

        public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
        {
            // A NULL column reads as a null property.
            var json = (string)NHibernateUtil.StringClob.NullSafeGet(rs, names[0], session);
            return json == null ? null : JsonConvert.DeserializeObject<T>(json);
        }

        public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            NHibernateUtil.StringClob.NullSafeSet(cmd, value == null ? null : JsonConvert.SerializeObject(value), index, session);
        }

        public object DeepCopy(object value)
        {
            return value == null ? null : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value));
        }

        public object Replace(object original, object target, object owner)
        {
            // The target is ignored and a fresh copy of the original is returned.
            return DeepCopy(original);
        }

        public object Assemble(object cached, object owner)
        {
            return cached == null ? null : JsonConvert.DeserializeObject<T>((string)cached);
        }

        public object Disassemble(object value)
        {
            return value == null ? null : JsonConvert.SerializeObject(value);
        }

        public new bool Equals(object x, object y)
        {
            // Two different instances are equal when they serialize to the same text. The text
            // depends on member order and serializer settings.
            return ReferenceEquals(x, y) || (x != null && y != null && JsonConvert.SerializeObject(x) == JsonConvert.SerializeObject(y));
        }

        public int GetHashCode(object x)
        {
            // Hashing the same JSON text keeps the hash consistent with Equals.
            return x == null ? 0 : JsonConvert.SerializeObject(x).GetHashCode();
        }
    }
}
