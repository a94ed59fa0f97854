/*
 * Shows a folder tree in a DevExpress TreeList, rooted at a search path, that lists subfolders and
 * only the files whose extension matches filesExt. A FileSystemWatcher keeps the tree in step with
 * the disk, and its events run on the tree's thread. Folders load lazily: a node's children are
 * read the first time it expands, or when a watched item appears under it. Creating a folder and
 * receiving files open an operation window (BeginOperation, EsperaNodosNuevos, EndOperation), in
 * which the nodes the watcher creates are gathered, waited for and then selected. Two empty
 * virtual hooks let subclasses change a node's column values and add companion files to any list
 * of paths to be processed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using System.Linq;
using JalreRex.Gui;

namespace JalreRex.Commons.Services.Reporting.Custom
{
	public class FileExplorerPresenter
	{
		/// <summary>
		/// The tree being filled; it is also the watcher's synchronizing object and the owner
		/// window of the message boxes.
		/// </summary>
		private TreeList tlExplorer;
		
		/// <summary>
		/// Format-style template whose extension is replaced in the constructor to build
		/// searchPattern.
		/// </summary>
		private readonly string FILE_FILTER_PATTERN;
		
		/// <summary>
		/// Watches the whole search path, including subfolders; it is replaced on every successful
		/// SetSearchPath.
		/// </summary>
		private FileSystemWatcher fsw;
		
		/// <summary>
		/// Wildcard passed to GetFiles and EnumerateFiles, so only files with the explorer's
		/// extension become nodes.
		/// </summary>
		private string searchPattern;

		/// <summary>
		/// Compared case-insensitively against Path.GetExtension, which includes the dot, so
		/// GetTipoItem only matches when this value has the dot too, e.g. ".rpt".
		/// </summary>
		public string filesExt;

		/// <summary>
		/// Field names of the three node columns; node values are read and written by these names,
		/// so the tree's columns must use them.
		/// </summary>
		public static string STRCOLNAME = "Name";

		public static string STRCOLFULLNAME = "FullName";

		public static string STRCOLTYPE = "Type";

		private string currentSearchPath;

		#region "Helpers for FileSystemWatcher"
		/// <summary>
		/// True only between BeginOperation and EndOperation; while set, fsw_Created records the
		/// nodes it creates or finds.
		/// </summary>
		private bool inOperation;

		/// <summary>
		/// Nodes that watcher events produced during the current operation; they are selected and
		/// focused when the operation ends.
		/// </summary>
		private List<TreeListNode> NodesAdded;

		/// <summary>
		/// Paths of explorer-extension files reported as created, plus the companion files the hook
		/// adds for each one.
		/// </summary>
		private List<string> FilesCreatedReally;
		#endregion

		public FileExplorerPresenter(string pathExploracionInicial, string filesExt, TreeList treeList)
		{
			FILE_FILTER_PATTERN = "*.{0}";
			NodesAdded = new List<TreeListNode>();
			FilesCreatedReally = new List<string>();
			this.filesExt = filesExt;
			tlExplorer = treeList;
			tlExplorer.BeforeExpand += folderTreeList_BeforeExpand;
			// Path.ChangeExtension replaces the ".{0}" part, so filesExt "rpt" or ".rpt" both give
			// "*.rpt".
			searchPattern = Path.ChangeExtension(FILE_FILTER_PATTERN, this.filesExt);

			// Trailing separators are removed so that the root's FullName compares equal to
			// CurrentSearchPath: "C:\Reports\" becomes "C:\Reports".
			SetSearchPath(pathExploracionInicial.TrimEnd(Path.DirectorySeparatorChar).TrimEnd(Path.AltDirectorySeparatorChar));
		}

		public string CurrentSearchPath
		{
			get
			{
				return currentSearchPath;
			}
			set
			{
				currentSearchPath = value;
			}
		}

		/// <summary>
		/// On a missing folder, only an error box is shown; the watcher, the tree and
		/// CurrentSearchPath keep their previous state.
		/// </summary>
		public void SetSearchPath(string pathExploracion)
		{
			if (Directory.Exists(pathExploracion))
			{
				if (fsw != null)
				{
					fsw.Dispose();
				}
				fsw = new FileSystemWatcher(pathExploracion);
				fsw.IncludeSubdirectories = true;
				// With SynchronizingObject set, the watcher's handlers are marshalled onto the
				// tree's thread, so they can change nodes directly.
				fsw.SynchronizingObject = tlExplorer;
				fsw.Created += fsw_Created;
				fsw.Deleted += fsw_Deleted;
				fsw.Renamed += fsw_Renamed;
				fsw.EnableRaisingEvents = true;
				CurrentSearchPath = pathExploracion;
				
				// The tree is rebuilt after the watcher starts, so items created from this point
				// on reach the handlers.
				LoadFirstLevel();
				if (tlExplorer.Nodes.Count > 0)
				{
					tlExplorer.FocusedNode = tlExplorer.Nodes[0];
				}
			}
			else
			{
				MessageBox.Show(tlExplorer, string.Format("La ruta {0} definida para la exploración de los reportes es inválida. Debe establecer una ruta válida", pathExploracion), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// The root node shows the full path as its name. Its children are loaded before it is
		/// expanded, so BeforeExpand finds them and does not load them a second time.
		/// </summary>
		private void LoadFirstLevel()
		{
			tlExplorer.ClearNodes();
			TreeListNode rootNode = CreateNodeForRootFolder(CurrentSearchPath);
			AddChildNodes(rootNode);
			rootNode.Expanded = true;
		}

		/// <summary>
		/// Runs before every node is appended. An override may change colValues in place, because
		/// the array is taken from the list only after this call.
		/// </summary>
		protected virtual void OnBeforeCreateNode(List<object> colValues, string fullPathItem)
		{
		}

		private void folderTreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
		{
			// Only a node without child nodes is read from disk, so each folder is loaded once;
			// later changes arrive through the watcher handlers.
			if (e.Node.Nodes.Count == 0)
			{
				LoadChilds(e.Node);
			}
		}
		
		internal void LoadChilds(TreeListNode expandedNode)
		{
			AddChildNodes(expandedNode);
		}

		/// <summary>
		/// Reads the folder named in the parent's FullName column and appends its subfolders first
		/// and its matching files after them, in a single unbound-load batch.
		/// </summary>
		private void AddChildNodes(TreeListNode parentNode)
		{
			tlExplorer.BeginUnboundLoad();
			DirectoryInfo directoryInfo = new DirectoryInfo(parentNode.GetDisplayText(STRCOLFULLNAME));
			foreach (DirectoryInfo item in directoryInfo.GetDirectories())
			{
				if (IsNotHiddenOrSystemFolder(item))
				{
					// HasChildren is probed here, so the expand button appears only when a
					// subfolder or a matching file exists below, without loading that level yet.
					CreateNodeForFolder(parentNode, item.FullName, item.EnumerateDirectories().Any() || item.EnumerateFiles(searchPattern).Any());
				}
			}
			FileInfo[] files = directoryInfo.GetFiles(searchPattern);
			if (files.Length != 0)
			{
				foreach (FileInfo fileInfo in files)
				{
					CreateNodeForFile(parentNode, fileInfo.FullName);
				}
			}
			tlExplorer.EndUnboundLoad();
		}

		private TreeListNode CreateNodeForFile(TreeListNode parentNode, string fileName)
		{
			// The value order is Name, FullName, Type, which is the column order the tree's
			// columns use.
			List<object> colValues = new List<object> {
				Path.GetFileName(fileName),
				Path.GetFullPath(fileName),
				TipoItem.Archivo
			};
			OnBeforeCreateNode(colValues, Path.GetFullPath(fileName));
			TreeListNode node = tlExplorer.AppendNode(colValues.ToArray(), parentNode);
			node.ImageIndex = 4;
			node.SelectImageIndex = 4;
			return node;
		}

		private TreeListNode CreateNodeForFolder(TreeListNode parentNode, string pathName, bool hasChildren)
		{
			List<object> colValues = new List<object> {
				Path.GetFileName(pathName),
				Path.GetFullPath(pathName),
				TipoItem.Carpeta
			};
			OnBeforeCreateNode(colValues, Path.GetFullPath(pathName));
			TreeListNode node = tlExplorer.AppendNode(colValues.ToArray(), parentNode);
			node.HasChildren = hasChildren;
			node.ImageIndex = 0;
			node.SelectImageIndex = 0;
			return node;
		}

		private TreeListNode CreateNodeForRootFolder(string pathName)
		{
			List<object> colValues = new List<object> {
				pathName,
				pathName,
				TipoItem.Carpeta
			};
			OnBeforeCreateNode(colValues, pathName);
			// The four -1 arguments append the node at top level, with no parent.
			TreeListNode node = tlExplorer.AppendNode(colValues.ToArray(), -1, -1, -1, -1);
			node.ImageIndex = 0;
			node.SelectImageIndex = 0;
			return node;
		}

		private bool IsNotHiddenOrSystemFolder(DirectoryInfo folder)
		{
			// A folder is hidden from the tree only when it is both Hidden and System; a folder
			// that is only hidden is still listed.
			return (folder.Attributes & (FileAttributes.Hidden | FileAttributes.System)) != (FileAttributes.Hidden | FileAttributes.System);
		}

		/// <summary>
		/// The new folder goes into the focused folder, or into the folder that contains the
		/// focused file.
		/// </summary>
		public void AddNewFolder()
		{
			TreeListNode focusedNode = tlExplorer.FocusedNode;
			if (focusedNode == null)
			{
				return;
			}
			FrmNewFolder frmNewFolder = new FrmNewFolder();
			frmNewFolder.CaptionText = "Nueva carpeta";
			frmNewFolder.MessageText = "Proporcione un nombre para la nueva carpeta:";
			if (frmNewFolder.ShowDialog() == DialogResult.OK)
			{
				BeginOperation();
				try
				{
					string carpeta = Path.Combine(GetPathNode(focusedNode), frmNewFolder.NewFolderName);
					// A folder that already exists creates no watcher event, so 0 is expected and
					// the wait returns after a single DoEvents pass.
					int itemsNuevos = Directory.Exists(carpeta) ? 0 : 1;
					Directory.CreateDirectory(carpeta);
					EsperaNodosNuevos(itemsNuevos);
					if (NodesAdded.Count > 0)
					{
						tlExplorer.Selection.Set(NodesAdded);
						tlExplorer.FocusedNode = NodesAdded[NodesAdded.Count - 1];
					}
				}
				finally
				{
					EndOperation();
				}
			}
		}

		/// <summary>
		/// Returns false when any exception is thrown along the way. strTargetName is a bare name
		/// placed in the source's folder.
		/// </summary>
		internal bool RenameItem(string strSource, string strTargetName)
		{
			try
			{
				List<string> sources = new List<string>();
				List<string> targets = new List<string>();
				sources.Add(strSource);
				if (NodeIsFile(tlExplorer.FocusedNode))
				{
					OnAddFileToProcessList(sources, strSource);
				}
				// Example: renaming "C:\R\a.rpt" to "b" gives "C:\R\b" here, and the extension
				// change below turns it into "C:\R\b.rpt".
				string targetPath = Path.Combine(Path.GetDirectoryName(strSource), strTargetName);
				if (NodeIsFile(tlExplorer.FocusedNode))
				{
					targetPath = Path.ChangeExtension(targetPath, filesExt);
				}
				BeginOperation();
				try
				{
					targets.Add(targetPath);
					if (GetTipoItem(strSource) == TipoItem.Archivo)
					{
						OnAddFileToProcessList(targets, targetPath);
					}
					SystemService.MoveFiles(tlExplorer.Handle, targets.ToArray(), sources.ToArray(), true);
					return true;
				}
				finally
				{
					EndOperation();
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		internal void EliminaSeleccion()
		{
			string[] uniqueFilesToProcessFromSelection = GetUniqueFilesToProcessFromSelection();
			if (uniqueFilesToProcessFromSelection == null)
			{
				return;
			}
			string fileDeSistema = null;
			// Any read-only file in the selection, including files inside selected folders, stops
			// the whole deletion; fileDeSistema then holds that file's path.
			if (uniqueFilesToProcessFromSelection.Any(f => EsDeSistema(f, out fileDeSistema)))
			{
				MessageBox.Show(tlExplorer, string.Format("Se pretende eliminar el archivo {0} el cuál es parte de la instalación de OPUS. No se puede eliminar. Operación cancelada", fileDeSistema), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else if (XtraMessageBox.Show("¿Desea enviar los elementos seleccionados a la papelera de reciclaje?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					SystemService.DeleteFiles(tlExplorer.Handle, uniqueFilesToProcessFromSelection, true);
				}
				catch (Exception)
				{
				}
			}
		}

		internal void CopyToClipboard(bool cut)
		{
			string[] uniqueFilesToProcessFromSelection = GetUniqueFilesToProcessFromSelection();
			if (uniqueFilesToProcessFromSelection != null)
			{
				IDataObject dataObject = new DataObject(DataFormats.FileDrop, uniqueFilesToProcessFromSelection);
				// Four bytes are written for the drop effect: 2 when cutting, 5 when copying.
				// PasteFromClipboard reads them back the same way.
				MemoryStream memoryStream = new MemoryStream(4);
				Byte[] dropEffect = new byte[] {
					(byte)(cut ? 2 : 5),
					0,
					0,
					0
				};
				memoryStream.Write(dropEffect, 0, dropEffect.Length);
				// Handed over from its start, as the paste reads it (Mono's clipboard hands back this same stream).
				memoryStream.Position = 0;
				dataObject.SetData("Preferred DropEffect", memoryStream);
				Clipboard.SetDataObject(dataObject);
			}
		}

		internal void PasteFromClipboard()
		{
			IDataObject dataObject = Clipboard.GetDataObject();
			if (!dataObject.GetDataPresent(DataFormats.FileDrop))
			{
				return;
			}
			string[] files = (string[])dataObject.GetData(DataFormats.FileDrop);
			// A FileDrop without this format counts as a copy, because dropEffect keeps its
			// default of 5.
			MemoryStream memoryStream = (MemoryStream)dataObject.GetData("Preferred DropEffect", true);
			int dropEffect = 5;
			if (memoryStream != null)
			{
				memoryStream.Position = 0;
				dropEffect = memoryStream.ReadByte();
			}
			// Any value other than 2 or 5 leaves the clipboard's files untouched.
			switch (dropEffect)
			{
			default:
				return;
			case 2:
			case 5:
				DragDropEffects ddeOperacion = (dropEffect != 2) ? DragDropEffects.Copy : DragDropEffects.Move;
				RecibeArchivos(files, GetPathNode(tlExplorer.FocusedNode), ddeOperacion);
				break;
			}
		}

		/// <summary>
		/// The explorer's files are expanded through the hook into their companion files. Duplicate
		/// item paths are dropped, compared case-insensitively.
		/// </summary>
		internal void RecibeArchivos(string[] files, string pathDestino, DragDropEffects operacion)
		{
			using (new WaitCursor())
			{
				List<string> filesToProcess = new List<string>();
				foreach (string item in files)
				{
					TipoItem tipoItem = GetTipoItem(item);
					if (!filesToProcess.Any(s => s.Equals(item, StringComparison.OrdinalIgnoreCase)))
					{
						filesToProcess.Add(item);
					}
					if (tipoItem == TipoItem.Archivo)
					{
						OnAddFileToProcessList(filesToProcess, item);
					}
				}
				string fileDeSistema = null;
				// A move is refused when any read-only file is involved; a copy is not checked.
				if (operacion == DragDropEffects.Move && filesToProcess.Any(f => EsDeSistema(f, out fileDeSistema)))
				{
					MessageBox.Show(tlExplorer, string.Format("Se pretende mover el archivo {0} el cuál es parte de la instalación de OPUS. No se puede mover. Operación cancelada", fileDeSistema), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				tlExplorer.BeginUpdate();
				BeginOperation();
				try
				{
					int itemsNuevos = 0;
					if (operacion == DragDropEffects.Copy)
					{
						// Copying into the folder the first item comes from turns on renaming. For
						// example, copying "C:\R\a.rpt" into "c:\r" compares the two paths in
						// upper case and finds them equal.
						bool renameOnColision = (filesToProcess.Count > 0) && (Path.GetFullPath(Path.GetDirectoryName(filesToProcess.First()).ToUpper()) == Path.GetFullPath(pathDestino.ToUpper()));
						// The folders and files of the explorer's extension that the copy creates
						// (renamed, or not yet in the destination): the watcher gives each a node.
						itemsNuevos = filesToProcess.Count(f => GetTipoItem(f) != TipoItem.OtroArchivo && (renameOnColision || !File.Exists(Path.Combine(pathDestino, Path.GetFileName(f))) && !Directory.Exists(Path.Combine(pathDestino, Path.GetFileName(f)))));
						// itemsNuevos is only the number of watcher nodes to wait for. Files of
						// other extensions are never counted, because fsw_Created ignores them.
						SystemService.CopyFiles(tlExplorer.Handle, pathDestino, filesToProcess.ToArray(), renameOnColision);
					}
					else
					{
						// A move waits for no nodes, so itemsNuevos stays 0.
						SystemService.MoveFiles(tlExplorer.Handle, pathDestino, filesToProcess.ToArray());
					}
					EsperaNodosNuevos(itemsNuevos);
					if (NodesAdded.Count > 0)
					{
						tlExplorer.Selection.Set(NodesAdded);
						tlExplorer.FocusedNode = NodesAdded[NodesAdded.Count - 1];
					}
					if (FilesCreatedReally.Count > 0)
					{
						foreach (string fileCreated in FilesCreatedReally)
						{
							FileInfo fileInfo = new FileInfo(fileCreated);
							// Copies may keep the read-only flag; clearing it stops EsDeSistema
							// from treating them as protected later.
							fileInfo.IsReadOnly = false;
						}
					}
				}
				catch (Exception)
				{
				}
				finally
				{
					EndOperation();
					tlExplorer.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Clearing both lists here means only watcher events raised during this operation are
		/// counted.
		/// </summary>
		private void BeginOperation()
		{
			inOperation = true;
			NodesAdded.Clear();
			FilesCreatedReally.Clear();
		}

		/// <summary>
		/// Pumps the message loop until the watcher has given a node to each of the operation's
		/// new items, for at most five seconds: its events reach the tree's thread a while after
		/// the files are written (under Mono through a thread-pool task), not always by the end
		/// of one DoEvents.
		/// </summary>
		private void EsperaNodosNuevos(int itemsNuevos)
		{
			DateTime limite = DateTime.Now.AddSeconds(5);
			do
			{
				Application.DoEvents();
			}
			while (NodesAdded.Count < itemsNuevos && DateTime.Now < limite);
		}

		private void EndOperation()
		{
			NodesAdded.Clear();
			FilesCreatedReally.Clear();
			inOperation = false;
		}

		/// <summary>
		/// Nodes are matched on their stored FullName, so items never loaded into the tree are
		/// ignored.
		/// </summary>
		private void fsw_Deleted(object sender, FileSystemEventArgs e)
		{
			TreeListNode treeListNode = tlExplorer.FindNodeByFieldValue(STRCOLFULLNAME, e.FullPath);
			if (treeListNode != null)
			{
				tlExplorer.DeleteNode(treeListNode);
				if (NodesAdded.Contains(treeListNode))
				{
					NodesAdded.Remove(treeListNode);
				}
				// Deleting the focused node or one of its ancestors leaves FocusedNode detached
				// from the tree, so focus is cleared. Nothing is done when no node is focused.
				if (tlExplorer.FocusedNode != null && tlExplorer.FocusedNode.TreeList == null)
				{
					tlExplorer.FocusedNode = null;
				}
			}
		}

		private void fsw_Created(object sender, FileSystemEventArgs e)
		{
			TipoItem tipoItem = GetTipoItem(e.FullPath);
			// Files without the explorer's extension produce no node and are not recorded.
			if ((tipoItem != TipoItem.Carpeta) && (tipoItem != TipoItem.Archivo))
			{
				return;
			}
			TreeListNode treeListNode = tlExplorer.FindNodeByFieldValue(STRCOLFULLNAME, Path.GetDirectoryName(e.FullPath));
			if (treeListNode != null)
			{
				// When the parent was never expanded, loading it reads the new item as well, so
				// the lookup below finds that node and no duplicate is appended.
				if (treeListNode.Nodes.Count == 0)
				{
					LoadChilds(treeListNode);
				}
				TreeListNode itemNode;
				if ((itemNode = tlExplorer.FindNodeByFieldValue(STRCOLFULLNAME, e.FullPath)) == null)
				{
					if (tipoItem == TipoItem.Carpeta)
					{
						DirectoryInfo directoryInfo = new DirectoryInfo(e.FullPath);
						itemNode = CreateNodeForFolder(treeListNode, e.FullPath, directoryInfo.EnumerateDirectories().Any() || directoryInfo.EnumerateFiles(searchPattern).Any());
					}
					else
					{
						itemNode = CreateNodeForFile(treeListNode, e.FullPath);
					}
				}
				// Nodes that already existed are recorded too, so the wait counts them.
				if (inOperation && itemNode != null)
				{
					NodesAdded.Add(itemNode);
				}
			}
			if (tipoItem == TipoItem.Archivo)
			{
				FilesCreatedReally.Add(e.FullPath);
				OnAddFileToProcessList(FilesCreatedReally, e.FullPath);
			}
		}

		private void fsw_Renamed(object sender, RenamedEventArgs e)
		{
			TreeListNode treeListNode = tlExplorer.FindNodeByFieldValue(STRCOLFULLNAME, e.OldFullPath);
			if (treeListNode != null)
			{
				// Only nodes already in the tree are updated; a rename under an unloaded folder is
				// ignored.
				treeListNode.SetValue(STRCOLNAME, Path.GetFileName(e.FullPath));
				treeListNode.SetValue(STRCOLFULLNAME, e.FullPath);
				if (NodeIsFolder(treeListNode))
				{
					RenombraDescendientesOperation op = new RenombraDescendientesOperation();
					// Children store their own full path, so after a folder rename
					// every descendant's FullName is rebuilt from its parent's new path.
					tlExplorer.NodesIterator.DoLocalOperation(op, treeListNode.Nodes);
				}
			}
		}

		/// <summary>
		/// Returns true when the path, or any file at any depth inside a folder, is read-only,
		/// whatever its extension. Files are checked before subfolders, and the first hit is
		/// returned in reporteDeSistema.
		/// </summary>
		internal bool EsDeSistema(string item, out string reporteDeSistema)
		{
			reporteDeSistema = null;
			TipoItem tipoItem = GetTipoItem(item);
			if ((tipoItem == TipoItem.Archivo) || (tipoItem == TipoItem.OtroArchivo))
			{
				reporteDeSistema = item;
				return (new FileInfo(item)).IsReadOnly;
			}
			if (tipoItem == TipoItem.Carpeta)
			{
				string[] files = Directory.GetFiles(item);
				foreach (string file in files)
				{
					if (EsDeSistema(file, out reporteDeSistema))
					{
						return true;
					}
				}
				string[] directories = Directory.GetDirectories(item);
				foreach (string dir in directories)
				{
					if (EsDeSistema(dir, out reporteDeSistema))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns null when nothing is selected, and callers treat that as "do nothing". A node
		/// whose ancestor is also selected is skipped, so selecting folder A together with A\x.rpt
		/// yields only A.
		/// </summary>
		internal string[] GetUniqueFilesToProcessFromSelection()
		{
			if ((tlExplorer.Selection != null) && (tlExplorer.Selection.Count > 0))
			{
				List<string> list = new List<string>();
				foreach (TreeListNode item in tlExplorer.Selection)
				{
					if (!NodoHasAsParentAny(tlExplorer.Selection, item))
					{
						string displayText = item.GetDisplayText(STRCOLFULLNAME);
						list.Add(displayText);
						if (GetTipoItem(displayText) == TipoItem.Archivo)
						{
							OnAddFileToProcessList(list, displayText);
						}
					}
				}
				return list.ToArray();
			}
			return null;
		}

		internal virtual void OnAddFileToProcessList(IList<string> filesToProcess, string fileToProcess)
		{
		}

		/// <summary>
		/// True when any non-null node in listaNodos is an ancestor of nodo, according to
		/// HasAsParent; a null nodo gives false.
		/// </summary>
		public bool NodoHasAsParentAny(System.Collections.IEnumerable listaNodos, TreeListNode nodo)
		{
			if (nodo == null)
			{
				return false;
			}
			foreach (TreeListNode item in listaNodos)
			{
				if ((item != null) && nodo.HasAsParent(item))
				{
					return true;
				}
			}
			return false;
		}

		internal bool NodeIsFile(TreeListNode treeListNode)
		{
			return (treeListNode != null) && ((TipoItem)treeListNode.GetValue(STRCOLTYPE)) == TipoItem.Archivo;
		}

		internal bool NodeIsFolder(TreeListNode treeListNode)
		{
			return (treeListNode != null) && ((TipoItem)treeListNode.GetValue(STRCOLTYPE)) == TipoItem.Carpeta;
		}

		internal bool NodeIsRootNode(TreeListNode treeListNode)
		{
			// Only the root can match, because it is the one node whose FullName is
			// CurrentSearchPath itself.
			return (treeListNode != null) && NodeIsFolder(treeListNode) && string.Compare((string)treeListNode.GetValue(STRCOLFULLNAME), CurrentSearchPath, StringComparison.InvariantCultureIgnoreCase) == 0;
		}

		protected TipoItem GetTipoItem(string path)
		{
			if (EsCarpeta(path))
			{
				return TipoItem.Carpeta;
			}
			// Any path that is not an existing folder falls through to the extension test,
			// including paths that no longer exist.
			if (Path.GetExtension(path).ToUpper() == filesExt.ToUpper())
			{
				return TipoItem.Archivo;
			}
			return TipoItem.OtroArchivo;
		}

		protected bool EsCarpeta(string path)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(path);
			return directoryInfo.Exists && (directoryInfo.Attributes & FileAttributes.Directory) != 0;
		}

		/// <summary>
		/// For a folder node the result is the folder's own path, and for a file node it is the
		/// folder containing the file, so a paste onto a file lands beside it.
		/// </summary>
		internal string GetPathNode(TreeListNode node)
		{
			if (node == null)
			{
				return null;
			}
			string result;
			if ((TipoItem)node.GetValue(STRCOLTYPE) == TipoItem.Carpeta)
			{
				result = (string)node.GetValue(STRCOLFULLNAME);
			}
			else
			{
				result = Path.GetDirectoryName((string)node.GetValue(STRCOLFULLNAME));
			}
			return result;
		}

		/// <summary>
		/// The number starts at 1 and is padded to two digits. With prefix "C:\R\Copia" and
		/// filesExt ".rpt", it tries "C:\R\Copia 01.rpt", then "C:\R\Copia 02.rpt" and so on,
		/// returning the first that does not exist.
		/// </summary>
		protected string GeneraPathUnicoArchivo(string pathPrefijo)
		{
			int numero = 0;
			string path;
			do
			{
				numero++;
				path = Path.ChangeExtension(pathPrefijo + " " + $"{numero:00}", filesExt);
			}
			while (File.Exists(path));
			return path;
		}
	}

	internal class RenombraDescendientesOperation : TreeListOperation
	{
		/// <summary>
		/// The child's path is built from its parent's FullName display text, so it is right only
		/// once the parent itself holds the new path.
		/// </summary>
		public override void Execute(TreeListNode node)
		{
			node.SetValue(FileExplorerPresenter.STRCOLFULLNAME, Path.Combine(node.ParentNode.GetDisplayText(FileExplorerPresenter.STRCOLFULLNAME), node.GetDisplayText(FileExplorerPresenter.STRCOLNAME)));
		}
	}

}
