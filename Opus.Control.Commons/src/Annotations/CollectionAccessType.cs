/*
 * Bit flags for how code accesses a collection; values combine with bitwise or.
 */
using System;
namespace Opus.Control.Commons.Annotations
{
	[Flags]
	public enum CollectionAccessType
	{
		None = 0,
		Read = 1,
		ModifyExistingContent = 2,
		/// <summary>
		/// Six is ModifyExistingContent (2) plus a 4 bit, so it includes modification.
		/// </summary>
		UpdatedContent = 6
	}
}
