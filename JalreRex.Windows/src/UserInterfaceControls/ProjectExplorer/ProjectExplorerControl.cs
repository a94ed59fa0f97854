/*
 * Supplies an event-argument type carrying a ProjectExplorerElement and a tree-list operation that
 * searches a TreeList for the node bound to a given element.
 */
using System;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace JalreRex.Windows.UserInterfaceControls.ProjectExplorer
{
	#region ElementEventArgs Class

	/// <summary>
	/// Carries one ProjectExplorerElement; only code in the same assembly can create it.
	/// </summary>
	public class ElementEventArgs : EventArgs
	{
		ProjectExplorerElement element;

		#region Properties
		public ProjectExplorerElement Element
		{
			get { return element; }
			set { element = value; }
		}
		#endregion

		#region Constructors
		internal ElementEventArgs(ProjectExplorerElement element)
		{
			this.element = element;
		}
		#endregion
	}

	#endregion


	#region FindNodeByObjectOperator Class

	/// <summary>
	/// Passed to a TreeList node iteration; Execute is called per node and Node holds the match
	/// afterwards, or null.
	/// </summary>
	internal class FindNodeByObjectOperator : TreeListOperation
	{
		#region Variables

		private TreeListNode foundNode;
		private ProjectExplorerElement element;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the node.
		/// </summary>
		/// <value>The node.</value>
		public TreeListNode Node
		{
			get { return foundNode; }
		}
		#endregion

		/// <summary>
		/// Executes the specified node.
		/// </summary>
		/// <param name="node">The node.</param>
		public override void Execute(TreeListNode node)
		{
			// Nodes whose data record is not a ProjectExplorerElement are skipped.
			ProjectExplorerElement element =
				node.TreeList.GetDataRecordByNode(node) as ProjectExplorerElement;
			if (element == null)
			{
				return;
			}

			// A direct Equals match is taken first, and a later node that is also equal replaces
			// it.
			if (element.Equals(this.element))
			{
				foundNode = node;
			}
			// Falls back to matching by ReferenceElement name only while nothing has been found
			// yet.
			if (foundNode == null)
			{
				if (this.element.ReferenceElement == null || element.ReferenceElement == null)
				{
					return;
				}
				// Null or empty names never match, so two elements that both lack a reference name
				// are not treated as the same.
				if (string.IsNullOrEmpty(this.element.ReferenceElement.Name) ||
				    string.IsNullOrEmpty(element.ReferenceElement.Name))
				{
					return;
				}

				// Case-sensitive: a target referencing "Orders" matches a node whose element
				// references "Orders", but not "orders".
				if (element.ReferenceElement.Name.Equals(this.element.ReferenceElement.Name))
				{
					foundNode = node;
				}
			}
		}

		/// <summary>
		/// Return the NeedsVisitChildren property.
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		public override bool NeedsVisitChildren(TreeListNode node)
		{
			// Once a node is found, children of later nodes are not visited.
			return foundNode == null;
		}
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FindNodeByObjectOperator"/> class.
		/// </summary>
		/// <param name="element">The element.</param>
		public FindNodeByObjectOperator(ProjectExplorerElement element)
		{
			this.element = element;
		}
		#endregion
	}

	#endregion

}
