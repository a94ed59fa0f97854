/*
 * Two values, with None at zero as the default of an unset value.
 */
namespace Opus.Gantt
{
	public enum GanttChartDependencyHitTestType
	{
		None = 0,
		DependencyLine = 1
	}
}
