/*
 * Builds the equipment hourly-cost records (TablaJ) and the component-cost records (TablaF).
 * BuildEquipmentCosts finds the hourly-cost row for a TablaP resource and does nothing if there is
 * none. Otherwise it builds the budget item, maps the row into a TablaJ added to hourlyCosts, and
 * calls LoadHourlyCosts, which reads CostoHorario again and passes the rows to AddConsumableCosts.
 * AddConsumableCosts, AddQuantityCosts and AddUnitCosts all end in AddComponentCost. Before that,
 * they load any component id not yet among the price rows through LoadLaborResource. They share
 * the currentId counter, the connection and the hourlyCosts and componentCosts lists.
 */
#region DEPENDENCIES

using Opus.Exportador2010.Cms.Domain;
using System;
using System.Data;

#endregion

namespace Exporter
{
    public partial class MemberAccessors
    {
        #region METHODS

        void BuildEquipmentCosts(TablaP item)
        {
            DataRow costRow;
            TablaJ record;

            #region EXECUTE

            // FindHourlyCost is keyed by the resource's Oid. A null result means there is no
            // hourly-cost row, and the method returns before building the budget item or any
            // TablaJ.
            costRow = FindHourlyCost(GetTablaPOid(item));

            if (costRow == null)
            {
                return;
            }

            BuildBudgetItem(item);
            record = new TablaJ();
            SetTablaJNombre(record, GetTablaPNombre(item));

            // The currency and base cost come from three cases. An empty
            // InsumoValorDeAdquisicionId gives "N" and zero. Otherwise a ValorDeAdquisicionMn
            // above zero gives "N" with that value, and only when it is zero or negative is
            // ValorDeAdquisicionMe used with "E". For example, Mn 0 and Me 1500 give "E" and 1500.
            if (IsStringNullOrEmpty(GetRowField(costRow, "InsumoValorDeAdquisicionId").ToString()))
            {
                SetTablaJMoneda(record, "N");
                SetTablaJCostoBase(record, decimal.Zero);
            }
            else if (DecimalGreaterThan(ConvertToDecimal(GetRowField(costRow, "ValorDeAdquisicionMn")), decimal.Zero))
            {
                SetTablaJMoneda(record, "N");
                SetTablaJCostoBase(record, ConvertToDecimal(GetRowField(costRow, "ValorDeAdquisicionMn")));
            }
            else
            {
                SetTablaJMoneda(record, "E");
                SetTablaJCostoBase(record, ConvertToDecimal(GetRowField(costRow, "ValorDeAdquisicionMe")));
            }

            // Most fields below copy one column through ConvertToDecimal; fields with no source
            // column in the row are written as zero or empty.
            SetTablaJCostoLlan(record, ConvertToDecimal(GetRowField(costRow, "ConsumoDeLLantas")));
            SetTablaJVidaUtil(record, ConvertToDecimal(GetRowField(costRow, "VidaEconomica")));
            SetTablaJHorasAn(record, ConvertToDecimal(GetRowField(costRow, "TiempoTrabajadoPorAnio")));
            // Seguro, TasaInter and Rescate are stored as fractions: a PrimaDeSegurosAnual of 3
            // becomes 0.03. The same division by 100 applies to TasaDeInteresAnual and
            // PorcentajeDeRescate.
            SetTablaJSeguro(record, DecimalDivide(ConvertToDecimal(GetRowField(costRow, "PrimaDeSegurosAnual")), new decimal(100)));
            SetTablaJTasaInter(record, DecimalDivide(ConvertToDecimal(GetRowField(costRow, "TasaDeInteresAnual")), new decimal(100)));
            SetTablaJMantenimie(record, ConvertToDecimal(GetRowField(costRow, "FactorDeMantenimiento")));
            SetTablaJRescate(record, DecimalDivide(ConvertToDecimal(GetRowField(costRow, "PorcentajeDeRescate")), new decimal(100)));
            SetTablaJAlmacenaje(record, ConvertToDecimal(GetRowField(costRow, "CoeficienteDeAlmacenamiento")));
            SetTablaJOtros(record, ConvertToDecimal(GetRowField(costRow, "OtrosCargosFijos")));
            SetTablaJTotal(record, ConvertToDecimal(GetRowField(costRow, "TotalDeCargoFijo")));
            SetTablaJRentaHora(record, decimal.Zero);
            SetTablaJRinc(record, decimal.Zero);
            SetTablaJHainc(record, decimal.Zero);
            SetTablaJVinc(record, decimal.Zero);
            SetTablaJIinc(record, decimal.Zero);
            SetTablaJSinc(record, decimal.Zero);
            SetTablaJQinc(record, decimal.Zero);
            // Valor gets the one-character string for code 0, formatted with the invariant
            // culture, not an empty string.
            SetTablaJValor(record, CharFromCode(0).ToString((IFormatProvider)GetInvariantCulture()));
            SetTablaJInacTotal(record, ConvertToDecimal(GetRowField(costRow, "TotalDeCargoFijoInactivo")));
            // Motor is read as an int and passed through NormalizeKind. Otro then holds the
            // power-type name only when the normalized value is 3 and is empty otherwise, so Motor
            // must be set before Otro.
            SetTablaJMotor(record, NormalizeKind(ToInt(GetRowField(costRow, "Motor"))));
            SetTablaJOtro(record, GetTablaJMotor(record) == 3 ? GetPowerTypeName(GetTablaJMotor(record)) : string.Empty);
            SetTablaJVeLlantas(record, ConvertToDecimal(GetRowField(costRow, "VidaEconomicaDeLlantas")));
            SetTablaJPotencia(record, ConvertToDecimal(GetRowField(costRow, "PotenciaNominalEnHp")));
            SetTablaJFacOpera(record, ConvertToDecimal(GetRowField(costRow, "FactorDeOperacion")));
            SetTablaJPotencial(record, decimal.Zero);
            SetTablaJCoefComb(record, ConvertToDecimal(GetRowField(costRow, "CoeficienteDeCombustible")));
            SetTablaJCapCarter(record, ConvertToDecimal(GetRowField(costRow, "CapacidadDeCarter")));
            SetTablaJTCambio(record, ConvertToDecimal(GetRowField(costRow, "TiempoParaCambioDeAceite")));
            SetTablaJCoefAceit(record, ConvertToDecimal(GetRowField(costRow, "FactorDeLubricante")));
            SetTablaJCCombusti(record, ConvertToDecimal(GetRowField(costRow, "ConsumoDeCombustible")));
            SetTablaJCLubricant(record, ConvertToDecimal(GetRowField(costRow, "ConsumoDeLubricante")));
            SetTablaJCLlantas(record, decimal.Zero);
            SetTablaJCostoTotalIn(record, ConvertToDecimal(GetRowField(costRow, "CostoInactivo")));
            SetTablaJVer96(record, string.Empty);
            SetTablaJSalGra(record, ConvertToDecimal(GetRowField(costRow, "TotalDeOperacion")));
            SetTablaJEspeTotal(record, ConvertToDecimal(GetRowField(costRow, "TotalDeCargoFijoEnEspera")));
            SetTablaJCostoTotalEs(record, ConvertToDecimal(GetRowField(costRow, "CostoEnEspera")));
            SetTablaJNumLlanta(record, ToInt(GetRowField(costRow, "NumeroDeLLantas")));
            // HorasJor is fixed at 8 rather than read from the row.
            SetTablaJHorasJor(record, new decimal(8));
            SetTablaJPLub(record, decimal.Zero);
            SetTablaJPComb(record, decimal.Zero);
            SetTablaJPLlan(record, decimal.Zero);
            SetTablaJCostoBaso(record, decimal.Zero);
            SetTablaJCostoLlao(record, decimal.Zero);
            SetTablaJMesesAno(record, ConvertToDecimal(GetRowField(costRow, "MesesTrabajadosPorAnio")));
            SetTablaJCapins(record, decimal.Zero);
            SetTablaJGrupo(record, 0);
            SetTablaJCostoPiez(record, decimal.Zero);
            SetTablaJCostoPieo(record, decimal.Zero);
            SetTablaJVePiez(record, ConvertToDecimal(GetRowField(costRow, "VidaEconomicaDePiezasEspeciales")));
            SetTablaJCPiez(record, decimal.Zero);

            // The record is added before LoadHourlyCosts runs, so if that query or a component
            // lookup throws, the TablaJ is already in hourlyCosts.
            hourlyCosts.Add(record);

            // LoadHourlyCosts issues its own CostoHorario query by the same id instead of reusing
            // costRow, and every row it returns can add components.
            LoadHourlyCosts(GetTablaPOid(item));
            #endregion
        }

