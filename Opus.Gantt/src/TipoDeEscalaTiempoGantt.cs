/*
 * Three values with Ninguno at zero, so an unset value reads as Ninguno.
 */
namespace Opus.Gantt
{
	public enum TipoDeEscalaTiempoGantt
	{
		Ninguno = 0,
		Menor = 1,
		Mayor = 2
	}
}
