/*
 * Captures and restores the view state of a DevExpress TreeList: its expanded nodes, selected
 * nodes, focused node and top visible row. It keeps named snapshots of that state in an XML file
 * through data contract serialization. DxTreeListState takes its snapshot in the constructor and
 * reapplies it in LoadState. SaveState passes it to TreeListStateService, which reads the whole
 * collection from the file, replaces or adds the entry with the same name and writes the
 * collection back. Only the expanded ids, selected ids and name are data members, so a snapshot
 * read from the file restores only expansion and selection, and only once its TreeList property
 * has been set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;


namespace JalreRex.Gui.ViewControl
{
    [DataContract]
    public class DxTreeListState
    {
        /// <summary>
        /// These lists hold the node ids of expanded and selected nodes. In LoadState, null means
        /// leave that part of the state as it is, while an empty list means collapse everything or
        /// clear the selection.
        /// </summary>
        [DataMember] private List<int> expanded;
        [DataMember] private List<int> selected;
        /// <summary>
        /// Boxed id of the focused node, or null when no node was focused. Like topIndex, it is not
        /// a data member and exists only in the in-memory snapshot.
        /// </summary>
        private object focused;

        private int topIndex;

        //not serializable
        private TreeList treeList;
        private string uniqueName;

        #region Propierties

        public TreeList TreeList
        {
            get { return this.treeList; }
            set { this.treeList = value; }
        }

        [DataMember]
        public string Name 
        {
            get { return this.uniqueName; }
            set { this.uniqueName = value; }
        }

        #endregion

        #region Methods

        public void Clear()
        {
            this.focused = null;
            this.expanded = new List<int>();
            this.selected = new List<int>();
        }

        /// <summary>
        /// The tree list is stored first because GetSelected and GetExpanded read it through the
        /// TreeList property. Example: a tree with nodes 3 and 7 expanded and node 7 selected
        /// yields expanded ids 3 and 7 and selected id 7.
        /// </summary>
        public DxTreeListState(TreeList treeList)
        {
            this.treeList = treeList;
            this.focused = treeList.FocusedNode != null ? (object)treeList.FocusedNode.Id : null;
            this.selected = this.GetSelected();
            this.expanded = this.GetExpanded();
            this.topIndex = treeList.TopVisibleNodeIndex;
            this.uniqueName = treeList.Name;
        }

        /// <summary>
        /// Once selected is null, LoadState keeps whatever selection the tree currently has. Clear
        /// works differently: it leaves empty lists, so LoadState clears the selection.
        /// </summary>
        public void ClearSelection()
        {
            this.selected = null;
        }

        public void LoadState()
        {
            // BeginUpdate defers redrawing while nodes are collapsed, expanded and selected. The
            // finally block calls EndUpdate even if a step throws, so the tree is not left in
            // update mode.
            this.treeList.BeginUpdate();
            try
            {
                if (this.expanded != null)
                {
                    //collapsing all nodes to restore state from scratch.
                    this.treeList.CollapseAll();

                    //expanding list of nodes tbhat were remembered
                    foreach (int key in this.expanded)
                    {
                        // Ids that are no longer in the tree are skipped. ExpandAll opens the
                        // saved node together with all of its descendants.
                        var node = this.treeList.FindNodeByID(key);
                        if (node != null)
                        {
                            node.ExpandAll();
                        }
                    }
                }

                if (this.selected != null)
                {
                    this.treeList.Selection.Clear();
                    foreach (int key in this.selected)
                    {
                        var node = this.treeList.FindNodeByID(key);
                        if (node != null)
                        {
                            node.Selected = true;
                        }
                    }
                }

                if (this.focused != null)
                {
                    // The focused id is searched for only in the root-level Nodes collection.
                    foreach (TreeListNode node in this.treeList.Nodes)
                    {
                        if (node.Id.Equals(this.focused))
                        {
                            this.treeList.FocusedNode = node;
                        }
                    }
                }

                this.treeList.TopVisibleNodeIndex = this.topIndex;

                // This runs only when the Tag's text is "ValidateDataSave" and the Tag is also a
                // TreeListCellEditor. The editor then receives the focused node id and column, and
                // Tag is reset to null so the handover happens once.
                if (this.treeList.Tag != null && this.treeList.Tag.ToString() == "ValidateDataSave")
                {
                    TreeListCellEditor cellEditor = treeList.Tag as TreeListCellEditor;
                    if (cellEditor != null)
                    {
                        cellEditor.FocusedRowHandle = treeList.FocusedNode.Id;
                        cellEditor.FocusedColumn = treeList.FocusedColumn;
                        this.treeList.Tag = null;
                    }
                }
            }
            finally
            {
                this.treeList.EndUpdate();
            }
        }

        public void SaveState()
        {
            // Stores the snapshot under the tree list's Name in the fixed relative file
            // "stateFileName.xml", replacing any earlier snapshot with that exact name.
            TreeListStateService.Save(this.TreeList.Name, "stateFileName.xml", this);
        }

        /// <summary>
        /// OperationSaveExpanded visits the nodes through the tree's NodesIterator. It returns null
        /// when no node is expanded, which LoadState reads as leave expansion unchanged.
        /// </summary>
        private List<int> GetExpanded()
        {
            var operation = new OperationSaveExpanded();
            this.TreeList.NodesIterator.DoOperation(operation);

            return operation.Nodes;
        }

        private List<int> GetSelected()
        {
            List<int> result = null;
            if (this.TreeList.Selection.Count > 0)
            {
                result = new List<int>();
                foreach (TreeListNode node in this.TreeList.Selection)
                {
                    result.Add(node.Id);
                }
            }

            return result;
        }

        #endregion

        #region Nested Types

        private class OperationSaveExpanded : TreeListOperation
        {
            private List<int> keyIdList;

            public List<int> Nodes
            {
                get { return this.keyIdList; }
            }

            public override void Execute(TreeListNode node)
            {
                if (node.Expanded)
                {
                    if (this.keyIdList == null)
                        this.keyIdList = new List<int>();

                    this.keyIdList.Add(node.Id);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Items are keyed by DxTreeListState.Name, and KeyedCollection throws on Add when the key is
    /// already present.
    /// </summary>
    [CollectionDataContract]
    class TreeListStateCollection : KeyedCollection<string, DxTreeListState>
    {
        protected override string GetKeyForItem(DxTreeListState item)
        {
            return item.Name;
        }
    }

    class TreeListStateService
    {
        private static string relativePath = "";

        private TreeListStateService()
        {
        }

        /// <summary>
        /// The whole collection is read from the file, the named entry is replaced or appended, and
        /// the full collection is written back. Other snapshots keep their content.
        /// </summary>
        public static void Save(string name, string fileName, DxTreeListState treeListState)
        {
            TreeListStateCollection collection = 
                TreeListStateService.GetTreeListStateCollection(fileName);

            TreeListStateService.InsertOrUpdateTreeListState(treeListState, collection, name);
            Serializer.Save(collection, fileName);
        }

        public static DxTreeListState Load(string name, string fileName)
        {
            TreeListStateCollection collection = GetTreeListStateCollection(fileName);

            // Names are compared after trimming, so "Tree1 " finds a snapshot saved as "Tree1".
            // Returns null when no name matches. A returned snapshot has no TreeList until one is
            // assigned.
            return (from DxTreeListState value in collection where value.Name.Trim() == name.Trim() select value).FirstOrDefault();
        }

        private static void InsertOrUpdateTreeListState(DxTreeListState treeListState, 
            TreeListStateCollection collection, string name)
        {
            // This lookup uses exact, untrimmed equality with the name passed to Save. Replacing
            // at the found index keeps the entry's position in the collection.
            DxTreeListState localTreeListState = 
                (from DxTreeListState value in collection where value.Name.Equals(name) select value).FirstOrDefault();

            if (localTreeListState != null)
            {
                int index = collection.IndexOf(localTreeListState);
                collection[index] = treeListState;
            }
            else
            {
                collection.Add(treeListState);
            }
        }

        private static TreeListStateCollection GetTreeListStateCollection(string fileName)
        {
            TreeListStateCollection collection;

            // A missing file is first created and written with an empty collection, so the read
            // below finds a document to deserialize.
            if (!File.Exists(fileName))
            {
                File.Create(relativePath + fileName).Close();
                collection = new TreeListStateCollection();
                Serializer.Save(collection, fileName);
            }

            using (XmlDictionaryReader xmlReader = XmlDictionaryReader.CreateTextReader(new FileStream(fileName, FileMode.Open), new XmlDictionaryReaderQuotas()))
            {
                collection = (TreeListStateCollection) Serializer.Load(typeof(TreeListStateCollection),  xmlReader);
                xmlReader.Close();
            }

            return collection;
        }
    }
}