        /// <summary>
        /// Reads every CostoHorario row for the resource over the shared connection and hands the
        /// table to AddConsumableCosts. The int id is concatenated into the SQL text, so 42 gives
        /// "... WHERE RecursoId = 42".
        /// </summary>
        void LoadHourlyCosts(int resourceId)
        {
            string query;
            DataTable table;

            #region EXECUTE

            query = (string)ConcatObjects("SELECT * FROM CostoHorario WHERE RecursoId = ", resourceId);
            table = (DataTable)RunQuery(connection, query);

            AddConsumableCosts(resourceId, table);
            #endregion
        }

        /// <summary>
        /// For each CostoHorario row, checks five optional id columns in a fixed order and adds one
        /// component for each that is present. These are CombustibleId with kind "1", LubricanteId
        /// "2", LlantasId "3", PiezasEspecialesId "A", and OtrasFuentesEnergiaId with an empty
        /// kind. Only the last passes a quantity; the others pass empty text, so AddComponentCost
        /// writes zero Cantidad and Rendto. A row with none of the ids adds nothing.
        /// </summary>
        void AddConsumableCosts(int resourceId, DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                // Both a null field and DBNull, whose text is empty, count as absent.
                if (GetRowField(row, "CombustibleId") != null &&
                    !IsStringNullOrEmpty(GetRowField(row, "CombustibleId").ToString()))
                {
                    // Ids already among the price rows are not fetched again. Others are loaded
                    // through LoadLaborResource before AddComponentCost looks them up by the same
                    // id.
                    if (FindPriceRowById(ToInt(GetRowField(row, "CombustibleId"))) == null)
                    {
                        LoadLaborResource(ToInt(GetRowField(row, "CombustibleId")));
                    }

                    // currentId is incremented before each use and shared by every component added
                    // in this class, so numbers run on across rows and resources. If it is 4, this
                    // component gets 5 and a LubricanteId in the same row gets 6.
                    currentId++;

                    AddComponentCost(resourceId, GetRowField(row, "CombustibleId").ToString(), "1", currentId, string.Empty);
                }

                if (GetRowField(row, "LubricanteId") != null &&
                    !IsStringNullOrEmpty(GetRowField(row, "LubricanteId").ToString()))
                {
                    if (FindPriceRowById(ToInt(GetRowField(row, "LubricanteId"))) == null)
                    {
                        LoadLaborResource(ToInt(GetRowField(row, "LubricanteId")));
                    }

                    currentId++;

                    AddComponentCost(resourceId, GetRowField(row, "LubricanteId").ToString(), "2", currentId, string.Empty);
                }

                if (GetRowField(row, "LlantasId") != null &&
                    !IsStringNullOrEmpty(GetRowField(row, "LlantasId").ToString()))
                {
                    if (FindPriceRowById(ToInt(GetRowField(row, "LlantasId"))) == null)
                    {
                        LoadLaborResource(ToInt(GetRowField(row, "LlantasId")));
                    }

                    currentId++;

                    AddComponentCost(resourceId, GetRowField(row, "LlantasId").ToString(), "3", currentId, string.Empty);
                }

                if (GetRowField(row, "PiezasEspecialesId") != null &&
                    !IsStringNullOrEmpty(GetRowField(row, "PiezasEspecialesId").ToString()))
                {
                    if (FindPriceRowById(ToInt(GetRowField(row, "PiezasEspecialesId"))) == null)
                    {
                        LoadLaborResource(ToInt(GetRowField(row, "PiezasEspecialesId")));
                    }

                    currentId++;

                    AddComponentCost(resourceId, GetRowField(row, "PiezasEspecialesId").ToString(), "A", currentId, string.Empty);
                }

                // The fifth check is inverted: without an OtrasFuentesEnergiaId the loop moves
                // straight to the next row.
                if (GetRowField(row, "OtrasFuentesEnergiaId") == null ||
                    IsStringNullOrEmpty(GetRowField(row, "OtrasFuentesEnergiaId").ToString()))
                {
                    continue;
                }

                if (FindPriceRowById(ToInt(GetRowField(row, "OtrasFuentesEnergiaId"))) == null)
                {
                    LoadLaborResource(ToInt(GetRowField(row, "OtrasFuentesEnergiaId")));
                }

                currentId++;

                // Unlike the four above, this component takes its quantity text from
                // ConsumoDeOtrasFuentesDeEnergia and carries no kind code.
                AddComponentCost(resourceId, GetRowField(row, "OtrasFuentesEnergiaId").ToString(),
                    string.Empty, currentId, GetRowField(row, "ConsumoDeOtrasFuentesDeEnergia").ToString());
            }
        }

