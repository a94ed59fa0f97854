/*
 * Four values; None is zero and so is the default of an unset value.
 */
namespace Opus.Gantt
{
	public enum GanttChartHitTestType
	{
		None = 0,
		HeaderScale = 1,
		HeaderUnit = 2,
		TaskArea = 3
	}
}
