/*
 * Renames saved presentation layouts to "Estándar" as a database update step. The constructor
 * fills a table of view descriptor keys and their current presentation names, plus one
 * parameterized UPDATE. Update runs the base step first, then runs that UPDATE once per pair on
 * the shared connection. A failure stops the remaining renames and is reported in a message box
 * instead of being thrown.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Opus.Modulo1.DatabaseUpdate
{
	/// <summary>
	/// Estrategia del update de BD
	/// </summary>
	public class Strategy_7_0_0_13 : ModuloUnoUpdateStrategy
	{
		/// <summary>
		/// Keys are view descriptor names; values are the presentation name to replace. A row
		/// changes only when both match, so rows with any other name are left as they are.
		/// </summary>
		private readonly IDictionary<string, string> prs;
		private readonly string updateQuery;

		/// <summary>
		/// Estrategia del update de BD
		/// </summary>
		public override void Update(string version)
		{
			// The base update runs first; the rename runs after it on the same connection.
			base.Update(version);
			ActualizarTablaControlPresentation();
		}

		/// <summary>
		/// Esta tabla depreque guarda los nombres de llave de cada vista de presupuesto
		/// que tiene el proyecto, al renombrar las vistas todo lo necesario es actualizar esta tabla.
		/// </summary>
		private void ActualizarTablaControlPresentation()
		{
			// One try wraps the whole loop. The first failing command skips every later pair, and
			// because the exception is swallowed, Update still returns normally.
			try
			{
				foreach (var item in prs)
				{
					// A fresh command per pair keeps the three parameters from piling up across
					// iterations.
					SqlCommand updateCommand = new SqlCommand(updateQuery, connection);
					// Example: "vistaAnalisisDeEstimacion" maps to "Estandar", so its row is
					// renamed to "Estándar", which differs only by the accent.
					updateCommand.Parameters.AddWithValue("@name", "Estándar");
					updateCommand.Parameters.AddWithValue("@descriptorName", item.Key);
					updateCommand.Parameters.AddWithValue("@presentationKey", item.Value);
					updateCommand.ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show("No se pudo actualizar las presentaciones del proyecto. \nError en: " + ex.Message, System.Windows.Forms.Application.ProductName);
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Strategy_7_0_0_13()
		{
			// A collection initializer calls Add, so a repeated key would throw here when the
			// strategy is constructed.
			prs = new Dictionary<string, string>
			{
				{ "vistaPresupuesto", "Hoja de presupuesto" },
				{ "vistaProgramaDeObra", "Programa de obra" },
				{ "vistaDesgloseRecursoTodos", "Desglose - Todos" },
				{ "vistaDesgloseRecursoMateriales", "Desglose - Material" },
				{ "vistaDesgloseRecursoManoDeObra", "Desglose - Mano de obra" },
				{ "vistaDesgloseRecursoHerramienta", "Desglose - Herramienta" },
				{ "vistaDesgloseRecursoEquipo", "Desglose - Equipo" },
				{ "vistaDesgloseRecursoAuxiliares", "Desglose - Auxiliar" },
				{ "vistaDesgloseRecursoConceptos", "Desglose - Matriz" },
				{ "vistaDesgloseRecursoFletes", "Desglose - Flete" },
				{ "vistaDesgloseRecursoContratos", "Desglose - Subcontrato" },
				{ "vistaConceptos", "Conceptos" },
				{ "vistaDesglosePersonalIndirectos", "Desglose de personal en indirectos" },
				{ "vistaPersonalEnIndirectos", "Personal en indirectos" },
				{ "vistaExplosionDeInsumos", "Explosión de insumos" },
				{ "vistaProgramaDeSuministros", "Programa de suministros" },

				{ "vistaRecursosTodos", "Todos" },
				{ "vistaRecursosMateriales", "Materiales" },
				{ "vistaRecursosManoObra", "Mano de obra" },
				{ "vistaRecursosHerramienta", "Herramienta" },
				{ "vistaRecursosEquipo", "Equipo" },
				{ "vistaRecursosAuxiliar", "Auxiliares" },
				{ "vistaRecursosConcepto", "Matrices" },
				{ "vistaFletes", "Fletes" },
				{ "vistaRecursosContrato", "Trabajos" },

				{ "vistaEstimaciones", "Estimaciones" },
				{ "vistaAnalisisDeEstimacion", "Estandar" },
				{ "vistaExplosionDeEstimacion", "Estandar" },

				{ "vistaEscalatorias", "Escalatorias" },
				{ "vistaConceptosFueraDeCatalogo", "Conceptos fuera de catálogo" },
				{ "vistaAnalisisDeEscalatoria", "Estandar" },
				{ "vistaEscalatoriaConceptos", "Estandar" },
				{ "vistaEscalatoriaExplosion", "Explosión de insumos" },
			};

			updateQuery = "UPDATE ControlPresentation " +
				"SET Name = @name " +
				"WHERE DescriptorName = @descriptorName " +
				" AND Name = @presentationKey ";
		}
	}
}
