// Stand-in for Add-in Express (AddinExpress.MSO): the Office programs an add-in runs in.
using System;

namespace AddinExpress.MSO
{
    [Flags]
    public enum ADXOfficeHostApp
    {
        ohaExcel = 1
    }
}
