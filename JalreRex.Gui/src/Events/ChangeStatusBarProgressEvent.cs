using System;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;


namespace Jalrerex.Gui.Events
{
	/// <summary>
	/// Fired to change the progress of the progressbar on the statusbar of the applicatio
	/// </summary>
	public class ChangeStatusBarProgressEvent : CompositePresentationEvent<StatusBarProgressEventArgs> { }

	/// <summary>
	/// fired to show the progressBar on the statusbar
	/// </summary>
	public class ShowStatusBarProgressEvent : CompositePresentationEvent<StatusBarProgressEventArgs> { }

	/// <summary>
	/// this eventargs class is used by events that have to do with changing the progressbar on the statusbar of the application
	/// </summary>
	public class StatusBarProgressEventArgs : System.EventArgs
	{
	    /// <summary>
        /// Maximum value on Statusbar ProgressBar
        /// </summary>
	    public int Max
        {
            // Neither Max nor Progress is range-checked, so a zero or negative Max is stored as
            // given, and Progress is not held within it.
            get { return p_max; }
            set { p_max = value; }
        }
        private int p_max;

        /// <summary>
        /// Show/Hide the ProgressBar
        /// </summary>
        public bool Status
        {
            get { return status; }
            set { status = value; }
        }
        private bool status;

        /// <summary>
        /// current progress
        /// </summary>
        public int Progress
        {
            get { return p_progress; }
            set { p_progress = value; }
        }
        private int p_progress;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="show">to show or hide the progressbar</param>
        /// <param name="max">maximum value os apply to the progress bar</param>
		public StatusBarProgressEventArgs(bool show, int max) 
		{
			// This constructor leaves Progress at its default of 0, so for example (true, 100)
			// carries a maximum of 100 with progress 0.
			this.status = show;
			this.p_max = max;
		}

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="progress">current value of the progressbar</param>
		public StatusBarProgressEventArgs(int progress)
		{
			// This constructor leaves Status false and Max 0, so handlers of a progress update
			// should read only Progress.
			this.p_progress = progress;
		}
	}
}
