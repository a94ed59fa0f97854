/*
 * Holds user-defined field values and returns a Hashtable of them for a key.
 */
using System.Collections;

namespace JalreRex.Gui.UDFServices
{
    public interface IUdfCapable
    {
        object Udfs { get; set; }

        Hashtable GetUdfsCollection(string key);
    }
}