        /// <summary>
        /// The LEFT OUTER JOIN returns the Recurso row even when no ManoDeObra row matches, with
        /// the joined columns empty. LoadResourceRows receives whatever rows come back.
        /// </summary>
        void LoadLaborResource(int resourceId)
        {
            string query;
            DataTable table;

            #region EXECUTE

            query = (string)ConcatObjects("SELECT * FROM Recurso" +
                " LEFT OUTER JOIN ManoDeObra ON Recurso.RecursoId" +
                " = ManoDeObra.RecursoId WHERE Recurso.RecursoId = ", resourceId);
            table = (DataTable)RunQuery(connection, query);

            LoadResourceRows(table);
            #endregion
        }

        /// <summary>
        /// Column 0 of each row holds the component's resource id. Each row adds one component
        /// carrying its Cantidad text unchanged and an empty kind.
        /// </summary>
        void AddQuantityCosts(DataTable table, int resourceId)
        {
            foreach (DataRow row in table.Rows)
            {
                if (FindPriceRowById(ToInt(GetRowColumnByIndex(row, 0))) == null)
                {
                    LoadLaborResource(ToInt(GetRowColumnByIndex(row, 0)));
                }

                currentId++;

                AddComponentCost(resourceId, GetRowColumnByIndex(row, 0).ToString(),
                    string.Empty, currentId,
                    GetRowField(row, "Cantidad").ToString());
            }
        }

