// Stand-in for DevExpress DevExpress.XtraGrid.Views.Card (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardView { }
}
