/*
 * Read-only result of a dependency hit test. It carries the row, its predecessor row, the
 * dependency type and the hit-test kind. Only code in the same assembly can construct it and fill
 * its internal fields.
 */
using System;
namespace Opus.Gantt
{
	public class DependencyHitTestInfo
	{
		internal int rowIndex;
		internal int predecessorRowIndex;
		internal DependencyType dependencyType;
		internal GanttChartDependencyHitTestType type;

		public int RowIndex
		{
			get
			{
				return rowIndex;
			}
		}
		public int PredecessorRowIndex
		{
			get
			{
				return predecessorRowIndex;
			}
		}
		public DependencyType DependencyType
		{
			get
			{
				return dependencyType;
			}
		}
		public GanttChartDependencyHitTestType Type
		{
			get
			{
				return type;
			}
		}
		internal DependencyHitTestInfo()
		{
		}
	}
}
