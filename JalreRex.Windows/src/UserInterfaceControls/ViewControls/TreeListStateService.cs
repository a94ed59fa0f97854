/*
 * Stores several named tree list states in one XML file and reads them back. Save loads whatever
 * the file already holds, replaces or adds the entry for the given name and rewrites the whole
 * file. Load returns the entry for a name, or null. Both turn the file name into
 * "<fileName>_treeState.xml" under the local application path, so a state is found again only with
 * the same file name and state name.
 */
using System.Collections.ObjectModel;
using JalreRex.Commons.Services;
using System.IO;

namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using Jalrerex.Container;

    internal class TreeListStateService
    {
        /// <summary>
        /// Private, so the type is used only through its static methods.
        /// </summary>
        private TreeListStateService() { }

        public static void Save(string name, string fileName, DxTreeListState treeListState)
        {
            // A null state writes nothing and leaves any existing file as it was.
            if (treeListState == null) return;

            fileName = $"{fileName}_treeState.xml";
            fileName = Path.Combine(
                IocContainer.Instance.GetContainer().Resolve<PathProviderService>().LocalApplicationPath,
                fileName);

            treeListState.SaveState();

            // Reading the existing file first keeps the states stored under other names; e.g. a
            // file holding Main and Detail still holds Main after Detail is saved.
            var collection = GetTreeListStateCollection(fileName);
            InsertOrUpdateTreeListState(treeListState, collection, name);
            XmlSerializationService.Serialize(fileName, collection);
        }

        public static DxTreeListState Load(string name, string fileName)
        {
            var pathProviderService = IocContainer.Instance.GetContainer().Resolve<PathProviderService>();

            fileName = $"{fileName}_treeState.xml";
            fileName = Path.Combine(pathProviderService.LocalApplicationPath, fileName);

            if (File.Exists(fileName))
            {
                var collection = XmlSerializationService.Deserialize<TreeListStateCollection>(fileName);
                // Returns null both when the file does not exist and when it holds no state under
                // this name.
                if (collection.Contains(name))
                {
                    return collection[name];
                }
            }

            return null;
        }

        private static void InsertOrUpdateTreeListState(DxTreeListState treeListState,
            KeyedCollection<string, DxTreeListState> collection, string name)
        {
            if (collection.Contains(name))
            {
                // Writing back at the same index keeps the entry's place in the file order instead
                // of moving it to the end.
                var index = collection.IndexOf(collection[name]);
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

            if (File.Exists(fileName))
            {
                collection = XmlSerializationService.Deserialize<TreeListStateCollection>(fileName);
            }
            else
            {
                collection = new TreeListStateCollection();
            }

            return collection;
        }
    }
}
