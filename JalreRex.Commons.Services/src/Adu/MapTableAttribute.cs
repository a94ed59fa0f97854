using System;

namespace JalreRex.Commons.Services.Adu
{
    /// <summary>MapTableAttribute defines the map table to use to make send data to the ADU.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class MapTableAttribute : Attribute
    {
        #region Fields

        /// <summary>MapTableAttribute Default: empty map table.</summary>
        public static readonly MapTableAttribute Default = new MapTableAttribute("");

        /// <summary>mapTable: map table for ADU data</summary>
        private string mapTable;

        #endregion

        #region Constructors

        /// <summary>Constructor for MapTableAttribute.</summary>
        public MapTableAttribute(string mapTable)
        {
            this.mapTable = mapTable;
        }

        #endregion

        #region Properties

        /// <value>Map table.</value>
        public string MapTable
        {
            get
            {
                return mapTable;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Two attributes are equal when both carry the same map table string, compared ordinally
        /// and case-sensitively; a null map table equals only another null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == this)
                return true;

            MapTableAttribute mapTable = obj as MapTableAttribute;
            return (mapTable != null) && (mapTable.MapTable == MapTable);
        }

        /// <summary>
        /// A constant hash keeps equal attributes on equal hashes whatever their map table, at the
        /// cost of all instances sharing one bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Only an empty-string map table counts as default; null does not, since null differs from
        /// "".
        /// </summary>
        public override bool IsDefaultAttribute()
        {
            return this.Equals(Default);
        }

        #endregion
    }
}
