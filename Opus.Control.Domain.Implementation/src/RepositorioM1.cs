/*
 * Maps TipoRecurso to a local resource numbering and answers resource lookups for a project.
 * ObtenerRecursosComponenteParaF5 builds a script text for a PcHorasConnection opened with the
 * project id, runs it through OleDb and hands the reader to CargaRecursosComponenteParaF5. Any
 * exception from that step comes out as Opus.Core.DatabaseException, and the connection is closed
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using NHibernate;
using JalreRex.Domain;
using Opus.Control.Domain.Recursos;
using JalreRex.Data;
using NHibernate.Exceptions;
using NHibernate.Linq;

namespace Opus.Control.Domain.Implementation
{
	public partial class RepositorioM1
	{
		/// <summary>
		/// Ninguno is what ObtieneTipoDeRecursoM1 returns for any type it does not map.
		/// </summary>
		private enum TipoDeRecursoM1
		{
			Ninguno = 0,
			Material = 1,
			ManoDeObra = 2,
			Herramienta = 3,
			Equipo = 4,
			EquipoCostoHorario = 5,
			Auxiliar = 6,
			Concepto = 7,
			Contrato = 8,
			CargoFijo = 9,
			Flete = 10,
		}

		private IDataSessionProvider _sessionProvider;
		private string _projectId;

		public RepositorioM1(string projectSessionId)
		{
			_projectId = projectSessionId;
		}

		protected IDataSessionProvider SessionProvider
		{
			get
			{
				return _sessionProvider;
			}
			set
			{
				_sessionProvider = value;
			}
		}

		protected string ProjectId
		{
			get
			{
				return _projectId;
			}
			set
			{
				_projectId = value;
			}
		}

		public IList<RecursoF5> ObtenerRecursoParaBusqueda(TipoRecurso tipoOriginal, string filtro, bool busquedaInicio, bool todasLasPalabras, int campoBusqueda)
		{
			var tipo = ObtieneTipoDeRecursoM1(tipoOriginal);

			// Only CampoBusquedaRecurso.ClaveDescripcion is dispatched. Every other field value
			// returns null.
			switch ((CampoBusquedaRecurso)campoBusqueda)
			{
				case CampoBusquedaRecurso.ClaveDescripcion:
					return ObtenerRecursoParaBusquedaClaveDescripcion(tipo, filtro, busquedaInicio, todasLasPalabras);
			}

			return null;
		}

		private IList<RecursoF5> ObtenerRecursoParaBusquedaClaveDescripcion(TipoDeRecursoM1 tipo, string filtro, bool busquedaInicio, bool todasLasPalabras)
		{
			return null;
		}

		public IList<RecursoComponenteF5> ObtenerRecursosComponenteParaF5(int matrizId)
		{
			// string.Format replaces every {0} with matrizId. When matrizId > 0 the conditional
			// pieces add more {0} markers. For matrizId 5 the script filters modulo=5, sets
			// SUBMATRIZ to (detalle(5)) and appends + ' //' + nombre(5) to the root label. For 0
			// it uses grupo(MATRIZ) and adds no suffix. Any literal brace added to this text must
			// be doubled, or Format throws.
			string sql = string.Format("DECLARE MATRIZ integer; DECLARE SUBMATRIZ integer; DECLARE RECURSOS cursor; " +
										"BEGIN " +
										"nombre(u) = RELLENA(((instr(u, '_', -1, 1) + 1)),13,' '); " +
										"submatriz(c) = if((c - 1) then submatriz((c - 1)) + ' ' else '' endif + c + if(actividad_detalle_componente(c) and detalle(actividad_detalle_componente(c)) then ' ' + nombre(detalle(actividad_detalle_componente(c)).Informacionadicional) else '' endif + if " +
			"(unidades_de_producto(c) > 1 then ' Mult:' + unidades_de_producto(c) else '' endif + if rendimiento_del_recurso(c) > 0 and duracion_inicial(c) and unidades_de_la_actividad(c) > 0 then " +
			"' Rendim: ' + arredondar(1 / (rendimiento_del_recurso(c) / (duracion_inicial(c) * unidades_de_la_actividad(c))), 10) else '' endif + if grupo(c) then ' Matriz:' + grupo(c) else '' endif + if concepto_contenido_del_contratista(c) > 0 " +
			"then ' Cantidad Total:' + concepto_contenido_del_contratista(c) else '' endif)); " +
			"let RECURSOS := ejecuta( resrecursos(modulo) where (modulo={0}) , resrecursos ) do begin " +
			"let MATRIZ := obten(RECURSOS, 'Id', 0); " +
			"let SUBMATRIZ := " + (matrizId > 0 ? "(detalle({0}))" : "grupo(MATRIZ)") + "; " +
			"if SUBMATRIZ#MATRIZ then " +
			"	if submatriz(MATRIZ) then " +
			"		etiqueta(submatriz(MATRIZ)) " +
			"	else " +
			"		etiqueta(partidaraiz()) " + (matrizId > 0 ? "+ ' //' + nombre({0})" : "") +
			"	endif " +
			"else " +
			"	etiqueta(MATRIZ) " +
			"endif " +
			"end ",
			matrizId.ToString());

			var cmdQuery = new OleDbCommand(sql, new PcHorasConnection(ProjectId));

			try
			{
				// The reader is consumed inside the try, so CargaRecursosComponenteParaF5 must
				// read all rows before returning, because the finally block then closes the
				// connection.
				var reader = cmdQuery.ExecuteReader();

				return CargaRecursosComponenteParaF5(reader);
			}
			catch (Exception ex)
			{
				throw new Opus.Core.DatabaseException();
			}
			finally
			{
				// The connection is closed only when it is open, so a failure before opening does
				// not cause a second close attempt.
				if (cmdQuery.Connection != null && cmdQuery.Connection.State == ConnectionState.Open)
					cmdQuery.Connection.Close();
			}
		}

		private TipoDeRecursoM1 ObtieneTipoDeRecursoM1(TipoRecurso tipoOriginal)
		{
			switch (tipoOriginal)
			{
				case TipoRecurso.Auxiliar: return TipoDeRecursoM1.Auxiliar;
				case TipoRecurso.Concepto: return TipoDeRecursoM1.Concepto;
				case TipoRecurso.Contrato: return TipoDeRecursoM1.Contrato;
				case TipoRecurso.Equipo: return TipoDeRecursoM1.Equipo;
				case TipoRecurso.Herramienta: return TipoDeRecursoM1.Herramienta;
				case TipoRecurso.Material: return TipoDeRecursoM1.Material;
				case TipoRecurso.ManoDeObra: return TipoDeRecursoM1.ManoDeObra;
				// CostosIndirectos maps to CargoFijo. TipoRecurso.CargoFijo, MO and any other
				// value not listed fall through to Ninguno.
				case TipoRecurso.CostosIndirectos: return TipoDeRecursoM1.CargoFijo;
				default: return TipoDeRecursoM1.Ninguno;
			}
		}
	}
}
