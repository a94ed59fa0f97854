/*
 * Six values numbered zero to five, with None as the zero default.
 */
namespace Opus.Gantt.ResourceLoad
{
	public enum ResourceLoadChartHitTestType
	{
		None = 0,
		HeaderScale = 1,
		HeaderUnit = 2,
		WorkLoadArea = 3,
		WorkOverloadArea = 4,
		CompletedWorkArea = 5
	}
}
