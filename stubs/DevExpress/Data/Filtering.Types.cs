// Stand-in for DevExpress DevExpress.Data.Filtering (not served here): the members this program calls.
using System;

namespace DevExpress.Data.Filtering
{
    public class CriteriaOperator { }
    public class ClientCriteriaVisitorBase { }
    public class OperandProperty { }
    public class FunctionOperator { }
}
