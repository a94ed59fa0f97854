// Stand-in for DevExpress DevExpress.XtraGrid.Repository (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Repository
{
    public class RepositoryItemGridLookUpEdit { }
}
