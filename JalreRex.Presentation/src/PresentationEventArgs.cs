/*
 * Carries the control presentation a presentation event refers to. The setter is private, so the
 * presentation is fixed when the args are built.
 */
using System;

namespace JalreRex.Presentation
{
	/// <summary>
	/// Descripción breve de PresentationEventArgs.
	/// </summary>
	public class PresentationEventArgs : EventArgs
	{
		#region Members
		private ControlPresentation presentation;
		#endregion Members
		#region Constructors
		
		/// <summary>
		/// The presentation may be null: PresentationService raises PresentationApplied with null
		/// when it is asked to apply a missing presentation.
		/// </summary>
		public PresentationEventArgs(ControlPresentation presentation)
		{
			Presentation = presentation;
		}
		#endregion Constructors
		#region Properties
		public ControlPresentation Presentation
		{
			get { return presentation; }
			private set { presentation = value; }
		}
		#endregion Properties
	}
}
