/*
 * Declares a contract of one read-only flag and methods keyed by integer oids, dates and decimals,
 * with all behavior left to implementations. ObtieneTipoDeDistribucion and SetViewType read and
 * set a value of the flags enum from Opus.Gantt.JalreRex.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Opus.Gantt.JalreRex;

namespace Opus.Gantt
{
	public interface IOPUSGantt
	{
		bool GanttVisible { get; }

		void CreaTarea(DateTime startDrawedDate, DateTime endDrawedDate);

		void MostrarDialogoDependencias(int oidDesde, int oidHacia);

		void ArmaVinculo(int oidFuente, int oidDestino, string vinculo, DateTime nuevaFechaInicio, DateTime nuevaFechaFin);

		void EditarElemento();

		void MueveTarea(DateTime fechaInicio);

		/// <summary>
		/// This overload takes a DataRow; the next takes an int oid, and both take the same
		/// auxiliary list.
		/// </summary>
		string ArmaTextoStatusBar(DataRow fila, List<object> datosAuxiliares);

		string ArmaTextoStatusBar(int oid, List<object> datosAuxiliares);

		string GetCantidadProgramadaString(int oid, DateTime dateTime);

		decimal AdaptaValorEnCeldaAEdicion(decimal valor);

		void AjustaDistribucion(decimal valor, DateTime dateTime);

		decimal ObtieneRemanente(int oid);

		bool PuedoEditar(int oid);

		void CambiaEsfuerzo(double newWork);

		TipoDeDistribucionEnGantt ObtieneTipoDeDistribucion();

		void SetViewType(TipoDeDistribucionEnGantt type);
	}
}
