/*
 * Declares three Windows Forms controls for a resource load chart: a panel for the chart area, a
 * panel for its time-scale header, and a horizontal scroll bar tied to a current date. Each one
 * keeps a private ResourceLoadChartView reference, shown to callers as a read-only public property
 * and assigned through an internal property, so only code in this assembly can attach a control to
 * a view. Both panels offer a PostPaint event with a protected OnPostPaint hook taking a Graphics
 * and a clip rectangle, and the area adds data-binding member names that each come with a changed
 * event.
 */
using System;using System.ComponentModel;using System.Drawing;

using System.Runtime.InteropServices;using System.Windows.Forms;
using ComponentModel = System.ComponentModel;using Collections = System.Collections;using Drawing = System.Drawing;

namespace Opus.Gantt.ResourceLoad{
	/// <summary>
	/// DefaultProperty makes DataSource the property a designer grid selects first, DefaultEvent
	/// makes PostPaint the event a designer double-click wires up, and ToolboxItem(false) keeps the
	/// panel out of the toolbox.
	/// </summary>
	[ComponentModel.DefaultProperty("DataSource"), ComponentModel.DefaultEvent("PostPaint"), ComponentModel.ToolboxItem(false)]public class ResourceLoadChartArea:Panel
	{
		/// <summary>
		/// One delegate field per member-changed event declared below; those events use explicit
		/// add and remove accessors, so the compiler creates no backing field for them.
		/// </summary>
		private EventHandler handlerIndentLevelMemberChanged;
		private EventHandler handlerStartMemberChanged;
		private EventHandler handlerWorkMemberChanged;
		private EventHandler handlerCompletedWorkMemberChanged;
		private EventHandler handlerResourcesMemberChanged;
		private EventHandler handlerInterruptionsMemberChanged;
		/// <summary>
		/// Delegate field kept apart from the PostPaint event, which also has explicit accessors.
		/// </summary>
		private PaintEventHandler handlerPostPaint;
		/// <summary>
		/// Category("Appearance") lists this event under Appearance in a designer's event grid.
		/// </summary>
		[ComponentModel.Category("Appearance"), ComponentModel.Description("Occurs after the Resource Load Chart area is painted")]public virtual event PaintEventHandler PostPaint{add {

} remove {

}}
		/// <summary>
		/// Single view reference read by the public property and assigned by the internal one.
		/// </summary>
		private ResourceLoadChartView resourceLoadChartView;

		public ResourceLoadChartArea(){

}

		/// <summary>
		/// Browsable(false) hides it from the property grid, and having no setter means code
		/// outside the class can only read it here.
		/// </summary>
		[ComponentModel.Browsable(false)]public ResourceLoadChartView ResourceLoadChartView{get {return default(ResourceLoadChartView);}}

		/// <summary>
		/// Internal, so only types in this assembly can attach or detach the view.
		/// </summary>
		internal ResourceLoadChartView InternalResourceLoadChartView{get {return default(ResourceLoadChartView);} set {

}}

		/// <summary>
		/// AttributeProvider(typeof(IListSource)) lets a designer offer list sources, and
		/// RefreshProperties.Repaint makes the property grid repaint after a change; the object
		/// type accepts any source.
		/// </summary>
		[ComponentModel.Description("Indicates the source of data for the Resource Load Chart view control"), ComponentModel.Category("Data"), ComponentModel.Browsable(false), ComponentModel.AttributeProvider(typeof(IListSource)), ComponentModel.DefaultValue(null), ComponentModel.RefreshProperties(RefreshProperties.Repaint)]public virtual object DataSource{get {return default(object);} set {

}}

		/// <summary>
		/// DataMemberListEditor offers the sub-lists of DataSource for selection; DefaultValue("")
		/// means an empty member is not written out by the designer.
		/// </summary>
		[ComponentModel.Category("Data"), ComponentModel.Browsable(false), ComponentModel.DefaultValue(""), ComponentModel.Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", typeof(Drawing.Design.UITypeEditor)), ComponentModel.Description("Indicates a sub-list of the DataSource to show in the Resource Load Chart view control"), ComponentModel.RefreshProperties(RefreshProperties.Repaint)]public virtual string DataMember{get {return default(string);} set {

}}

		/// <summary>
		/// DefaultValue(true), so the designer serializes this only when it is set to false.
		/// </summary>
		[ComponentModel.Category("Appearance"), ComponentModel.Description("Specifies whether to display completed work marked area in the Resource Load Chart"), ComponentModel.DefaultValue(true)]public virtual bool ShowCompletedWork{get {return default(bool);} set {

}}

