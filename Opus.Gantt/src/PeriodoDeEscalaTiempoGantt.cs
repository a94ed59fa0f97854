/*
 * Six values numbered zero to five; an unset value reads as Ninguno.
 */
namespace Opus.Gantt
{
	public enum PeriodoDeEscalaTiempoGantt
	{
		Ninguno = 0,
		Dia = 1,
		Quincena = 2,
		Semana = 3,
		Mes = 4,
		Anio = 5
	}
}
