// Stand-in for DevExpress DevExpress.Data.Browsing (not served here): the members this program calls.
using System;

namespace DevExpress.Data.Browsing
{
    public class DataContextBase { }
}
