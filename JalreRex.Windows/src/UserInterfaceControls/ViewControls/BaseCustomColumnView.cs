/*
 * Supplies a shared column-name prefix and a prefix test for views with custom columns, leaving
 * column adding, removal and update bracketing to subclasses.
 */
using System;
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
	public abstract class BaseCustomColumnView : ICustomColumnView
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected BaseCustomColumnView()
		{
		}

		public string CustomColumnNamePrefix
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "customColumn_";
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected bool IsCustomColumn(string columnName)
		{
			// Null or empty names return false before StartsWith is reached, so "customColumn_1"
			// matches but "" and "Name" do not.
			return !string.IsNullOrEmpty(columnName) && columnName.StartsWith(this.CustomColumnNamePrefix);
		}

		public abstract IViewCustomColumn AddColumn();

		public abstract void BeginUpdate();

		public abstract void EndUpdate();

		public abstract void RemoveCustomColumns();
	}
}
