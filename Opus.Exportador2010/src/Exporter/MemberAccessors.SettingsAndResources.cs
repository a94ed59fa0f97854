/*
 * Copies settings from the client, contact, equipment, currency and budget-sheet tables into the
 * TablaC and TablaZ export records, and turns resource rows into TablaP price rows. Each Write
 * method re-reads its source through a Load*Table call and stores values through Set* accessors,
 * mapping columns by name or by row position. LoadResourceRows skips resources whose id is already
 * found, appends new TablaP rows to the shared resources list and, for non-basic resources, TablaN
 * margin rows to overheads. It also hands qualifying equipment rows to BuildEquipmentCosts and
 * ends by storing the additional-charges margin in additionalCharges.
 */
using System;
using System.Data;
using Budgeting;
using Opus.Exportador2010.Cms.Domain;

namespace Exporter
{
    public partial class MemberAccessors
    {
        #region METODOS PRIVADOS PARA ESTA CLASE
        #region Encabezados de divisiones
        //Llena el nombre de la empresa, sus divisiones y las leyendas de firmas
        private void WriteDivisionHeaders(TablaC c, TablaZ z)
        {
            // The company name and the four division columns of the client table go, in that
            // order, to the five Depren fields.
            SetTablaCDepren1(c, ReadString(LoadClientTable(), "Nombre"));
            SetTablaCDepren2(c, ReadString(LoadClientTable(), "Division1"));
            SetTablaCDepren3(c, ReadString(LoadClientTable(), "Division2"));
            SetTablaCDepren4(c, ReadString(LoadClientTable(), "Division3"));
            SetTablaCDepren5(c, ReadString(LoadClientTable(), "Division4"));

            //Indice de control de ciclo foreach
            int ciclo = 0;
            // Contact rows fill the signature slots in the order the table yields them: the first
            // row goes to Ley1/Campo1 and the fifth to Ley5/Campo5. Rows after the fifth match no
            // case and are ignored, and with fewer than five rows the remaining slots are not
            // written.
            foreach (DataRow empresaDivisiones in LoadContactTable().Rows)
            {
                ciclo++;
                string nombre = string.Empty;
                string cargo = string.Empty;

                // A database null comes back as DBNull rather than null, and DBNull.ToString gives
                // an empty string, so such a column also ends up as empty text.
                if (empresaDivisiones["Nombre"] != null)
                {
                    nombre = empresaDivisiones["Nombre"].ToString();
                }
                if (empresaDivisiones["Cargo"] != null)
                {
                    cargo = empresaDivisiones["Cargo"].ToString();
                }

                switch (ciclo)
                {
                    case 1:
                        SetTablaZLey1(z, nombre);
                        SetTablaZCampo1(z, cargo);
                        break;
                    case 2:
                        SetTablaZLey2(z, nombre);
                        SetTablaZCampo2(z, cargo);
                        break;
                    case 3:
                        SetTablaZLey3(z, nombre);
                        SetTablaZCampo3(z, cargo);
                        break;
                    case 4:
                        SetTablaZLey4(z, nombre);
                        SetTablaZCampo4(z, cargo);
                        break;
                    case 5:
                        SetTablaZLey5(z, nombre);
                        SetTablaZCampo5(z, cargo);
                        break;
                }
            }
        }
        #endregion

