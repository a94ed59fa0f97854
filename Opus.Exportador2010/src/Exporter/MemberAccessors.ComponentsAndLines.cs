/*
 * Reads resource components and the budget line tree from the source database through the shared
 * connection and turns them into export records in the class's lists: component rows go to
 * componentCosts, budget lines to budgetLines, groupings to groupers and cloned resources to
 * resources. Budget lines are walked depth first. LoadBudgetLines hands each type-3 line to
 * LoadChildLines, which calls ImportBudgetLine for each child, and that method calls
 * LoadChildLines again for type-1 lines. A counter and two dictionaries passed through this walk
 * number the lines and track resources cloned when lines share a resource under different
 * descriptions. ApplyMatrixYields copies each matrix's yield onto its overhead row.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System;

using Opus.Exportador2010.Cms.Domain;
using Budgeting;
using Data;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Exporter
{
	public partial class MemberAccessors
	{
		#region Metodos Privados

		// *****************************************************************
		// 1.- Importación de Tablas P y F
		// *****************************************************************
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadResourceComponents(bool esPrevio)
		{
			var query = "SELECT * FROM RecursoComponente";
			// When esPrevio is set, only components whose matrix id belongs to a resource of type
			// 5 are read.
			if (esPrevio)
			{
				query = "SELECT * FROM RecursoComponente WHERE MatrizDeRecursosId IN (SELECT DISTINCT RecursoId FROM Recurso WHERE TipoRecurso = 5)";
			}

			foreach (DataRow recursoComponente in ((DatabaseClient)connection).QueryTable(query).Rows)
			{
				// One F record is built for each price row matching the component's matrix id, so
				// several matching rows give several records and none give nothing.
				foreach (TablaP tablaP in FindPriceRowsById(Convert.ToInt32(recursoComponente["MatrizDeRecursosId"])))
				{
					var tablaF = new TablaF();
					if (esPrevio)
					{
						// The key comes from the shared currentId counter, so keys keep rising
						// across calls; the other branch takes the row's Indice instead.
						currentId++;
						SetTablaFClaveNum(tablaF, currentId);
					}
					else
					{
						// In the non-previous pass, price rows with prefix 8 and an empty basic
						// code get no F record.
						if (GetTablaPPrefijo(tablaP) == 8 && Equals(GetTablaPBasico(tablaP), string.Empty))
						{ continue; }

						SetTablaFClaveNum(tablaF, Convert.ToInt32(recursoComponente["Indice"]));
					}

					// The row found by RecursoId fills the composite side (PrefComp, Componente,
					// Costo, TotalMn, TotalMe), while the matched component row fills Pref, Nombre
					// and the three Importe fields.
					var tablaPPadre = FindPriceRowById(Convert.ToInt32(recursoComponente["RecursoId"]));
					SetTablaFPref(tablaF, GetTablaPPrefijo(tablaP));
					SetTablaFNombre(tablaF, tablaP.Nombre);
					SetTablaFPrefComp(tablaF, GetTablaPPrefijo(tablaPPadre));
					SetTablaFComponente(tablaF, tablaPPadre.Nombre);
					SetTablaFNoEle(tablaF, Convert.ToDecimal(recursoComponente["NoElementos"]));
					SetTablaFRendto(tablaF, Convert.ToDecimal(recursoComponente["Rendimiento"]));
					SetTablaFCantidad(tablaF, Convert.ToDecimal(recursoComponente["Cantidad"]));
					SetTablaFExpresion(tablaF, recursoComponente["ExpresionCantidad"].ToString());
					SetTablaFCosto(tablaF, GetTablaPPrecio(tablaPPadre));
					SetTablaFTotalMn(tablaF, GetTablaPTotalMn(tablaPPadre));
					SetTablaFTotalMe(tablaF, GetTablaPTotalMe(tablaPPadre));
					SetTablaFCampoRend(tablaF, string.Empty);
					SetTablaFTipoCh(tablaF, string.Empty);
					SetTablaFImporte(tablaF, GetTablaPPrecio(tablaP));
					SetTablaFImporteMn(tablaF, GetTablaPTotalMn(tablaP));
					SetTablaFImporteMe(tablaF, GetTablaPTotalMe(tablaP));
					SetTablaFExpresionM(tablaF, string.Empty);
					SetTablaFExpresionO(tablaF, string.Empty);
					SetTablaFTipoRend(tablaF, string.Empty);
					SetTablaFCampoRendM(tablaF, string.Empty);
					SetTablaFCampoRendO(tablaF, string.Empty);
					// These flags are read as integers and converted through int, so any non-zero
					// value becomes true.
					SetTablaFDarEndim(tablaF, Convert.ToBoolean(Convert.ToInt32(recursoComponente["DefineRendimientoActividad"])));
					SetTablaFMemoCad(tablaF, string.Empty);
					SetTablaFMarcaAju(tablaF, Convert.ToBoolean(Convert.ToInt32(recursoComponente["ExcluirDelCalculoDePorcentajes"])));

					ShowStatus("Componente: " + GetTablaFComponente(tablaF));
					componentCosts.Add(tablaF);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadBudgetLines()
		{
			// dRegistros maps a budget line id, as a string, to the price row chosen for it;
			// dControlIndex counts key suffixes per line key. Both live only for this one walk.
			IDictionary<string, TablaP> dRegistros = new Dictionary<string, TablaP>();
			IDictionary<string, int> dControlIndex = new Dictionary<string, int>();
			int indexOp = 0;
			// The type-3 rows only seed the walk and get no record of their own; ordering by
			// Indice makes the numbering follow the budget's order.
			string strSql = "SELECT * FROM RenglonDePresupuesto WHERE TipoRenglonPresupuesto = 3 order by Indice";

			foreach (DataRow rowPadre in ((DatabaseClient)connection).QueryTable(strSql).Rows)
			{
				LoadChildLines(rowPadre, ref indexOp, dRegistros, dControlIndex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadChildLines(DataRow rowPadre, ref int indexOp,
				IDictionary<string, TablaP> dRegistros,
				IDictionary<string, int> controlIndex)
		{
			var strSql = String.Format("SELECT * FROM RenglonDePresupuesto WHERE RenglonPadreId = {0} order by Indice", Convert.ToInt32(rowPadre["RenglonDePresupuestoId"]));
			foreach (DataRow rowHijo in ((DatabaseClient)connection).QueryTable(strSql).Rows)
			{
				ImportBudgetLine(rowHijo, ref indexOp, dRegistros, controlIndex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ImportBudgetLine
		(
			DataRow rowHijo,
			ref	int	indexOp,
			IDictionary<string,	TablaP>	nuevosRegistros,
			IDictionary<string, int> controlIndex
		)
		{
			// indexOp is shared by ref through the whole walk, so lines are numbered in preorder.
			// For example, a grouping followed by its first child gives Pre_iduni 1 and 2, PreId
			// 10 and 20.
			indexOp++;
			var tbl1 = new Tabla1
			{
				ObjectId = Convert.ToInt32(rowHijo["RenglonDePresupuestoId"])
			};
			tbl1.Pre_iduni = indexOp;
			tbl1.PreId =  indexOp * 10;
			// Type 2 becomes 0, a concept line; every other type, 1 and 3 included, becomes 1, a
			// grouping.
			tbl1.PreType = Convert.ToInt32(rowHijo["TipoRenglonPresupuesto"]) == 2 ? 0 : 1;
			tbl1.Pre_nivel = Convert.ToInt32(rowHijo["Nivel"]) + 1;
			var tbl1Padre = FindBudgetLineById(Convert.ToInt32(rowHijo["RenglonPadreId"]));
			// When no parent line is found, Pre_idpad is 0.
			tbl1.Pre_idpad = tbl1Padre != null ? tbl1Padre.Pre_iduni : 0;
			tbl1.PreVisibility = "S";
			tbl1.Pre_signo = tbl1.PreType == 0 ? "-" : "+";
			tbl1.Pre_idaux = 0;
			tbl1.Pre_escol = false;

			var tablaP = ResolveResource(rowHijo, nuevosRegistros, controlIndex);
			
			// Concept lines show the resource name, groupings the line key; either falls back to
			// an empty string.
			tbl1.PreComment = tbl1.PreType == 0
				? tablaP != null ? tablaP.Nombre : string.Empty
				: rowHijo["ClaveDeRenglon"].GetType() != typeof(System.DBNull) ? rowHijo["ClaveDeRenglon"].ToString() : string.Empty;
			tbl1.Pre_exp = rowHijo["ExpresionCantidad"].ToString();
			tbl1.PreVolume = Convert.ToDecimal(rowHijo["Cantidad"]);
			tbl1.PrePrice = Convert.ToDecimal(rowHijo["PrecioUnitario"]);
			tbl1.PreMinimum = Convert.ToDecimal(rowHijo["PrecioUnitarioMonedaNacional"]);
			tbl1.PreMaximum = Convert.ToDecimal(rowHijo["PrecioUnitarioMonedaExtranjera"]);
			tbl1.PreUnitValue = Decimal.Zero;
			tbl1.PreAmount = Decimal.Zero;
			tbl1.PreWbs = string.Empty;
			// Both comment fields are cut to their first 20 characters.
			tbl1.PreCharacteristic1 = rowHijo["Comentarios"].ToString().Length > 20 ?
					rowHijo["Comentarios"].ToString().Substring(0, 20) :
					rowHijo["Comentarios"].ToString();
			tbl1.PreCharacteristic2 = rowHijo["ComentariosExtra"].ToString().Length > 20 ?
					rowHijo["ComentariosExtra"].ToString().Substring(0, 20) :
					rowHijo["ComentariosExtra"].ToString();
			tbl1.PreCharacteristic3 = string.Empty;
			tbl1.Idprop = 0;
			tbl1.PrePackage = false;
			// Groupings carry no quantity here; concept lines repeat their volume.
			tbl1.Pre_aqupro = tbl1.PreType == 1 ? decimal.Zero : tbl1.PreVolume;
			tbl1.Memocad = string.Empty;
			tbl1.Reprog = 0;
		
			ShowStatus(string.Concat("HP: ", tbl1.PreComment));
			// The line is added before the recursion below, so its children follow it in
			// budgetLines.
			budgetLines.Add(tbl1);
			TablaA tablaA = null;
			if (tbl1.PreType == 1)
			{
				tablaA = BuildGrouping(rowHijo, tbl1);
			}
			else if (tbl1Padre != null) 
			{
				// A concept line marks its parent line with "*", replacing the "+" that the parent
				// received as a grouping.
				tbl1Padre.Pre_signo = "*";
				if (Convert.ToBoolean(rowHijo["TipoDePieDePrecios"]))
				{
					// tablaP may be null here when the line has no resource. The overhead
					// percentages are copied only when an overhead row exists for the resource.
					var regCodigoBasico = tablaP != null ? FindOverheadRowById(tablaP.Oid) : null;
					if (regCodigoBasico != null)
					{
						// Each qualifying line overwrites the overhead row's percentages, so when
						// several lines share a resource the last one processed wins.
						PriceMargins margenes = LoadLineOverheads(Convert.ToInt32(rowHijo["RenglonDePresupuestoId"]));
						regCodigoBasico.Indirectos = margenes.GetOfficeIndirect();
						regCodigoBasico.Financia = margenes.GetFinancing();
						regCodigoBasico.Utilidad = margenes.Utilidad;
						regCodigoBasico.Otros = margenes.GetAdditionalCharges();
						regCodigoBasico.Indirecto2 = margenes.GetFieldIndirect();
						regCodigoBasico.Sinporce = " ";
					}
				}
			} 

			FillTaskFromRow(rowHijo, tbl1, tablaP, tablaA);

			// Recursividad
			if (Convert.ToInt32(rowHijo["TipoRenglonPresupuesto"]) == 1)
			{
				// Only type-1 lines recurse; the children of any other type are not read.
				LoadChildLines(rowHijo, ref indexOp, nuevosRegistros, controlIndex);
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		private TablaP ResolveResource
		(DataRow rowHijo,
			IDictionary<string,	TablaP>	nuevosRegistros,
			IDictionary<string, int> controlIndex
		)
		{
			// The result stays null when RecursoConceptoId is DBNull or no price row has that id.
			TablaP tablaP = null;
			TablaP tablaPResult = null;
			int index = 0;

			if (rowHijo["RecursoConceptoId"].GetType() != typeof(System.DBNull))
			{
				tablaP = rowHijo["RecursoConceptoId"].GetType() != typeof(System.DBNull) ? FindPriceRowById(Convert.ToInt32(rowHijo["RecursoConceptoId"])) : null;
				if (tablaP != null)
				{
					// Descriptions are compared after trimming, so spacing differences alone never
					// cause a clone.
					if (tablaP.Descripcio.Trim() != rowHijo["Descripcion"].ToString().Trim())
					{
						var strSql =
								$"SELECT * FROM RenglonDePresupuesto WHERE RecursoConceptoId = {Convert.ToInt32(rowHijo["RecursoConceptoId"])}  ORDER BY Indice";
						System.Data.DataTable rowsDif = ((DatabaseClient)connection).QueryTable(strSql);

						// With more than one line using this resource, a differing description
						// leads to a reused or new clone rather than a rename.
						if (rowsDif.Rows.Count > 1)
						{
							bool encontrado = false;
							foreach (DataRow nodoDif in rowsDif.Rows)
							{
								foreach (KeyValuePair<string, TablaP> nuevoRegistro in nuevosRegistros)
								{
									TablaP tpDif = nuevoRegistro.Value;
									// A clone already registered with the same description is
									// reused if it was registered under this line's id or its Oid
									// equals the resource id.
									if (tpDif.Descripcio.Trim() == rowHijo["Descripcion"].ToString().Trim())
									{
										if (Convert.ToInt32(rowHijo["RenglonDePresupuestoId"]) == Convert.ToInt32(nuevoRegistro.Key) ||
												tpDif.Oid == Convert.ToInt32(rowHijo["RecursoConceptoId"]))
										{
											tablaPResult = tpDif;
											encontrado = true;
											break;
										}
									}
								}

								int idNodo = Convert.ToInt32(nodoDif["RenglonDePresupuestoId"].ToString());
								int idRowHijo = Convert.ToInt32(rowHijo["RenglonDePresupuestoId"].ToString());
								// A new clone is made only for the current line's own row, and
								// only when no clone was reused and its id is not yet registered.
								if (!encontrado && !nuevosRegistros.ContainsKey(nodoDif["RenglonDePresupuestoId"].ToString()) && idNodo == idRowHijo)
								{
									string clave = string.Empty;
									// A key not yet used by any price row is taken as it is;
									// otherwise a per-key counter is appended. For example, if
									// "A01" exists, the first clone is "A01-1" and the next
									// "A01-2".
									if (FindPriceRowByKey(nodoDif["ClaveDeRenglon"].ToString()) == null)
									{
										clave = nodoDif["ClaveDeRenglon"].ToString();
									}
									else
									{
										if (controlIndex.ContainsKey(nodoDif["ClaveDeRenglon"].ToString()))
										{
											controlIndex[nodoDif["ClaveDeRenglon"].ToString()]++;
											index = controlIndex[nodoDif["ClaveDeRenglon"].ToString()];
										}
										else
										{
											index = 1;
											controlIndex.Add(nodoDif["ClaveDeRenglon"].ToString(), index);
										}
										clave = nodoDif["ClaveDeRenglon"].ToString() + '-' + index;
									}
									tablaPResult = CloneResource(tablaP, nodoDif["Descripcion"].ToString().Trim(), clave);

									// Registering the clone under the line id lets later lines
									// with the same description reuse it, and adding it to
									// resources exports it.
									nuevosRegistros.Add(nodoDif["RenglonDePresupuestoId"].ToString(), tablaPResult);
									resources.Add(tablaPResult);
									break;
								}
							}
						}
						else 
						{
							// With at most one line using the resource, the description is changed
							// both in the target P table and on the in-memory row instead of
							// cloning.
							UpdateResourceDescription(rowHijo["Descripcion"].ToString().Trim(), rowHijo["ClaveDeRenglon"].ToString());
							tablaPResult = tablaP;
							tablaPResult.Descripcio = rowHijo["Descripcion"].ToString().Trim();
						}
					} 
					else
					{
						tablaPResult = tablaP;
						// A matching resource is registered under the line id once; repeat visits
						// leave the first entry.
						if (!nuevosRegistros.ContainsKey(rowHijo["RenglonDePresupuestoId"].ToString()))
						{
							nuevosRegistros.Add(rowHijo["RenglonDePresupuestoId"].ToString(), tablaPResult);
						}
					}
				}
			}

			return tablaPResult;
		}
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		private TablaP CloneResource
				(
						TablaP tablaPOriginal,
						string descripcionNueva,
						string clave
				)
		{
			TablaP tablaPClone = new TablaP();
			// Values are copied by position in the two property arrays, with the description and
			// name replaced by the new values.
			PropertyInfo[] properties = tablaPOriginal.GetType().GetProperties();
			PropertyInfo[] propertiesClone = tablaPClone.GetType().GetProperties();

			for (int i = 0; i < properties.Length;i++)
			{
				if (properties[i].Name.ToLower() == "descripcio") 
				{
					tablaPClone.Descripcio = descripcionNueva;
					continue;
				}

				if (properties[i].Name.ToLower() == "nombre")
				{
					tablaPClone.Nombre = clave;
					continue;
				}

				var oldValue = properties[i].GetValue(tablaPOriginal, null);
				// Null values are not copied, so the clone keeps its own defaults for those
				// properties.
				if (oldValue == null)
				{
					continue;
				}

				propertiesClone[i].SetValue(tablaPClone, oldValue, null);
			}

			ShowStatus($"Recurso: {tablaPClone.Nombre}");

			return tablaPClone;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateResourceDescription(string descripcion, string nombre)
		{
			// The target folder is a format string, and the table prefix is filled into it to build
			// the connection string.
			var connectionString = string.Format((string)TargetFolder, TablePrefix);
			var runner = new Dbf.CommandRunner();
			OpenRunnerConnection(runner, connectionString);
			var command = (OleDbCommand)GetRunnerCommand(runner);
			// OleDb binds ? placeholders by position, not by name, so the parameters must be added
			// in this order.
			command.CommandText = string.Format("UPDATE '{0}P' SET Descripcio = ? WHERE Nombre = ?", TablePrefix);
			command.Parameters.AddWithValue("@descripcio", descripcion);
			command.Parameters.AddWithValue("@nombre", nombre);

			// The runner is opened and closed for each call, so each rename uses its own
			// connection.
			ExecuteRunnerCommand(runner, command);
			CloseRunnerConnection(runner);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private TablaA BuildGrouping(DataRow rowHijo, Tabla1 tbl1)
		{
			var tablaA = new TablaA();
			// The grouping is linked to its budget line through the line's Pre_iduni.
			SetTablaAIduni(tablaA, tbl1.Pre_iduni);
			SetTablaAFamilia(tablaA, rowHijo["Familia"].ToString());
			SetTablaACostodir(tablaA, Decimal.Zero);
			SetTablaAPrecio(tablaA, Convert.ToDecimal(rowHijo["PrecioUnitario"]));
			SetTablaAUnidad(tablaA, String.Empty);
			SetTablaANombre(tablaA, tbl1.PreComment);
			SetTablaADesc(tablaA, rowHijo["Descripcion"].ToString());
			SetTablaAPreWbs(tablaA, String.Empty);
			SetTablaAPreciomn(tablaA, Convert.ToDecimal(rowHijo["PrecioUnitarioMonedaNacional"]));
			SetTablaAPreciome(tablaA, Convert.ToDecimal(rowHijo["PrecioUnitarioMonedaExtranjera"]));

			var descripcion = (string)GetTablaADesc(tablaA);
			// The short description is the full description cut to 30 characters.
			SetTablaADesccorta(tablaA, descripcion.Length > 30 ? descripcion.Substring(0, 30) : descripcion);
			ShowStatus(string.Concat("Agrupador: ", tbl1.PreComment));

			groupers.Add(tablaA);
			return tablaA;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyMatrixYields()
		{
			string strSql = "SELECT * FROM MatrizDeRecursos";
			
			foreach (DataRow row in ((DatabaseClient)connection).QueryTable(strSql).Rows)
			{
				TablaN tablaN = FindOverheadRowById(Convert.ToInt32(row["MatrizDeRecursosId"]));
				// A matrix that has no overhead row is skipped and gets no yield.
				if (tablaN == null)
				{ continue; }

				// A yield that is null or DBNull defaults to 1.
				decimal rendimiento = Decimal.One;
				if (row["Rendimiento"] != null && row["Rendimiento"] != DBNull.Value)
				{
					rendimiento = Convert.ToDecimal(row["Rendimiento"]);
				}

				SetTablaNRendmto(tablaN, rendimiento);
			}
		}
		#endregion Metodos
	}
}
