/*
 * Lets a derived list lock itself against changes: each way of changing it (clear, add-new,
 * insert, remove, replace) first checks IsReadOnly and throws NotSupportedException while the flag
 * is set. Only subclasses can set the flag, because its setter is protected. Clear and remove set
 * AllowRemove to true for the base call and then put the saved value back. This keeps
 * BindingList's AllowRemove check from refusing the list's own removals when consumers may not
 * remove items.
 */
using System;
using System.ComponentModel;

namespace JalreRex.Commons.Data.BusinessValidation
{
	[Serializable]
	public abstract class ReadOnlyBindingList<C> : BindingList<C>, IBusinessObject
	{
		/// <summary>
		/// Backing flag for IsReadOnly that every changing override checks. It starts false, so a
		/// new list can be edited until a subclass sets the flag.
		/// </summary>
		private bool _isReadOnly;
		public bool IsReadOnly
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _isReadOnly;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			protected set
			{
				_isReadOnly = value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void ClearItems()
		{
			if (IsReadOnly)
			{
				throw new NotSupportedException(Resources.ErrorMessages.GetLocalizedString242());
			}
			// The saved value is put back after the base call, so the list's AllowRemove setting
			// is the same once the clear finishes.
			bool allowRemove = AllowRemove;
			AllowRemove = true;
			base.ClearItems();
			AllowRemove = allowRemove;
		}
		/// <summary>
		/// Guards the AddNew path, which creates and appends a new item. It uses the same message
		/// as InsertItem.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override object AddNewCore()
		{
			if (IsReadOnly)
			{
				throw new NotSupportedException(Resources.ErrorMessages.GetLocalizedString288());
			}
			return base.AddNewCore();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void InsertItem(int index, C item)
		{
			if (IsReadOnly)
			{
				throw new NotSupportedException(Resources.ErrorMessages.GetLocalizedString288());
			}
			base.InsertItem(index, item);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void RemoveItem(int index)
		{
			if (IsReadOnly)
			{
				throw new NotSupportedException(Resources.ErrorMessages.GetLocalizedString470());
			}
			bool allowRemove = AllowRemove;
			AllowRemove = true;
			base.RemoveItem(index);
			AllowRemove = allowRemove;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void SetItem(int index, C item)
		{
			if (IsReadOnly)
			{
				throw new NotSupportedException(Resources.ErrorMessages.GetLocalizedString194());
			}
			base.SetItem(index, item);
		}
		/// <summary>
		/// Reads -1 whatever is assigned, because the setter stores nothing.
		/// </summary>
		public int Oid
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return -1;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void InitializeObject()
		{
			Oid = 0;
		}
	}
}
