// Stand-in for DevExpress Data.Browsing.Design: the data of the hook where a report may take out
// fields before the designer lists them.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.Data.Browsing.Design
{
    public class DataContextFilterPropertiesEventArgs : EventArgs
    {
        public DataContextFilterPropertiesEventArgs(IEnumerable<PropertyDescriptor> properties)
        {
            Properties = new List<PropertyDescriptor>(properties);
        }

        public List<PropertyDescriptor> Properties { get; }
    }
}
