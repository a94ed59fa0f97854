using System;

using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;

namespace Fenteto.Gui.Events
{
	/// <summary>
	/// This event is fired to change the text on the application's statusbar
	/// </summary>
	public class ChangeStatusBarTextEvent : CompositePresentationEvent<StatusBarTextEventArgs>
	{
	}

	/// <summary>
	/// this eventargs class is used by the ChangeStatusBarTextEvent event
	/// </summary>
	public class StatusBarTextEventArgs : System.EventArgs
	{
	    /// <summary>
	    /// the text property contains the new text that should be shown on the statusbar
	    /// </summary>
	    public string Text
		{
			// No check is made on the text, so a null or empty value reaches subscribers exactly
			// as given.
			get { return this.m_text; }
			set { this.m_text = value; }
		}
		private string m_text;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="text">text to show</param>
		public StatusBarTextEventArgs(string text)
		{
			this.m_text = text;
		}
	}
}