        #region Parametros de costo de equipo
        //Llena los parametros de equipo y los porcentajes inactivo/en espera por factor
        private void WriteCostParameters(TablaC c, TablaZ z)
        {
            // The premium is divided by 100, so a stored 3 becomes 0.03. The zero check only skips
            // a division whose result would also be zero.
            decimal seguro = ReadDecimal(LoadEquipmentTable(), "PrimaSeguroAnualMoneda1");
            if (seguro != decimal.Zero)
            {
                seguro = seguro / 100;
            }
            SetTablaZSeguro(z, seguro);
            // Cfarg is true only when the calculation type equals 2. Any other value, including a
            // missing one read as a different number, leaves it false.
            SetTablaZCfarg(z, ReadInt(LoadEquipmentTable(), "TipoDeCalculoCargosFijos") == 2);
            // These two values are fixed constants and are not read from any table.
            SetTablaZFhpkw(z, 0.746m);
            SetTablaZHorasdia(z, 24);
            // The comparison is exact and case-sensitive, so only the text "True" turns Regla5 on.
            // That is the text a stored boolean gives through ToString.
            SetTablaCRegla5(c, ReadString(LoadEquipmentTable(), "PermitirAnalisisEnRentaEquipo") == "True");

            // The factor id picks which inactive/standby pair receives the row's percentages. Ids
            // 1 to 9 and 12 go to TablaC, while 10 and 11 go to TablaZ. If two rows share an id,
            // the later row overwrites the earlier one.
            foreach (DataRow factor in LoadEquipmentFactorTable().Rows)
            {
                int factorId = 0;
                if (factor["FactorEquipoCHId"] != null)
                {
                    // A failed TryParse sets factorId to 0, which matches no case, so that row is
                    // skipped.
                    int.TryParse(factor["FactorEquipoCHId"].ToString(), out factorId);
                }

                decimal inactivo = decimal.Zero;
                if (factor["PorcentajeInactivo"] != null)
                {
                    // An unparseable percentage becomes zero, because TryParse sets its out value
                    // to zero on failure.
                    decimal.TryParse(factor["PorcentajeInactivo"].ToString(), out inactivo);
                }

                decimal espera = decimal.Zero;
                if (factor["PorcentajeEnEspera"] != null)
                {
                    decimal.TryParse(factor["PorcentajeEnEspera"].ToString(), out espera);
                }

                switch (factorId)
                {
                    case 1:
                        SetTablaCInacDep(c, inactivo);
                        SetTablaCEspeDep(c, espera);
                        break;
                    case 2:
                        SetTablaCInacInv(c, inactivo);
                        SetTablaCEspeInv(c, espera);
                        break;
                    case 3:
                        SetTablaCInacSeg(c, inactivo);
                        SetTablaCEspeSeg(c, espera);
                        break;
                    case 4:
                        SetTablaCInacMan(c, inactivo);
                        SetTablaCEspeMan(c, espera);
                        break;
                    case 5:
                        SetTablaCInacAlm(c, inactivo);
                        SetTablaCEspeAlm(c, espera);
                        break;
                    case 6:
                        SetTablaCInacOtr(c, inactivo);
                        SetTablaCEspeOtr(c, espera);
                        break;
                    case 7:
                        SetTablaCInacCom(c, inactivo);
                        SetTablaCEspeCom(c, espera);
                        break;
                    case 8:
                        SetTablaCInacLub(c, inactivo);
                        SetTablaCEspeLub(c, espera);
                        break;
                    case 9:
                        SetTablaCInacLla(c, inactivo);
                        SetTablaCEspeLla(c, espera);
                        break;
                    case 10:
                        SetTablaZInacPiez(z, inactivo);
                        SetTablaZEspePiez(z, espera);
                        break;
                    case 11:
                        SetTablaZInacCapi(z, inactivo);
                        SetTablaZEspeCapi(z, espera);
                        break;
                    case 12:
                        SetTablaCInacOtrin(c, inactivo);
                        SetTablaCEspeOtrin(c, espera);
                        break;
                }
            }
        }
        #endregion

