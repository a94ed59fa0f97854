/*
 * Saves and restores the layout of the panels owned by a DevExpress DockManager through a list of
 * DockLayoutData records kept in a file. SaveLayout snapshots each panel into the list and hands
 * it to Utils.Serializer. LoadLayout reads the list back and copies each record onto the panel
 * with the same name. The two calls are meant to be paired on the same file and the same set of
 * panel names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.XtraBars.Docking;

namespace JalreRex.Gui.ViewControl
{
	/// <summary>
	/// Summary description for DockLayoutHelper.
	/// </summary>
	public class DockLayoutHelper
	{
		/// <summary>
		/// Writes the name, dock style, position, size and visibility of every panel to the file.
		/// Any failure is rethrown as ApplicationException, with the original exception kept as
		/// the inner exception.
		/// </summary>
		public static void SaveLayout(DockManager dockManager, string fileName)
		{
			try
			{
				List<DockLayoutData> dockLayoutDataList = new List<DockLayoutData>();

				foreach (DockPanel dockPanel in dockManager.Panels)
				{
					DockLayoutData dockLayoutData = new DockLayoutData();
					dockLayoutData.Name = dockPanel.Name;
					dockLayoutData.Dock = dockPanel.Dock;
                    dockLayoutData.X = dockPanel.Left;
                    dockLayoutData.Y = dockPanel.Top;
					dockLayoutData.Height = dockPanel.Height;
					dockLayoutData.Width = dockPanel.Width;
					dockLayoutData.Visibility = dockPanel.Visibility;

					dockLayoutDataList.Add(dockLayoutData);
				}

				Utils.Serializer.Save(dockLayoutDataList, fileName);
			}
			catch(Exception ex)
			{
                throw new ApplicationException(TypeExceptions.CleanMessage, ex);
			}
		}

		public static void LoadLayout(DockManager dockManager, string fileName)
		{
			if (File.Exists(fileName))
			{
                List<DockLayoutData> dockLayoutDataList = null;
                using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read))
                {
                    // An existing but empty file counts as no saved layout and leaves every panel
                    // as it is.
                    if (fs.Length == 0) return;
                    dockLayoutDataList = Utils.Serializer.Load<List<DockLayoutData>>(fs);
                }
	

				foreach (DockLayoutData dockLayoutData in dockLayoutDataList)
				{
					DockPanel dockPanel = dockManager.Panels.FindByName(dockLayoutData.Name);
					dockPanel.Width = dockLayoutData.Width;
					dockPanel.Height = dockLayoutData.Height;
					// Saved Left and Top are applied unless the app setting reads exactly "False".
					// With "False", only size, dock style and visibility are restored.
					// String.Equals is case-sensitive, so "false" still applies the position.
					if(!System.Configuration.ConfigurationSettings.AppSettings[AppSetting.RealocarLayoutHorizontal].Equals("False")){
                       dockPanel.Left = dockLayoutData.X;
                       dockPanel.Top = dockLayoutData.Y;
					}
					// Dock style and visibility are set after size and position, as the last two
					// steps for each panel.
					dockPanel.Dock = dockLayoutData.Dock;
					dockPanel.Visibility = dockLayoutData.Visibility;
				}
			}
		}


	}
}
