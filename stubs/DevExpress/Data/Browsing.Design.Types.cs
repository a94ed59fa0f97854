// Stand-in for DevExpress DevExpress.Data.Browsing.Design (not served here): the members this program calls.
using System;

namespace DevExpress.Data.Browsing.Design
{
    public class DataContextFilterPropertiesEventArgs { }
}
