/*
 * Four dependency kinds valued zero to three, so an unset value reads as FinishStart.
 */
namespace Opus.Gantt
{
	public enum DependencyType
	{
		FinishStart = 0,
		FinishFinish = 1,
		StartStart = 2,
		StartFinish = 3
	}
}
