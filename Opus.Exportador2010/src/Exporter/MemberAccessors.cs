/*
 * Reads a budget from a source database and turns it into export domain rows held in the shared
 * lists resources, componentCosts, projectSettings and projectParameters. LoadBudget is the entry
 * point: it opens the shared connection, reads the proposed currency, resources, budget lines and
 * components, applies matrix yields, builds the project rows and then disconnects. The query
 * helpers here all use that connection field, so they need it to be connected first, which
 * LoadBudget does before its first query. The Read helpers take one column from the first row of a
 * table and fall back to a typed default when the field is null. The overhead loaders pass their
 * rows to ParseOverheads, which matches each row's name against names stored in the project table.
 */
#pragma warning disable 1591, 1573
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;


namespace Exporter
{
    public partial class MemberAccessors
    {
        
        /// <summary>
        /// Adds a resource row and a cost row that links it to its price row. The new TablaP copies
        /// only the name, price, FSR, date, totals and base prices from source, and everything else
        /// is blank, zero or false. The new TablaF then links the price row found by source's Oid,
        /// as parent, to the new item, as component, with quantity, yield and expression all 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildBudgetItem(Opus.Exportador2010.Cms.Domain.TablaP source)
        {
            Opus.Exportador2010.Cms.Domain.TablaP item = new Opus.Exportador2010.Cms.Domain.TablaP();
            // The Oid is set to 0 here instead of being copied, so the new row carries no source
            // identity.
            SetTablaPOid(item, 0);
            SetTablaPPrefijo(item, 8);
            // For example, a source named "X" yields "C.F. X", and the same text is also written
            // to ClvBdopus below.
            SetTablaPNombre(item, ConcatStrings("C.F. ", GetTablaPNombre(source)));
            SetTablaPUnidad(item, string.Empty);
            SetTablaPBasico(item, "S");
            SetTablaPFsrMinimo(item, string.Empty);
            SetTablaPPrecio(item, GetTablaPPrecio(source));
            SetTablaPFsr(item, GetTablaPFsr(source));
            SetTablaPFecha(item, GetTablaPFecha(source));
            SetTablaPMateriales(item, decimal.Zero);
            SetTablaPManoDeObra(item, decimal.Zero);
            SetTablaPHerramienta(item, decimal.Zero);
            SetTablaPEquipo(item, decimal.Zero);
            SetTablaPMarca1(item, string.Empty);
            SetTablaPMarca2(item, string.Empty);
            SetTablaPMarca3(item, string.Empty);
            SetTablaPMarca4(item, string.Empty);
            SetTablaPMarca5(item, "S");
            SetTablaPMarca6(item, string.Empty);
            SetTablaPDescripcion(item, string.Empty);
            SetTablaPComentario(item, string.Empty);
            SetTablaPClaveUsuario(item, string.Empty);
            SetTablaPArchivoFoto(item, string.Empty);
            SetTablaPAcumulador(item, decimal.Zero);
            SetTablaPSalarioBase(item, decimal.Zero);
            SetTablaPPrecioUnitario(item, decimal.Zero);
            SetTablaPAuxiliares(item, decimal.Zero);
            SetTablaPDescripcionCorta(item, string.Empty);
            SetTablaPTotalMn(item, GetTablaPTotalMn(source));
            SetTablaPTotalMe(item, GetTablaPTotalMe(source));
            SetTablaPCategoriaFsr(item, "FSROTR");
            SetTablaPElementoGrupo(item, string.Empty);
            SetTablaPElementoRefBase(item, string.Empty);
            SetTablaPElementoRelBase(item, decimal.Zero);
            SetTablaPPrecioUnitarioMn(item, decimal.Zero);
            SetTablaPPrecioUnitarioMe(item, decimal.Zero);
            SetTablaPSalarioGra(item, decimal.Zero);
            SetTablaPPrecioBaseMn(item, GetTablaPPrecioBaseMn(source));
            SetTablaPValueA(item, decimal.Zero);
            SetTablaPValueB(item, decimal.Zero);
            SetTablaPValueC(item, decimal.Zero);
            SetTablaPPrecioBaseMe(item, GetTablaPPrecioBaseMe(source));
            SetTablaPValueD(item, decimal.Zero);
            SetTablaPValueE(item, decimal.Zero);
            SetTablaPValueF(item, decimal.Zero);
            SetTablaPPeso(item, decimal.Zero);
            SetTablaPCantidadMob(item, decimal.Zero);
            SetTablaPWbs(item, string.Empty);
            SetTablaPWbs1(item, string.Empty);
            SetTablaPClvBdopus(item, ConcatStrings("C.F. ", GetTablaPNombre(source)));
            SetTablaPClvProvee(item, string.Empty);
            SetTablaPPerSe(item, false);
            SetTablaPPorGen(item, false);
            resources.Add(item);

            Opus.Exportador2010.Cms.Domain.TablaF cost = new Opus.Exportador2010.Cms.Domain.TablaF();
            // The price row is looked up by the source's Oid and supplies the parent name and the
            // Importe fields. Costo and the totals are read back from the new item instead.
            Opus.Exportador2010.Cms.Domain.TablaP priceRow = FindPriceRowById(GetTablaPOid(source));
            SetTablaFPref(cost, 8);
            SetTablaFNombre(cost, GetTablaPNombre(priceRow));
            SetTablaFPrefComp(cost, GetTablaPPrefijo(item));
            SetTablaFComponente(cost, GetTablaPNombre(item));
            // The key number comes from the shared currentId field and is converted to decimal.
            // This method does not change currentId.
            SetTablaFClaveNum(cost, IntToDecimal(currentId));
            SetTablaFNoEle(cost, decimal.One);
            SetTablaFCosto(cost, GetTablaPPrecio(item));
            SetTablaFTotalMn(cost, GetTablaPTotalMn(item));
            SetTablaFTotalMe(cost, GetTablaPTotalMe(item));
            SetTablaFCampoRend(cost, string.Empty);
            SetTablaFTipoCh(cost, "5");
            SetTablaFImporte(cost, GetTablaPPrecio(priceRow));
            SetTablaFImporteMn(cost, GetTablaPTotalMn(priceRow));
            SetTablaFImporteMe(cost, GetTablaPTotalMe(priceRow));
            SetTablaFCantidad(cost, decimal.One);
            SetTablaFRendto(cost, decimal.One);
            SetTablaFExpresion(cost, "1");
            SetTablaFExpresionM(cost, string.Empty);
            SetTablaFExpresionO(cost, string.Empty);
            SetTablaFTipoRend(cost, string.Empty);
            SetTablaFCampoRendM(cost, string.Empty);
            SetTablaFCampoRendO(cost, string.Empty);
            SetTablaFDarEndim(cost, false);
            SetTablaFMemoCad(cost, string.Empty);
            SetTablaFMarcaAju(cost, false);
            // The status text is shown before the cost is added to componentCosts.
            ShowStatus((string)ConcatStrings("Componente: ", GetTablaFComponente(cost)));
            componentCosts.Add(cost);
        }
        
