/*
 * Four values with None last at three, so an unset value reads as Hour.
 */
namespace Opus.Gantt
{
	public enum UpdateScaleType
	{
		Hour = 0,
		Day = 1,
		VisibleScale = 2,
		None = 3
	}
}
