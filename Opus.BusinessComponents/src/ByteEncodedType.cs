using JalreRex.Commons.Utils;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Opus.BusinessDomain.ProgramaDeObra;

namespace Opus.BusinessComponents
{
    using System;


    /// <summary>
    /// Tipo personalizado para guardar datos enumerables como byte[] en la BD
    /// </summary>
    /// <typeparam name="T">el tipo de la enumerable que se guardara como byte[]</typeparam>
    public class ByteEncodedType<T> : NHibernate.UserTypes.IUserType
    {
        /// <summary>
        /// Returns the cached value unchanged, so the second-level cache holds the same instance
        /// the entity uses.
        /// </summary>
        public object Assemble(object cached, object owner)
        {
            return cached;
        }

        /// <summary>
        /// A T value is copied by serializing and deserializing it, so NHibernate's dirty check
        /// compares the entity's value with a separate snapshot. Other values are returned as is.
        /// </summary>
        public object DeepCopy(object value)
        {
            if (value is T)
                return ToDictionary(ToByte((T)value));
            return value;
        }

        public object Disassemble(object value)
        {
            return value;
        }

        /// <summary>
        /// Throws on null; NHibernate is expected to pass only non-null values here.
        /// </summary>
        public int GetHashCode(object x)
        {
            return x.GetHashCode();
        }

        /// <summary>
        /// Reported as mutable because the stored collections can change in place after loading.
        /// </summary>
        public bool IsMutable
        {
            get { return true; }
        }

        /// <summary>
        /// Two nulls count as equal; a null against a value does not. Two T values are equal when
        /// they serialize to the same bytes, so the copy DeepCopy keeps matches an unchanged value.
        /// Anything else relies on the runtime type's Equals.
        /// </summary>
        public bool Equals(object x, object y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            if (x is T && y is T)
                return System.Linq.Enumerable.SequenceEqual(ToByte((T)x), ToByte((T)y));

            return x.Equals(y);
        }

        /// <summary>
        /// Only the first mapped column is read. A DBNull, or any value that is not a byte array,
        /// comes back as null instead of being deserialized.
        /// </summary>
        public object NullSafeGet(System.Data.Common.DbDataReader rs, string[] names, NHibernate.Engine.ISessionImplementor session, object owner)
        {
            var idx = rs.GetOrdinal(names[0]);
            var value = rs.GetValue(idx);
            var result = value as byte[];

            if (result != null)
                return ToDictionary(result);

            return null;
        }

        /// <summary>
        /// Null is written as DBNull, and other values are serialized to bytes before binding.
        /// </summary>
        public void NullSafeSet(System.Data.Common.DbCommand cmd, object value, int index, NHibernate.Engine.ISessionImplementor session)
        {
            if (value == null)
            {
                var p = (System.Data.Common.DbParameter)cmd.Parameters[index];
                p.Value = DBNull.Value;
            }
            else
            {
                Type type = value.GetType();

                // A persistent set of working hours is recognised by its type name text and bound
                // as is, without serialization. Renaming that type or its namespace makes this
                // check stop matching.
                if (type.ToString() == "NHibernate.Collection.Generic.PersistentGenericSet`1[Opus.BusinessDomain.ProgramaDeObra.HorarioDeTrabajo]")
                {
                    ((System.Data.Common.DbParameter)cmd.Parameters[index]).Value = value;
                }
                else
                {
                    // The cast throws InvalidCastException when the value is not a T.
                    byte[] serialized = ToByte((T)value);
                    ((System.Data.Common.DbParameter)cmd.Parameters[index]).Value = serialized;
                }
            }
        }

        /// <summary>
        /// Merges keep the detached original instance rather than copying it into the target.
        /// </summary>
        public object Replace(object original, object target, object owner)
        {
            return original;
        }

        public Type ReturnedType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// Maps to a single binary column, matching the one name read in NullSafeGet.
        /// </summary>
        public NHibernate.SqlTypes.SqlType[] SqlTypes
        {
            get { return new[] { NHibernate.NHibernateUtil.Binary.SqlType }; }
        }


        /// <summary>
        /// Despite its name, this turns stored bytes back into a T of any kind, not only a
        /// dictionary.
        /// </summary>
        public static T ToDictionary(byte[] result)
        {
            return Seriazer.SerializeToClass<T>(result);
        }

        public static byte[] ToByte(T x)
        {
            return Seriazer.SerializeToBytes(x);
        }
    }
}