        /// <summary>
        /// Returns the first hourly-cost row for a resource, or null when the query yields no rows.
        /// The left outer join keeps CostoHorario rows that have no matching Recurso, and their
        /// ValorDeAdquisicionMn and Me columns are then empty. The resource id is concatenated
        /// directly into the SQL text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Data.DataRow FindHourlyCost(int resourceId)
        {
            string query = (string)ConcatObjects("SELECT r.CostoUnitarioMn ValorDeAdquisicionMn, r.CostoUnitarioMe ValorDeAdquisicionMe, c.* FROM CostoHorario c LEFT OUTER JOIN Recurso r ON c.InsumoValorDeAdquisicionId = r.RecursoId WHERE c.RecursoId = ", resourceId);
            System.Data.DataTable table = (System.Data.DataTable)RunQuery(connection, query);
            if (GetCollectionCount(GetDataTableRows(table)) == 0)
            {
                return null;
            }
            return (System.Data.DataRow)GetRowByIndex(GetDataTableRows(table), 0);
        }
        
        /// <summary>
        /// Folds any kind into three values: 1 and 2 map to themselves, and every other input maps
        /// to 3. For example, 0, 3 and 7 all give 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int NormalizeKind(int kind)
        {
            switch (kind)
            {
                case 1:
                    return 1;
                case 2:
                    return 2;
                default:
                    return 3;
            }
        }
        
        /// <summary>
        /// Only 0, 3 and 4 have names. Any other value, including 1 and 2, gives an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetPowerTypeName(int powerType)
        {
            switch (powerType)
            {
                case 0:
                    return "No utiliza";
                case 3:
                    return "Eléctrico";
                case 4:
                    return "Neumático";
                default:
                    return string.Empty;
            }
        }
        
        /// <summary>
        /// Sets proposedCurrencyId from the MonedaPropuesta row whose Indice is 1, and uses -1 when
        /// there is no such row. If several rows match, the first one returned wins.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadProposedCurrency()
        {
            string query = "SELECT MonedaPropuestaId FROM MonedaPropuesta WHERE Indice = 1";
            System.Data.DataTable table = (System.Data.DataTable)RunQuery(connection, query);
            if (GetCollectionCount(GetDataTableRows(table)) != 0)
            {
                proposedCurrencyId = ToInt(GetRowField(GetRowByIndex(GetDataTableRows(table), 0), "MonedaPropuestaId"));
            }
            else
            {
                proposedCurrencyId = -1;
            }
        }
        
