/*
 * Maps a System.Drawing.Color to one string column of up to 254 characters for NHibernate, storing
 * the color's ARGB value as decimal text. Reads parse that text back through Color.FromArgb and
 * writes format ToArgb, with a database null passing through as null both ways. Copies are rebuilt
 * from the ARGB value, while the cache and merge hooks hand values on unchanged.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using NHibernate;
using NHibernate.Engine;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;
using System;
using System.Data.Common;
using System.Drawing;

namespace JalreRex.Presentation.OpusTypes
{
    public class ColorMapperType : IUserType
    {
        public bool IsMutable => true;

        public Type ReturnedType => typeof(string);

        public SqlType[] SqlTypes
        {
            get
            {
                // There is exactly one column, so names[0] in NullSafeGet and the single index in
                // NullSafeSet both refer to it.
                var types = new SqlType[1];
                types[0] = new NHibernate.SqlTypes.StringSqlType(254);
                return types;
            }
        }

        public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
        {
            object storedText = NHibernateUtil.String.NullSafeGet(rs, names[0], session);
            // For example, stored text "-65536" parses to ARGB 0xFFFF0000, which is opaque red,
            // and text that is not an integer makes int.Parse throw.
            return (storedText == null) ? null : Color.FromArgb(int.Parse((string)storedText));
        }

        public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            NHibernateUtil.String.NullSafeSet(cmd, (value == null) ? null : Convert.ToString(((Color)value).ToArgb()), index, session);
        }

        public object DeepCopy(object value)
        {
            if (value == null)
            {
                return (null);
            }
            return Color.FromArgb(((Color)value).ToArgb());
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
            // Two nulls are equal, and otherwise the comparison is left to x's own Equals.
            return (x == null && y == null) || (x != null && x.Equals(y));
        }

        public int GetHashCode(object x)
        {
            return ((x == null) ? typeof(string).GetHashCode() + 473 : x.GetHashCode());
        }
    }
}
