/*
 * A tree list operation that holds a node list, created empty in its constructor.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace Opus.Gantt
{
    public class GetNodesList : TreeListOperation
    {
        private List<TreeListNode> nodeList;

        public GetNodesList()
            : base()
        {
            nodeList = new List<TreeListNode>();
        }

        public override void Execute(TreeListNode node)
        {
        }

        /// <summary>
        /// Returns the held list itself, so callers see and share the same instance.
        /// </summary>
        public List<TreeListNode> GetList()
        {
            return nodeList;
        }

    }
}