        /// <summary>
        /// Formats lineId into the {0} placeholder, so only overheads of that budget line are read,
        /// and then parses them through ParseOverheads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private global::Budgeting.PriceMargins LoadLineOverheads(int lineId)
        {
            string query = "select Nombre, ValorMn from Sobrecosto where RenglonDePresupuestoId = {0}";
            query = (string)FormatString(query, lineId);
            System.Data.DataTable table = (System.Data.DataTable)RunQuery(connection, query);
            return ParseOverheads(table);
        }
        
        /// <summary>
        /// Reads only row 0 and expects the table to have at least one row. A null field gives an
        /// empty string, and any other value gives its ToString text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ReadString(DataTable table, string column)
        {
            if (GetRowField(GetRowByIndex(GetDataTableRows(table), 0), column) != null)
            {
                return GetRowField(GetRowByIndex(GetDataTableRows(table), 0), column).ToString();
            }
            return string.Empty;
        }
        
        /// <summary>
        /// A null field returns the current time from GetNow. Otherwise the field's text is parsed
        /// with DateTime.TryParse, and the result of that parse is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.DateTime ReadDate(DataTable table, string column)
        {
            System.DateTime value = GetNow();
            if (GetRowField(GetRowByIndex(GetDataTableRows(table), 0), column) == null)
            {
                return value;
            }
            System.DateTime.TryParse(GetRowField(GetRowByIndex(GetDataTableRows(table), 0), column).ToString(), out value);
            return value;
        }
        
        /// <summary>
        /// A null field gives 0. Text that int.TryParse rejects, such as "12.5", also ends as 0,
        /// because TryParse writes 0 to its output on failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int ReadInt(DataTable table, string column)
        {
            int value = 0;
            if (GetRowField(GetRowByIndex(GetDataTableRows(table), 0), column) == null)
            {
                return value;
            }
            int.TryParse(GetRowField(GetRowByIndex(GetDataTableRows(table), 0), column).ToString(), out value);
            return value;
        }
        
        /// <summary>
        /// A null field or text that decimal.TryParse rejects both give zero. A parse uses the
        /// current culture's number format.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private decimal ReadDecimal(DataTable table, string column)
        {
            decimal value = decimal.Zero;
            if (GetRowField(GetRowByIndex(GetDataTableRows(table), 0), column) == null)
            {
                return value;
            }
            decimal.TryParse(GetRowField(GetRowByIndex(GetDataTableRows(table), 0), column).ToString(), out value);
            return value;
        }
        
        /// <summary>
        /// Builds a PriceMargins from rows of name (column 0) and value (column 1). Each name is
        /// compared with the overhead names kept in the project table. The value is unboxed
        /// straight to decimal, so column 1 has to hold a decimal. Rows whose name matches no
        /// project column are ignored. A later row with the same name overwrites an earlier one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private global::Budgeting.PriceMargins ParseOverheads(DataTable table)
        {
            global::Budgeting.PriceMargins margins = new global::Budgeting.PriceMargins();
            System.Collections.IEnumerator rows = (System.Collections.IEnumerator)GetCollectionEnumerator(GetDataTableRows(table));
            try
            {
                while (MoveNextEnumerator(rows))
                {
                    System.Data.DataRow row = (System.Data.DataRow)GetCurrent(rows);
                    string name = GetRowColumnByIndex(row, 0).ToString();
                    decimal value = (decimal)GetRowColumnByIndex(row, 1);

                    // Office and field indirect are an if/else pair, so a name equal to both
                    // project values sets only the office indirect.
                    if (StringsEqual(name, ReadString(LoadProjectTable(), "IndirectoOficina")))
                    {
                        SetMarginsOfficeIndirect(margins, value);
                    }
                    else if (StringsEqual(name, ReadString(LoadProjectTable(), "IndirectoCampo")))
                    {
                        SetMarginsFieldIndirect(margins, value);
                    }

                    // Financing, utility and additional charges are checked on their own, so one
                    // row can set several margins when the project table holds the same name more
                    // than once.
                    if (StringsEqual(name, ReadString(LoadProjectTable(), "Financiamiento")))
                    {
                        SetMarginsFinancing(margins, value);
                    }

                    if (StringsEqual(name, ReadString(LoadProjectTable(), "Utilidad")))
                    {
                        SetUtilidad(margins, value);
                    }

                    if (StringsEqual(name, ReadString(LoadProjectTable(), "CargosAdicionales")))
                    {
                        SetMarginsAdditionalCharges(margins, value);
                    }
                }
            }
            finally
            {
                // The enumerator is disposed in finally only when it implements IDisposable, so
                // this cleanup runs even if a row's cast throws.
                System.IDisposable disposable = rows as System.IDisposable;

                if (disposable != null)
                {
                    DisposeObject(disposable);
                }
            }

            return margins;
        }
        