        /// <summary>
        /// Works like AddQuantityCosts, except that Cantidad is divided by divisorText when that
        /// parses to a value above zero. For example, Cantidad 10 and divisor "4" give 2.5, while a
        /// divisor of 0 leaves 10.
        /// </summary>
        void AddUnitCosts(DataTable table, int resourceId, string divisorText)
        {
            decimal quantity, divisor;

            #region EXECUTE

            foreach (DataRow row in table.Rows)
            {
                if (FindPriceRowById(ToInt(GetRowColumnByIndex(row, 0))) == null)
                {
                    LoadLaborResource(ToInt(GetRowColumnByIndex(row, 0)));
                }

                currentId++;

                // If Cantidad does not parse, TryParse leaves quantity at zero and a zero-quantity
                // component is still added.
                decimal.TryParse(GetRowField(row, "Cantidad").ToString(), out quantity);

                // divisorText is the same for every row, so each pass parses it again with the
                // same result.
                divisor = ParseDecimal(divisorText);

                if (DecimalGreaterThan(divisor, decimal.Zero))
                {
                    quantity = DecimalDivide(quantity, divisor);
                }

                // The quantity goes back to text here and AddComponentCost parses it again. Both
                // steps use the current culture, so the value round-trips.
                AddComponentCost(resourceId, GetRowColumnByIndex(row, 0).ToString(), string.Empty, currentId, quantity.ToString());
            }
            #endregion
        }