		/// <summary>
		/// Hidden from the property grid and given no DefaultValue, so pens and brushes like this
		/// one are set in code rather than in the designer.
		/// </summary>
		[ComponentModel.Browsable(false)]public Brush NonWorkingTimeBrush{get {return default(Brush);} set {

}}

		/// <summary>
		/// Getter only: callers add or replace entries keyed by DayOfWeek but cannot swap in
		/// another dictionary.
		/// </summary>
		[ComponentModel.Browsable(false)]public Collections.Generic.Dictionary<DayOfWeek, Brush> DayOfWeekBrushes{get {return default(Collections.Generic.Dictionary<DayOfWeek, Brush>);}}

		/// <summary>
		/// Keys compare by DateTime ticks, so a key with a time of day does not match midnight of
		/// the same date.
		/// </summary>
		[ComponentModel.Browsable(false)]public Collections.Generic.Dictionary<DateTime, Brush> DateBrushes{get {return default(Collections.Generic.Dictionary<DateTime, Brush>);}}

		[ComponentModel.Browsable(false)]public Pen PeriodLinePen{get {return default(Pen);} set {

}}

		[ComponentModel.Browsable(false)]public Pen NowLinePen{get {return default(Pen);} set {

}}

		[ComponentModel.Browsable(false)]public Brush WorkLoadBrush{get {return default(Brush);} set {

}}

		[ComponentModel.Browsable(false)]public Brush WorkOverloadBrush{get {return default(Brush);} set {

}}

		[ComponentModel.Browsable(false)]public Brush CompletedWorkLoadBrush{get {return default(Brush);} set {

}}

		[ComponentModel.Browsable(false)]public Pen IntervalLinePen{get {return default(Pen);} set {

}}

		[ComponentModel.Browsable(false)]public Pen SpecialIntervalLinePen{get {return default(Pen);} set {

}}