        /// <summary>
        /// Reads overheads of type 0 joined to budget sheets and parses them the same way as the
        /// line overheads. It takes no line or sheet id, so every matching row is parsed together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private global::Budgeting.PriceMargins LoadGlobalOverheads()
        {
            string query = "select Nombre, ValorMn from Sobrecosto SC right join HojaDePresupuesto HP on SC.HojaDePresupuestoId = HP.HojaDePresupuestoId where SC.Tipo = 0";
            System.Data.DataTable table = (System.Data.DataTable)RunQuery(connection, query);

            return ParseOverheads(table);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadBudget()
        {
            // Each load opens a new client, and it is connected with the source connection string before any query runs.
            connection = new global::Data.DatabaseClient();
            ConnectDatabase(connection, sourceConnectionString);
            // The currency goes first, so proposedCurrencyId is set before resources and lines are read.
            LoadProposedCurrency();
            // The left outer join keeps every Recurso row, and the ManoDeObra columns are empty
            // for resources that have no labor row.
            string query = "SELECT * FROM Recurso LEFT OUTER JOIN ManoDeObra ON Recurso.RecursoId = ManoDeObra.RecursoId";
            System.Data.DataTable table = (System.Data.DataTable)RunQuery(connection, query);
            LoadResourceRows(table);
            LoadBudgetLines();
            // Components are loaded for false and then for true, before matrix yields are applied
            // to them. The project lists are built last, and then the client is
            // disconnected.
            LoadResourceComponents(false);
            LoadResourceComponents(true);
            ApplyMatrixYields();
            BuildProjectLists();
            DisconnectDatabase(connection);
        }
        
        /// <summary>
        /// Each call adds exactly one new TablaC and one TablaZ, so calling it twice appends two
        /// project pairs. The writers fill the project first and then the division, and both are
        /// added to the lists only after all writers have run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildProjectLists()
        {
            Opus.Exportador2010.Cms.Domain.TablaC project = new Opus.Exportador2010.Cms.Domain.TablaC();
            Opus.Exportador2010.Cms.Domain.TablaZ division = new Opus.Exportador2010.Cms.Domain.TablaZ();
            FillProjectFields(project);
            WriteDivisionHeaders(project, division);
            WriteCostParameters(project, division);
            WriteCurrencyRows(project);
            WriteGroupingFlag(project);
            projectSettings.Add(project);
            projectParameters.Add(division);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillProjectFields(Opus.Exportador2010.Cms.Domain.TablaC project)
        {
            // The version is fixed at 2000, whatever the source holds.
            SetTablaCVersion(project, new decimal(2000));
            SetTablaCPonotr(project, false);
            // A zero additionalCharges leaves the project's Obrpotr at whatever value it already had.
            if (DecimalNotEquals(additionalCharges, decimal.Zero))
            {
                SetTablaCObrpotr(project, additionalCharges);
            }
            // Each field calls LoadProjectTable again and reads its first row, so all of these
            // values depend on that table having at least one row.
            SetTablaCAutor(project, ReadString(LoadProjectTable(), "Autor"));
            SetTablaCObrfec(project, ReadDate(LoadProjectTable(), "FechaCreacion"));
            SetTablaCObrfini(project, ReadDate(LoadProjectTable(), "FechaInicioProyecto"));
            SetTablaCObrfter(project, ReadDate(LoadProjectTable(), "FechaFinProyecto"));
            SetTablaCObrdes(project, ReadString(LoadProjectTable(), "Descripcion"));
            SetTablaCConfec(project, ReadDate(LoadProjectTable(), "ConcursoFechaDeConcurso"));
            SetTablaCConnum(project, ReadString(LoadProjectTable(), "ConcursoNumero"));
            // The decimal settings fall back to 0 when their field is null or not an integer.
            SetTablaCDeccand(project, ReadInt(LoadProjectTable(), "CalculosDecimalesEnCantidadesMatrices"));
            SetTablaCDeccanp(project, ReadInt(LoadProjectTable(), "CalculosDecimalesEnCantidadesPresupuesto"));
            SetTablaCDecpre(project, ReadInt(LoadProjectTable(), "CalculosDecimalesEnCostos"));
            SetTablaCDecporce(project, ReadInt(LoadProjectTable(), "CalculosDecimalesEnPorcentajes"));
            SetTablaCTitiva(project, ReadString(LoadProjectTable(), "CalculosNombreImpuesto"));
            SetTablaCImpuesto(project, ReadDecimal(LoadProjectTable(), "CalculosPorcentajeImpuesto"));
            SetTablaCObrubi(project, ReadString(LoadProjectTable(), "Calle"));
            SetTablaCObrubi(project, ReadString(LoadProjectTable(), "Ciudad"));
        }
    }
}
