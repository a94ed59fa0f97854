/*
 * Maps a System.Drawing.Font to one string column of up to 254 characters for NHibernate, storing
 * the culture-invariant font description made by the local FontConverter wrapper. Reads turn the
 * stored text back into a Font and writes turn the Font into text, with database nulls passing
 * through as null. Copies are rebuilt by a round trip through that text, while the cache and merge
 * hooks return values unchanged.
 */
using NHibernate;
using NHibernate.Engine;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;
using System;
using System.Data.Common;
using System.Drawing;

namespace JalreRex.Presentation.OpusTypes
{
    public class FontMapperType : IUserType
    {
        public bool IsMutable => true;

        public Type ReturnedType => typeof(string);

        public SqlType[] SqlTypes
        {
            get
            {
                var types = new SqlType[1];
                types[0] = new NHibernate.SqlTypes.StringSqlType(254);
                return types;
            }
        }

        public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
        {
            object storedText = NHibernateUtil.String.NullSafeGet(rs, names[0], session);
            return (storedText == null) ? null : FontConverter.FromInvariantString((string)storedText);
        }

        public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            NHibernateUtil.String.NullSafeSet(cmd, (value == null) ? null : FontConverter.ToInvariantString(value as Font), index, session);
        }

        public object DeepCopy(object value)
        {
            if (value == null)
            {
                return (null);
            }
            // The round trip through invariant text yields a new Font with the same description
            // instead of sharing the caller's object.
            return FontConverter.FromInvariantString(FontConverter.ToInvariantString(value as Font));
        }

        public object Replace(object original, object target, object owner)
        {
            return original;
        }

        public object Assemble(object cached, object owner)
        {
            return cached;
        }

        public object Disassemble(object value)
        {
            return value;
        }

        public new bool Equals(object x, object y)
        {
            return (x == null && y == null) || (x != null && x.Equals(y));
        }

        public int GetHashCode(object x)
        {
            // Every null gets the same fixed hash, the string type's hash plus 473, and any other
            // value uses its own hash.
            return ((x == null) ? typeof(string).GetHashCode() + 473 : x.GetHashCode());
        }
    }
}