        /// <summary>
        /// Builds one TablaF for a component of a resource. The parent's price row supplies Nombre
        /// and the Importe amounts; the component's price row supplies PrefComp, Componente, Costo
        /// and the Total amounts; number becomes ClaveNum. The record is appended to
        /// componentCosts, which SaveComponents later writes to the F table.
        /// </summary>
        void AddComponentCost(int resourceId, string componentId, string kind, int number, string quantityText)
        {
            TablaF cost;
            TablaP parent, component;
            decimal quantity;

            #region EXECUTE

            cost = new TablaF();
            parent = FindPriceRowById(resourceId);
            component = FindPriceRowById(ParseInt(componentId));

            // Pref is always 8 and NoEle always 1 for components added here.
            SetTablaFPref(cost, 8);
            SetTablaFNombre(cost, GetTablaPNombre(parent));
            SetTablaFPrefComp(cost, GetTablaPPrefijo(component));
            SetTablaFComponente(cost, GetTablaPNombre(component));
            SetTablaFClaveNum(cost, IntToDecimal(number));
            SetTablaFNoEle(cost, decimal.One);
            SetTablaFCosto(cost, GetTablaPPrecio(component));
            SetTablaFTotalMn(cost, GetTablaPTotalMn(component));
            SetTablaFTotalMe(cost, GetTablaPTotalMe(component));
            SetTablaFCampoRend(cost, string.Empty);
            SetTablaFTipoCh(cost, kind);
            SetTablaFImporte(cost, GetTablaPPrecio(parent));
            SetTablaFImporteMn(cost, GetTablaPTotalMn(parent));
            SetTablaFImporteMe(cost, GetTablaPTotalMe(parent));

            // Empty quantity text means no consumption figure: Cantidad and Rendto are zero and
            // Expresion is empty.
            if (IsStringNullOrEmpty(quantityText))
            {
                SetTablaFCantidad(cost, decimal.Zero);
                SetTablaFRendto(cost, decimal.Zero);
                SetTablaFExpresion(cost, string.Empty);
            }
            else
            {
                // A quantity text that does not parse leaves quantity at zero.
                decimal.TryParse(quantityText, out quantity);

                SetTablaFCantidad(cost, quantity);
                // Rendto is the reciprocal of a positive quantity, so 4 gives 0.25. Zero or
                // negative quantities are copied as they are, which also avoids dividing by zero.
                SetTablaFRendto(cost, DecimalGreaterThan(quantity, decimal.Zero) ? DecimalDivide(decimal.One, quantity) : quantity);
                SetTablaFExpresion(cost, quantity.ToString());
            }

            SetTablaFExpresionM(cost, string.Empty);
            SetTablaFExpresionO(cost, string.Empty);
            SetTablaFTipoRend(cost, string.Empty);
            SetTablaFCampoRendM(cost, string.Empty);
            SetTablaFCampoRendO(cost, string.Empty);
            SetTablaFDarEndim(cost, false);
            SetTablaFMemoCad(cost, string.Empty);
            SetTablaFMarcaAju(cost, false);

            ShowStatus((string)ConcatStrings("Componente: ", GetTablaFComponente(cost)));

            componentCosts.Add(cost);
            #endregion
        }

        #endregion
    }
}