        #region Monedas
        //Se agrega la informacion que viene desde Configuracion regional
        private void WriteCurrencyRows(TablaC c)
        {
            // The table is read by position: row 0 holds the Indice flag, row 1 feeds the mn/nac
            // fields and row 2 the me/ext fields. Fewer than three rows throws. The (short) cast
            // unboxes, so Indice must be stored as Int16 or the cast throws.
            SetTablaCEnmonext(c, (short)LoadCurrencyTable().Rows[0]["Indice"] == 2);
            SetTablaCLeyremmn(c, ToDisplayText(LoadCurrencyTable().Rows[1]["Abreviacion"]));
            SetTablaCLeycvsmn(c, ToDisplayText(LoadCurrencyTable().Rows[1]["Fraccion"]));
            SetTablaCLeymonnac(c, ToDisplayText(LoadCurrencyTable().Rows[1]["Nombre"]));
            SetTablaCSimmonnac(c, ToDisplayText(LoadCurrencyTable().Rows[1]["Simbolo"]));
            SetTablaCLeyremme(c, ToDisplayText(LoadCurrencyTable().Rows[2]["Abreviacion"]));
            SetTablaCLeycvsme(c, ToDisplayText(LoadCurrencyTable().Rows[2]["Fraccion"]));
            SetTablaCLeymonext(c, ToDisplayText(LoadCurrencyTable().Rows[2]["Nombre"]));
            SetTablaCSimmonext(c, ToDisplayText(LoadCurrencyTable().Rows[2]["Simbolo"]));
            // Abreviacion from row 1 is written both to Leyremmn and to Abrevmn, and row 2's
            // Abreviacion likewise to Leyremme and Abrevme.
            SetTablaCAbrevmn(c, ToDisplayText(LoadCurrencyTable().Rows[1]["Abreviacion"]));
            SetTablaCAbrevme(c, ToDisplayText(LoadCurrencyTable().Rows[2]["Abreviacion"]));

            decimal tipoDeCambio = decimal.Zero;
            // The exchange rate comes from row 1. Text that does not parse leaves it at zero.
            if (LoadCurrencyTable().Rows[1]["TipoDeCambio"] != null)
            {
                decimal.TryParse(LoadCurrencyTable().Rows[1]["TipoDeCambio"].ToString(), out tipoDeCambio);
            }
            SetTablaCTipcam(c, tipoDeCambio);
        }

        /// <summary>
        /// Turns null into an empty string and anything else into its ToString text. A DBNull value
        /// also yields an empty string.
        /// </summary>
        private string ToDisplayText(object valor)
        {
            string texto = string.Empty;
            if (valor != null)
            {
                texto = valor.ToString();
            }
            return texto;
        }
        #endregion

        #region agregar cantidades a agrupadores
        private void WriteGroupingFlag(TablaC c)
        {
            // The flag is stored as "S" when the column reads exactly "True" and as an empty
            // string otherwise. Basico uses the same "S" convention.
            SetTablaCCanagrupa(c, ReadString(LoadBudgetSheetTable(), "CantidadesEnAgrupadores") == "True" ? "S" : string.Empty);
        }
        #endregion

