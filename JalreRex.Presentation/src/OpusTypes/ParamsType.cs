/*
 * Declares a serializable string-to-object dictionary type through its generic base.
 */
using JalreRex.Dao;
using System;
using System.Collections.Generic;

namespace JalreRex.Presentation.OpusTypes
{
    [Serializable]
    public class ParamsType : JsonSerializedType<IDictionary<string, object>>
    {
    }
}
