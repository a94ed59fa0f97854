/*
 * Wraps a string-to-string map of versions in a plain property, with no checks.
 */
using System.Collections.Generic;

namespace JalreRex.DataBaseUpdate
{
    public class DataInfo
    {
        /// <summary>
        /// Null until Versions is set; the getter returns this same instance.
        /// </summary>
        Dictionary<string,string> _Versions;
        public Dictionary<string, string> Versions
        {
            get { return _Versions; }
            set { _Versions = value; }
        }
    }
}