        #region Recursos
        //Crea las partidas (tabla P) y su mano de obra (tabla N) a partir de los recursos
        private void LoadResourceRows(DataTable recursos)
        {
            // The margins are loaded once before the loop. Every TablaN created below and the
            // final additionalCharges value use the same figures.
            PriceMargins margenes = LoadGlobalOverheads();

            foreach (DataRow row in recursos.Rows)
            {
                // A resource whose id FindPriceRowById already finds is skipped whole. No new
                // TablaP, TablaN or equipment costs are produced for it.
                if (FindPriceRowById(Convert.ToInt32(row["RecursoId"])) != null)
                {
                    continue;
                }

                //Se declara y crea un nuevo objeto, con el fin de limpiarle valores cada que entra el ciclo
                TablaP tablaP = new TablaP();
                SetTablaPOid(tablaP, Convert.ToInt32(row["RecursoId"]));
                // The prefix is the value GetResourcePrefix gives for the resource type. Later checks
                // compare it with 2 and 8.
                SetTablaPPrefijo(tablaP, GetResourcePrefix(Convert.ToInt32(row["TipoRecurso"])));
                // Clave, UnidadMedida and the other text columns are converted with ToString, so a
                // database null becomes an empty string.
                SetTablaPNombre(tablaP, row["Clave"].ToString());
                SetTablaPUnidad(tablaP, row["UnidadMedida"].ToString());

                // Type 5 is always non-basic. Other types are basic ("S") unless Composicion is 2:
                // type 3 with Composicion 1 gives "S", with Composicion 2 it gives empty.
                if (Convert.ToInt32(row["TipoRecurso"]) == 5)
                {
                    SetTablaPBasico(tablaP, string.Empty);
                }
                else
                {
                    SetTablaPBasico(tablaP, Convert.ToInt32(row["Composicion"]) == 2 ? string.Empty : "S");
                }

                SetTablaPFsrMinimo(tablaP, string.Empty);
                // CostoBase, UltimaActualizacion and the cost columns below are converted without
                // a DBNull check, so a null there throws. FactorDeSalarioReal and SalarioBase are
                // guarded and fall back to zero.
                SetTablaPPrecio(tablaP, Convert.ToDecimal(row["CostoBase"]));
                SetTablaPFsr(tablaP, row["FactorDeSalarioReal"].GetType() != typeof(DBNull) ? Convert.ToDecimal(row["FactorDeSalarioReal"]) : decimal.Zero);
                SetTablaPFecha(tablaP, Convert.ToDateTime(row["UltimaActualizacion"]));
                SetTablaPMateriales(tablaP, decimal.Zero);
                SetTablaPManoDeObra(tablaP, decimal.Zero);
                SetTablaPHerramienta(tablaP, decimal.Zero);
                SetTablaPEquipo(tablaP, decimal.Zero);
                SetTablaPMarca1(tablaP, string.Empty);
                SetTablaPMarca2(tablaP, string.Empty);
                SetTablaPMarca3(tablaP, string.Empty);
                SetTablaPMarca4(tablaP, string.Empty);
                SetTablaPMarca5(tablaP, string.Empty);
                SetTablaPMarca6(tablaP, string.Empty);
                SetTablaPDescripcion(tablaP, row["Descripcion"].ToString());
                SetTablaPComentario(tablaP, row["Comentarios"].ToString());
                SetTablaPClaveUsuario(tablaP, row["ClaveUsuario"].ToString());
                SetTablaPArchivoFoto(tablaP, string.Empty);
                SetTablaPAcumulador(tablaP, decimal.Zero);
                SetTablaPSalarioBase(tablaP, row["SalarioBase"].GetType() != typeof(DBNull) ? Convert.ToDecimal(row["SalarioBase"]) : decimal.Zero);
                SetTablaPPrecioUnitario(tablaP, Convert.ToDecimal(row["CostoUnitario"]));
                SetTablaPAuxiliares(tablaP, decimal.Zero);

                // The description is read back from the row just filled and cut to its first 20
                // characters: a 35-character text keeps characters 0 to 19, while text of 20 or
                // fewer is kept whole.
                string descripcion = Convert.ToString(GetTablaPDescripcio(tablaP));
                SetTablaPDescripcionCorta(tablaP, descripcion.Length <= 20 ? descripcion : descripcion.Substring(0, 20));
                SetTablaPTotalMn(tablaP, Convert.ToDecimal(row["CostoMonedaNacional"]));
                SetTablaPTotalMe(tablaP, Convert.ToDecimal(row["CostoMonedaExtranjera"]));
                // Every resource gets this fixed category regardless of type.
                SetTablaPCategoriaFsr(tablaP, "FSROTR");
                SetTablaPElementoGrupo(tablaP, string.Empty);
                SetTablaPElementoRefBase(tablaP, string.Empty);
                SetTablaPElementoRelBase(tablaP, decimal.Zero);
                SetTablaPPrecioUnitarioMn(tablaP, Convert.ToDecimal(row["CostoUnitarioMn"]));
                SetTablaPPrecioUnitarioMe(tablaP, Convert.ToDecimal(row["CostoUnitarioMe"]));

                #region Verificar tipos de numero
                // SalarioGra gets the same SalarioBase value as SalarioBase above, with the same
                // null fallback.
                SetTablaPSalarioGra(tablaP, row["SalarioBase"].GetType() != typeof(DBNull) ? Convert.ToDecimal(row["SalarioBase"]) : decimal.Zero);
                // Prefix 2 takes the base price from SalarioBaseMonedaNacional, and any other
                // prefix copies TotalMn. This depends on Prefijo and TotalMn already being set
                // above, so those setters must stay before this line. The same rule applies to
                // PrecioBaseMe.
                SetTablaPPrecioBaseMn(tablaP, GetTablaPPrefijo(tablaP) == 2 ? Convert.ToDecimal(row["SalarioBaseMonedaNacional"]) : GetTablaPTotalMn(tablaP));
                // The six Indice columns and Peso become zero when null and are converted
                // otherwise.
                SetTablaPValueA(tablaP, !row.IsNull("Indice1") ? Convert.ToDecimal(row["Indice1"]) : decimal.Zero);
                SetTablaPValueB(tablaP, !row.IsNull("Indice2") ? Convert.ToDecimal(row["Indice2"]) : decimal.Zero);
                SetTablaPValueC(tablaP, !row.IsNull("Indice3") ? Convert.ToDecimal(row["Indice3"]) : decimal.Zero);
                SetTablaPPrecioBaseMe(tablaP, GetTablaPPrefijo(tablaP) == 2 ? Convert.ToDecimal(row["SalarioBaseMonedaExtranjera"]) : GetTablaPTotalMe(tablaP));
                SetTablaPValueD(tablaP, !row.IsNull("Indice4") ? Convert.ToDecimal(row["Indice4"]) : decimal.Zero);
                SetTablaPValueE(tablaP, !row.IsNull("Indice5") ? Convert.ToDecimal(row["Indice5"]) : decimal.Zero);
                SetTablaPValueF(tablaP, !row.IsNull("Indice6") ? Convert.ToDecimal(row["Indice6"]) : decimal.Zero);
                SetTablaPPeso(tablaP, !row.IsNull("Peso") ? Convert.ToDecimal(row["Peso"]) : decimal.Zero);
                SetTablaPCantidadMob(tablaP, decimal.Zero);
                #endregion

                SetTablaPWbs(tablaP, string.Empty);
                SetTablaPWbs1(tablaP, string.Empty);
                SetTablaPClvBdopus(tablaP, string.Empty);
                SetTablaPClvProvee(tablaP, string.Empty);
                SetTablaPPerSe(tablaP, false);
                SetTablaPPorGen(tablaP, false);

                // Reports the resource's key as progress before the row is added.
                ShowStatus("Recurso: " + GetTablaPNombre(tablaP));

                //Agregando partidas a la lista
                resources.Add(tablaP);

                // Only non-basic resources (Basico not "S") get a TablaN row carrying the global
                // margins under the same id and name. Basic resources get none.
                if (!Equals(GetTablaPBasico(tablaP), "S"))
                {
                    TablaN tablaN = new TablaN();
                    SetTablaNOid(tablaN, GetTablaPOid(tablaP));
                    SetTablaNNombre(tablaN, GetTablaPNombre(tablaP));
                    SetTablaNIndirectos(tablaN, GetMarginsOfficeIndirect(margenes));
                    SetTablaNFinancia(tablaN, GetMarginsFinancing(margenes));
                    SetTablaNUtilidad(tablaN, GetMarginsUtilidad(margenes));
                    SetTablaNOtros(tablaN, GetMarginsAdditionalCharges(margenes));
                    SetTablaNIndirecto2(tablaN, GetMarginsFieldIndirect(margenes));
                    overheads.Add(tablaN);
                }

                // BuildEquipmentCosts runs only when the prefix is 8 and the resource type is 5.
                // Failing either test moves on to the next row.
                if (GetTablaPPrefijo(tablaP) != 8)
                {
                    continue;
                }
                if (Convert.ToInt32(row["TipoRecurso"]) != 5)
                {
                    continue;
                }
                // Receives a TablaP that is already in resources, so any values it sets on it are
                // part of that stored row.
                BuildEquipmentCosts(tablaP);
            }

            // additionalCharges receives the same margin figure even when no rows were processed.
            additionalCharges = GetMarginsAdditionalCharges(margenes);
        }
        #endregion
        #endregion
    }
}