		/// <summary>
		/// DataMemberFieldEditor lists the fields of the bound items for picking; its description
		/// asks for an integer property.
		/// </summary>
		[ComponentModel.Category("Data"), ComponentModel.Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(Drawing.Design.UITypeEditor)), ComponentModel.DefaultValue(""), ComponentModel.Description("Specifies the indent level property name of the databound items (the property type should be integer)")]public virtual string IndentLevelMember{get {return default(string);} set {

}}

		/// <summary>
		/// By its description the named property holds a DateTime or a string.
		/// </summary>
		[ComponentModel.Category("Data"), ComponentModel.Description("Specifies the start property name of the databound items (the property type should be DateTime or string)"), ComponentModel.DefaultValue(""), ComponentModel.Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(Drawing.Design.UITypeEditor))]public virtual string StartMember{get {return default(string);} set {

}}

		/// <summary>
		/// By its description the named property holds a double or a string.
		/// </summary>
		[ComponentModel.Category("Data"), ComponentModel.Description("Specifies the work property name of the databound items (the property type should be double or string)"), ComponentModel.DefaultValue(""), ComponentModel.Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(Drawing.Design.UITypeEditor))]public virtual string WorkMember{get {return default(string);} set {

}}

		/// <summary>
		/// Same accepted types as WorkMember: double or string.
		/// </summary>
		[ComponentModel.Category("Data"), ComponentModel.Description("Specifies the completed work property name of the databound items (the property type should be double or string)"), ComponentModel.DefaultValue(""), ComponentModel.Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(Drawing.Design.UITypeEditor))]public virtual string CompletedWorkMember{get {return default(string);} set {

}}

		/// <summary>
		/// Accepts a single string or a collection of strings per bound item.
		/// </summary>
		[ComponentModel.Category("Data"), ComponentModel.Description("Specifies the resources property name of the databound items (the property type should be string or collection of strings)"), ComponentModel.DefaultValue(""), ComponentModel.Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(Drawing.Design.UITypeEditor))]public virtual string ResourcesMember{get {return default(string);} set {

}}

		/// <summary>
		/// By its description the named property is a dictionary whose keys and values are both
		/// doubles measured in hours.
		/// </summary>
		[ComponentModel.Category("Data"), ComponentModel.Description("Specifies the interruptions property name of the databound items (the property type should be dictionary of double work relative start points in hours-duration and double intervals in hours)"), ComponentModel.DefaultValue(""), ComponentModel.Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(Drawing.Design.UITypeEditor))]public virtual string InterruptionsMember{get {return default(string);} set {

}}

		/// <summary>
		/// Each member-changed event follows the same triple: this event, a protected virtual On
		/// method, and a private handler named after the view.
		/// </summary>
		[ComponentModel.Category("Data"), ComponentModel.Description("Occurs when the indent level member of the control is changed")]public virtual event EventHandler IndentLevelMemberChanged{add {

} remove {

}}
		/// <summary>
		/// Protected virtual, so a subclass can override it to react to the change.
		/// </summary>
		protected virtual void OnIndentLevelMemberChanged(){

}

		/// <summary>
		/// Signature matches EventHandler, so it can be subscribed to any event of that delegate
		/// type.
		/// </summary>
		private void ResourceLoadChartView_IndentLevelMemberChanged(object sender, System.EventArgs e){

}
		[ComponentModel.Category("Data"), ComponentModel.Description("Occurs when the start member of the control is changed")]public virtual event EventHandler StartMemberChanged{add {

} remove {

}}
		protected virtual void OnStartMemberChanged(){

}

		private void ResourceLoadChartView_StartMemberChanged(object sender, System.EventArgs e){

}
		[ComponentModel.Category("Data"), ComponentModel.Description("Occurs when the work member of the control is changed")]public virtual event EventHandler WorkMemberChanged{add {

} remove {

}}
		protected virtual void OnWorkMemberChanged(){

}

		private void ResourceLoadChartView_WorkMemberChanged(object sender, System.EventArgs e){

}
		[ComponentModel.Category("Data"), ComponentModel.Description("Occurs when the completed work member of the control is changed")]public virtual event EventHandler CompletedWorkMemberChanged{add {

} remove {

}}
		protected virtual void OnCompletedWorkMemberChanged(){

}

		private void ResourceLoadChartView_CompletedWorkMemberChanged(object sender, System.EventArgs e){

}
		[ComponentModel.Category("Data"), ComponentModel.Description("Occurs when the resources member of the control is changed")]public virtual event EventHandler ResourcesMemberChanged{add {

} remove {

}}
		protected virtual void OnResourcesMemberChanged(){

}

		private void ResourceLoadChartView_ResourcesMemberChanged(object sender, System.EventArgs e){

}
		[ComponentModel.Category("Data"), ComponentModel.Description("Occurs when the interruptions member of the control is changed")]public virtual event EventHandler InterruptionsMemberChanged{add {

} remove {

}}
		protected virtual void OnInterruptionsMemberChanged(){

}

		private void ResourceLoadChartView_InterruptionsMemberChanged(object sender, System.EventArgs e){

}
		/// <summary>
		/// Hook for the PostPaint event, given the Graphics to draw with and the clip rectangle
		/// that limits the redraw.
		/// </summary>
		protected virtual void OnPostPaint(Graphics graphics, Rectangle clipRectangle){

}

		/// <summary>
		/// Matches the PaintEventHandler signature, taking PaintEventArgs that carry the Graphics
		/// and clip rectangle.
		/// </summary>
		private void ResourceLoadChartView_ResourceLoadChartAreaPaint(object sender, PaintEventArgs e){

}

		/// <summary>
		/// HitTest takes x and y as integers and returns a HitTestInfo; Dispose follows the
		/// standard pattern where disposing is true for an explicit Dispose call and false from a
		/// finalizer.
		/// </summary>
		public HitTestInfo HitTest(int x, int y){return default(HitTestInfo);}	protected override void Dispose(bool disposing){

}

		/// <summary>
		/// Designer-style setup method paired with the components container below.
		/// </summary>
		private void InitializeComponent(){

}

		/// <summary>
		/// Container that designer-created components are added to.
		/// </summary>
		private System.ComponentModel.IContainer components;
	}

	/// <summary>
	/// Same designer attributes as the area panel, but with ScaleType as the default property.
	/// </summary>
	[ComponentModel.DefaultProperty("ScaleType"), ComponentModel.DefaultEvent("PostPaint"), ComponentModel.ToolboxItem(false)]public class ResourceLoadChartHeader:Panel
	{
		private PaintEventHandler handlerPostPaint;
		[ComponentModel.Category("Appearance"), ComponentModel.Description("Occurs after the Resource Load Chart header is painted")]public virtual event PaintEventHandler PostPaint{add {

} remove {

}}
		/// <summary>
		/// Reference read by ResourceLoadChartView and set by InternalResourceLoadChartView, as in
		/// the area panel.
		/// </summary>
		private ResourceLoadChartView resourceLoadChartView;

		public ResourceLoadChartHeader(){

}

		[ComponentModel.Browsable(false)]public ResourceLoadChartView ResourceLoadChartView{get {return default(ResourceLoadChartView);}}

		internal ResourceLoadChartView InternalResourceLoadChartView{get {return default(ResourceLoadChartView);} set {

}}

		/// <summary>
		/// Hidden from the property grid and carrying no DefaultValue.
		/// </summary>
		[ComponentModel.Browsable(false)]public virtual Schedule Schedule{get {return default(Schedule);} set {

}}

		/// <summary>
		/// DefaultValue(ScaleType.Weeks) means only other scale types are written out by the
		/// designer.
		/// </summary>
		[ComponentModel.Category("Appearance"), ComponentModel.Description("Specifies the scale type that is used to display the Resource Load Chart user interface"), ComponentModel.DefaultValue(ScaleType.Weeks)]public virtual ScaleType ScaleType{get {return default(ScaleType);} set {

}}

		/// <summary>
		/// By its description this is pixels per hour, so the 3.0 default spans 72 pixels for a day
		/// and 504 for a week.
		/// </summary>
		[ComponentModel.Category("Appearance"), ComponentModel.Description("Specifies the width (in pixels) of an hour time interval in the Resource Load Chart user interface"), ComponentModel.DefaultValue(3.0F)]public virtual float HourScale{get {return default(float);} set {

}}

		/// <summary>
		/// Delegate type DateTimeFormatDelegate with a null default; the minor-scale property below
		/// is declared the same way.
		/// </summary>
		[ComponentModel.Browsable(false), ComponentModel.DefaultValue(null)]public virtual DateTimeFormatDelegate MajorScaleDateFormatDelegate{get {return default(DateTimeFormatDelegate);} set {

}}

		[ComponentModel.Browsable(false), ComponentModel.DefaultValue(null)]public virtual DateTimeFormatDelegate MinorScaleDateFormatDelegate{get {return default(DateTimeFormatDelegate);} set {

}}

		/// <summary>
		/// Defaults to false, unlike ShowNonworkingDays, which defaults to true.
		/// </summary>
		[ComponentModel.Category("Appearance"), ComponentModel.Description("Specifies whether to display nonworking daytime in the Resource Load Chart"), ComponentModel.DefaultValue(false)]public virtual bool ShowNonworkingDaytime{get {return default(bool);} set {

}}

		[ComponentModel.Category("Appearance"), ComponentModel.Description("Specifies whether to display non working days in the Resource Load Chart"), ComponentModel.DefaultValue(true)]public virtual bool ShowNonworkingDays{get {return default(bool);} set {

}}

		protected virtual void OnPostPaint(Graphics graphics, Rectangle clipRectangle){

}

		/// <summary>
		/// PaintEventHandler signature, mirroring the area panel's paint handler.
		/// </summary>
		private void ResourceLoadChartView_ResourceLoadChartHeaderPaint(object sender, PaintEventArgs e){

}

		public HitTestInfo HitTest(int x, int y){return default(HitTestInfo);}	protected override void Dispose(bool disposing){

}

		private void InitializeComponent(){

}

		private System.ComponentModel.IContainer components;
	}

	/// <summary>
	/// ToolboxItem(false) keeps this scroll bar out of the toolbox, as with both panels.
	/// </summary>
	[ComponentModel.ToolboxItem(false)]public class ResourceLoadChartCurrentDateScrollBar:HScrollBar
	{
		private ResourceLoadChartView resourceLoadChartView;

		public ResourceLoadChartCurrentDateScrollBar(){

}

		/// <summary>
		/// Overrides the inherited RightToLeft property of the scroll bar.
		/// </summary>
		public override RightToLeft RightToLeft{get {return default(RightToLeft);} set {

}}

		[ComponentModel.Browsable(false)]public ResourceLoadChartView ResourceLoadChartView{get {return default(ResourceLoadChartView);}}

		internal ResourceLoadChartView InternalResourceLoadChartView{get {return default(ResourceLoadChartView);} set {

}}

		/// <summary>
		/// DesignerSerializationVisibility.Hidden stops the designer from writing this date into
		/// generated code.
		/// </summary>
		[ComponentModel.Browsable(false), ComponentModel.DesignerSerializationVisibility(ComponentModel.DesignerSerializationVisibility.Hidden)]public virtual System.DateTime CurrentDate{get {return default(System.DateTime);} set {

}}

		/// <summary>
		/// Getter only, so callers cannot assign it here.
		/// </summary>
		[ComponentModel.Browsable(false)]public System.DateTime InitialDate{get {return default(System.DateTime);}}

		protected override void Dispose(bool disposing){

}

		private void InitializeComponent(){

}

		private System.ComponentModel.IContainer components;
	}
}
