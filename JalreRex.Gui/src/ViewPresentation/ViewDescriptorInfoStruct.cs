/*
 * Mutable holder for the descriptive data of one view: its key, name and display text, its
 * ViewType, table and view-table names, two type-name strings, a large image name, a report list,
 * a presentation key and an active flag. It has no behaviour of its own; each property simply
 * reads and writes its backing field.
 */
using System.Xml.Serialization;
using System.Windows.Forms;

using JalreRex.Gui;
using JalreRex.Gui.ViewPresentation;
using DevExpress.XtraEditors;

namespace JalreRex.Gui.ViewPresentation
{
	/// <summary>
	/// Summary description for ViewDescriptorInfoStruct.
	/// </summary>
	public class ViewDescriptorInfoStruct
	{
		string viewDescriptorKey;
		string viewDescriptorName;
		string viewDescriptorText;
		ViewType viewDescriptorType;
		string viewDescriptorTable;
		string viewDescriptorViewTable;
		string viewDescriptorTypeName;
		string viewDescriptorViewType;
		string largeImage;
		string reportList;
		string viewPresentationKey;
		public string ViewDescriptorKey
		{
			get { return viewDescriptorKey; }
			set { viewDescriptorKey = value; }
		}
		public string ViewDescriptorName
		{
			get {return viewDescriptorName;}
			set {viewDescriptorName = value;}
		}
		public string ViewDescriptorText
		{
			get {return viewDescriptorText;}
			set {viewDescriptorText = value;}
		}
		/// <summary>
		/// ViewType is backed by viewDescriptorType, while the string property ViewDescriptorType
		/// is backed by viewDescriptorTypeName, so these two are separate values.
		/// </summary>
		public ViewType ViewType
		{
			get {return viewDescriptorType;}
			set {viewDescriptorType = value;}
		}
		public string ViewDescriptorTable
		{
			get {return viewDescriptorTable;}
			set {viewDescriptorTable = value;}
		}
		public string ViewDescriptorViewTable
		{
			get {return viewDescriptorViewTable;}
			set {viewDescriptorViewTable = value;}
		}
		public string ViewDescriptorType
		{
			get {return viewDescriptorTypeName;}
			set {viewDescriptorTypeName = value;}
		}
		public string ViewDescriptorViewType
		{
			get {return viewDescriptorViewType;}
			set {viewDescriptorViewType = value;}
		}
		public string LargeImage
		{
			get {return largeImage;}
			set {largeImage = value;}
		}
		public string ReportList
		{
			get {return reportList;}			
			set {reportList = value;}
		}
		public string ViewPresentationKey
		{
			get {return viewPresentationKey;}
			set {viewPresentationKey = value;}
		}
		/// <summary>
		/// Whether the view is the active one; the selected controller is the one whose view is.
		/// </summary>
		public bool ActiveState { get; set; }
	}
}
