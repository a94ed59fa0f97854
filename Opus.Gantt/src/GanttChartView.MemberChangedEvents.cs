/*
 * Declares the designer-visible notification events of the Gantt chart control, one for each
 * bindable member plus one for the completion of a data-bound operation. Each event is paired with
 * a protected virtual On method. Every one of those methods has an empty body here, so calling one
 * does nothing unless a subclass overrides it. The events carry no shared state beyond their own
 * handler lists. The Properties window groups them all under the Data category and shows each
 * one's Description text, whatever the surrounding region label says.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace Opus.Gantt
{
    public partial class GanttChartView : UserControl, INotifyPropertyChanged
    {
        #region PlannedWorkMemberChanged Event
        /// <summary>
        /// Category("Data") places this event in the Data group of the Properties window's event
        /// list, and the Description string is the help text the designer shows when the event is
        /// selected.
        /// </summary>
        [Category("Data"), Description("Occurs when the completed work member of the control is changed")]
        public virtual event EventHandler CompletedWorkMemberChanged;

        /// <summary>
        /// The empty body makes this a pure extension point: a subclass override may skip calling
        /// base without losing any behaviour, because the base version has no effect.
        /// </summary>
        protected virtual void OnPlannedWorkMemberChanged()
        {
        }
        #endregion

        #region CompletedWorkMemberChanged Event
        /// <summary>
        /// Until a handler is attached, the event's delegate is null, so code in this class that
        /// raises it must check for null or use the null-conditional invoke.
        /// </summary>
        [Category("Data"), Description("Occurs when the planned completed work member of the control is changed")]
        public virtual event EventHandler PlannedCompletedWorkMemberChanged;

        /// <summary>
        /// Protected, so only this control and its subclasses can call it; outside code can only
        /// subscribe to or unsubscribe from the public event.
        /// </summary>
        protected virtual void OnCompletedWorkMemberChanged()
        {
        }
        #endregion

        #region PlannedCompletedWorkMemberChanged Event

        /// <summary>
        /// The event with the matching name is declared under the preceding region, so this region
        /// holds only the method.
        /// </summary>
        protected virtual void OnPlannedCompletedWorkMemberChanged()
        {
        }
        #endregion

        #region ResourcesMemberChanged Event

        /// <summary>
        /// Because the event is virtual, a subclass may override it with its own add and remove
        /// accessors. Handlers attached through such an override are stored wherever that override
        /// keeps them.
        /// </summary>
        [Category("Data"), Description("Occurs when the resources member of the control is changed")]
        public virtual event EventHandler ResourcesMemberChanged;

        /// <summary>
        /// Calling this method raises nothing here; any notification would have to come from an
        /// override.
        /// </summary>
        protected virtual void OnResourcesMemberChanged()
        {
        }
        #endregion

        #region BarTextMemberChanged Event

        protected virtual void OnBarTextMemberChanged()
        {
        }

        /// <summary>
        /// Declaring the event after its On method changes nothing, since member order inside a
        /// class has no effect in C#.
        /// </summary>
        [Category("Data"), Description("Occurs when the bar text member of the control is changed")]
        public virtual event EventHandler BarTextMemberChanged;
        #endregion

        #region LeftTextMemberChanged Event

        protected virtual void OnLeftTextMemberChanged()
        {
        }
        /// <summary>
        /// A derived class cannot invoke this event's delegate directly; only code inside
        /// GanttChartView can raise it.
        /// </summary>
        [Category("Data"), Description("Occurs when the left text member of the control is changed")]
        public virtual event EventHandler LeftTextMemberChanged;
        #endregion

        #region TopTextMemberChanged Event

        protected virtual void OnTopTextMemberChanged()
        {
        }
        [Category("Data"), Description("Occurs when the top text member of the control is changed")]
        public virtual event EventHandler TopTextMemberChanged;
        #endregion

        #region BottomTextMemberChanged Event
        [Category("Data"), Description("Occurs when the bottom text member of the control is changed")]
        public virtual event EventHandler BottomTextMemberChanged;

        protected virtual void OnBottomTextMemberChanged()
        {
        }
        #endregion

        #region PredecessorsMemberChanged Event

        protected virtual void OnPredecessorsMemberChanged()
        {
        }
        /// <summary>
        /// Handlers use the standard EventHandler signature and receive the sender and an
        /// EventArgs, so they get no detail about the new member value.
        /// </summary>
        [Category("Data"), Description("Occurs when the predecessors member of the control is changed")]
        public virtual event EventHandler PredecessorsMemberChanged;
        #endregion

        #region InterruptionsMemberChanged Event

        protected virtual void OnInterruptionsMemberChanged()
        {
        }
        /// <summary>
        /// A raised multicast event calls its handlers in the order they were added. An exception
        /// in one handler stops the ones after it.
        /// </summary>
        [Category("Data"), Description("Occurs when the interruptions member of the control is changed")]
        public virtual event EventHandler InterruptionsMemberChanged;
        #endregion

        #region PlannedInterruptionsMemberChanged Event

        [Category("Data"), Description("Occurs when the planned interruptions member of the control is changed")]
        public virtual event EventHandler PlannedInterruptionsMemberChanged;

        protected virtual void OnPlannedInterruptionsMemberChanged()
        {
        }
        #endregion

        #region ParentPenMemberChanged Event
        /// <summary>
        /// This starts the pen group: parent, regular, planned, interruption and
        /// planned-interruption variants each have their own event.
        /// </summary>
        [Category("Data"), Description("Occurs when the Gantt Chart parent pen member of the control is changed")]
        public virtual event EventHandler ParentPenMemberChanged;

        /// <summary>
        /// Empty like the other On methods, so assigning the matching member produces no callback
        /// unless a subclass adds one.
        /// </summary>
        protected virtual void OnParentPenMemberChanged()
        {
        }
        #endregion

        #region PenMemberChanged Event

        protected virtual void OnPenMemberChanged()
        {
        }
        [Category("Data"), Description("Occurs when the Gantt Chart pen member of the control is changed")]
        public virtual event EventHandler PenMemberChanged;
        #endregion

        #region PlannedPenMemberChanged Event

        [Category("Data"), Description("Occurs when the planned Gantt Chart pen member of the control is changed")]
        public virtual event EventHandler PlannedPenMemberChanged;

        protected virtual void OnPlannedPenMemberChanged()
        {
        }
        #endregion

        #region InterruptionPenMemberChanged Event

        protected virtual void OnInterruptionPenMemberChanged()
        {
        }
        [Category("Data"), Description("Occurs when the Gantt Chart interruption pen member of the control is changed")]
        public virtual event EventHandler InterruptionPenMemberChanged;
        #endregion

        #region PlannedInterruptionPenMemberChanged Event

        protected virtual void OnPlannedInterruptionPenMemberChanged()
        {
        }
        [Category("Data"), Description("Occurs when the planned Gantt Chart interruption pen member of the control is changed")]
        public virtual event EventHandler PlannedInterruptionPenMemberChanged;
        #endregion

        #region ParentWorkBrushMemberChanged Event
        /// <summary>
        /// This starts the brush group, which follows the same pairing pattern as the pens.
        /// </summary>
        [Category("Data"), Description("Occurs when the Gantt Chart parent work brush member of the control is changed")]
        public virtual event EventHandler ParentWorkBrushMemberChanged;

        protected virtual void OnParentWorkBrushMemberChanged()
        {
        }
        #endregion

        #region WorkBrushMemberChanged Event

        protected virtual void OnWorkBrushMemberChanged()
        {
        }
        [Category("Data"), Description("Occurs when the Gantt Chart work brush member of the control is changed")]
        public virtual event EventHandler WorkBrushMemberChanged;
        #endregion

        #region PlannedWorkBrushMemberChanged Event
        [Category("Data"), Description("Occurs when the planned Gantt Chart work brush member of the control is changed")]
        public virtual event EventHandler PlannedWorkBrushMemberChanged;

        protected virtual void OnPlannedWorkBrushMemberChanged()
        {
        }
        #endregion

        #region InterruptionBrushMemberChanged Event
        [Category("Data"), Description("Occurs when the Gantt Chart interruption brush member of the control is changed")]
        public virtual event EventHandler InterruptionBrushMemberChanged;

        protected virtual void OnInterruptionBrushMemberChanged()
        {
        }
        #endregion

        #region PlannedInterruptionBrushMemberChanged Event
        [Category("Data"), Description("Occurs when the planned Gantt Chart interruption brush member of the control is changed")]
        public virtual event EventHandler PlannedInterruptionBrushMemberChanged;

        protected virtual void OnPlannedInterruptionBrushMemberChanged()
        {
        }
        #endregion
        #region CompletedWorkBrushMemberChanged Event
        /// <summary>
        /// The On method for this event is declared in the next region, next to the planned
        /// variant's method.
        /// </summary>
        [Category("Data"), Description("Occurs when the Gantt Chart completed work brush member of the control is changed")]
        public virtual event EventHandler CompletedWorkBrushMemberChanged;
        #endregion

        #region PlannedCompletedWorkBrushMemberChanged Event
        [Category("Data"), Description("Occurs when the planned Gantt Chart completed work brush member of the control is changed")]
        public virtual event EventHandler PlannedCompletedWorkBrushMemberChanged;

        /// <summary>
        /// This belongs to the event declared in the preceding region, not to the one declared just
        /// above.
        /// </summary>
        protected virtual void OnCompletedWorkBrushMemberChanged()
        {
        }

        /// <summary>
        /// Also has an empty body; the two completed-work brush methods are independent, and
        /// neither calls the other.
        /// </summary>
        protected virtual void OnPlannedCompletedWorkBrushMemberChanged()
        {
        }
        #endregion

        #region AssignmentsBrushMemberChanged Event

        /// <summary>
        /// Assignments, bar texts, left, top and bottom texts and critical remainings each get a
        /// brush event and a font event. Subscribers that care about both must attach to both.
        /// </summary>
        [Category("Data"), Description("Occurs when the assignments Gantt Chart brush member of the control is changed")]
        public virtual event EventHandler AssignmentsBrushMemberChanged;

        protected virtual void OnAssignmentsBrushMemberChanged()
        {
        }
        #endregion

        #region AssignmentsFontMemberChanged Event

        /// <summary>
        /// The font event is separate from the brush event, so one can be handled without reacting
        /// to the other.
        /// </summary>
        [Category("Data"), Description("Occurs when the assignments Gantt Chart font member of the control is changed")]
        public virtual event EventHandler AssignmentsFontMemberChanged;

        protected virtual void OnAssignmentsFontMemberChanged()
        {
        }
        #endregion
        #region BarTextsBrushMemberChanged Event
        /// <summary>
        /// The Description writes barTexts in lower camel case; the designer shows that string
        /// exactly as written.
        /// </summary>
        [Category("Data"), Description("Occurs when the barTexts Gantt Chart brush member of the control is changed")]
        public virtual event EventHandler BarTextsBrushMemberChanged;

        protected virtual void OnBarTextsBrushMemberChanged()
        {
        }
        #endregion

        #region BarTextsFontMemberChanged Event

        [Category("Data"), Description("Occurs when the barTexts Gantt Chart font member of the control is changed")]
        public virtual event EventHandler BarTextsFontMemberChanged;

        protected virtual void OnBarTextsFontMemberChanged()
        {
        }
        #endregion

        #region LeftTextsBrushMemberChanged Event
        [Category("Data"), Description("Occurs when the leftTexts Gantt Chart brush member of the control is changed")]
        public virtual event EventHandler LeftTextsBrushMemberChanged;

        protected virtual void OnLeftTextsBrushMemberChanged()
        {
        }
        #endregion

        #region LeftTextsFontMemberChanged Event

        [Category("Data"), Description("Occurs when the leftTexts Gantt Chart font member of the control is changed")]
        public virtual event EventHandler LeftTextsFontMemberChanged;

        protected virtual void OnLeftTextsFontMemberChanged()
        {
        }
        #endregion

        #region TopTextsBrushMemberChanged Event

        [Category("Data"), Description("Occurs when the topTexts Gantt Chart brush member of the control is changed")]
        public virtual event EventHandler TopTextsBrushMemberChanged;

        protected virtual void OnTopTextsBrushMemberChanged()
        {
        }
        #endregion

        #region TopTextsFontMemberChanged Event

        [Category("Data"), Description("Occurs when the topTexts Gantt Chart font member of the control is changed")]
        public virtual event EventHandler TopTextsFontMemberChanged;

        protected virtual void OnTopTextsFontMemberChanged()
        {
        }
        #endregion

        #region BottomTextsBrushMemberChanged Event
        [Category("Data"), Description("Occurs when the bottomTexts Gantt Chart brush member of the control is changed")]
        public virtual event EventHandler BottomTextsBrushMemberChanged;

        protected virtual void OnBottomTextsBrushMemberChanged()
        {
        }
        #endregion

        #region BottomTextsFontMemberChanged Event
        [Category("Data"), Description("Occurs when the bottomTexts Gantt Chart font member of the control is changed")]
        public virtual event EventHandler BottomTextsFontMemberChanged;

        protected virtual void OnBottomTextsFontMemberChanged()
        {
        }
        #endregion
            #region CriticalRemainingsTextBrushMemberChanged Event
        /// <summary>
        /// The designer shows "remainings" in the Description text even though the event name
        /// begins with CriticalRemainingsText.
        /// </summary>
        [Category("Data"), Description("Occurs when the remainings Gantt Chart brush member of the control is changed")]
        public virtual event EventHandler CriticalRemainingsTextBrushMemberChanged;

        protected virtual void OnCriticalRemainingsTextBrushMemberChanged()
        {
        }
        #endregion

        #region CriticalRemainingsTextFontMemberChanged Event

        [Category("Data"), Description("Occurs when the remainings Gantt Chart font member of the control is changed")]
        public virtual event EventHandler CriticalRemainingsTextFontMemberChanged;

        protected virtual void OnCriticalRemainingsTextFontMemberChanged()
        {
        }
        #endregion

        #region GanttImageIndexMemberChanged Event
        /// <summary>
        /// This is the notification for the image index member; its handler receives no index
        /// value, only sender and EventArgs.
        /// </summary>
        [Category("Data"), Description("Occurs when the Gantt Chart image index member of the control is changed")]
        public virtual event EventHandler GanttImageIndexMemberChanged;

        protected virtual void OnGanttImageIndexMemberChanged()
        {
        }
        #endregion

        #region MarkersMemberChanged Event

        /// <summary>
        /// The markers event follows the same empty On method pattern as the member events above
        /// it.
        /// </summary>
        [Category("Data"), Description("Occurs when the Gantt Chart markers member of the control is changed")]
        public virtual event EventHandler MarkersMemberChanged;

        protected virtual void OnMarkersMemberChanged()
        {
        }
        #endregion

        #region DataBindingComplete Event

        /// <summary>
        /// Unlike the member events, the Description ties this one to the completion of a
        /// data-bound operation rather than to a member assignment.
        /// </summary>
        [Category("Data"), Description("Occurs when a data bound operation complete")]
        public virtual event EventHandler DataBindingComplete;

        /// <summary>
        /// With an empty body, nothing in this class notifies DataBindingComplete subscribers. A
        /// subclass override can raise its own notifications, but it cannot invoke this event's
        /// delegate directly.
        /// </summary>
        protected virtual void OnDataBindingComplete()
        {
        }
        #endregion
    }
}
