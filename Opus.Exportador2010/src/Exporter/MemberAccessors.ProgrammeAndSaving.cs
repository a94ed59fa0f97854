/*
 * Turns scheduling rows into schedule tasks (Tabla3) and writes every collected list into its
 * target table. FillTaskFromRow combines a scheduling DataRow, its budget line and a resource or
 * grouper into a Tabla3 kept in programmeRows. SaveProject opens a Dbf.CommandRunner on the folder
 * built from TargetFolder and TablePrefix, runs SaveProjectData, and closes it. SaveProjectData
 * writes each list, in a fixed order, to a table named TablePrefix plus one suffix character.
 * Settings and parameters go through ExportTable and BuildUpdateCommand; the other lists go
 * through ExportList, which adds rows with SaveNewRow and writes the table back once.
 */
#pragma warning disable IDE1006
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using Opus.Exportador2010.Cms.Domain;

namespace Exporter
{
    /// <summary>
    /// Exporta una Programacion Detallada a OPUS ProCo 2010.
    /// </summary>
    public partial class MemberAccessors
    {
        /// <summary>
        /// Ids, level, sign, name, volume, comment and WBS come from the budget line. Dates,
        /// durations, assigned quantity, row key and cost come from the scheduling row. Every
        /// progress and earned-value field starts at zero or empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillTaskFromRow(DataRow fila, Tabla1 budgetLine, TablaP resource, TablaA grouping)
        {
            Tabla3 nuevo = new Tabla3();

            // Id takes PreId, while Idunico and PreIdun both take PreIduni from the same budget
            // line.
            SetTabla3Id(nuevo, GetTabla1PreId(budgetLine));
            SetTabla3Idunico(nuevo, GetTabla1PreIduni(budgetLine));
            SetTabla3Frente(nuevo, 0);
            // The description comes from the budget item when one is given and otherwise from the
            // grouper. If both are null, Descripcio is never set and keeps whatever value a new
            // Tabla3 starts with.
            if (resource != null)
            {
                SetTabla3Descripcio(nuevo, GetTablaPDescripcio(resource));
            }
            else if (grouping != null)
            {
                SetTabla3Descripcio(nuevo, GetTablaADesc(grouping));
            }

            SetTabla3Visto(nuevo, "S");
            // The level number is formatted with the invariant culture, so its text does not
            // depend on the machine's regional settings.
            SetTabla3Nivel(nuevo, GetTabla1PreNivel(budgetLine).ToString((IFormatProvider)GetInvariantCulture()));
            // FechAux and Fini are both taken from the same FechaInicio field of the scheduling
            // row.
            SetTabla3FechAux(nuevo, ConvertToDateTime(GetRowField(fila, "FechaInicio")));
            SetTabla3Signo(nuevo, GetTabla1PreSigno(budgetLine));
            SetTabla3Nombre(nuevo, GetTabla1PreCom(budgetLine));
            SetTabla3Numcal(nuevo, string.Empty);
            SetTabla3Cantidad(nuevo, GetTabla1PreVol(budgetLine));
            SetTabla3Avanzado(nuevo, decimal.Zero);
            SetTabla3Fini(nuevo, ConvertToDateTime(GetRowField(fila, "FechaInicio")));
            SetTabla3Fter(nuevo, ConvertToDateTime(GetRowField(fila, "FechaFin")));
            // The working hours are fixed at 8 to 17, and the minute and second fields further
            // down are all zero.
            SetTabla3Hini(nuevo, 8);
            SetTabla3Hter(nuevo, 17);
            // The calendar duration is the DiasCalendario value with "c" appended, so 12 becomes
            // "12c".
            SetTabla3Cadura(nuevo, ConcatObjects(GetRowField(fila, "DiasCalendario"), "c"));
            // Only rows whose PreTip is 0 get the scheduled quantity as their assignment; every
            // other type gets zero. Canoprop and Tiporen below branch on the same test, so a type-0 row is
            // written with Canoprop "S" and Tiporen "A", and any other type with an empty Canoprop
            // and Tiporen "G". Keep the three tests in step.
            SetTabla3Asignado(nuevo, GetTabla1PreTip(budgetLine) == 0 ? ConvertToDecimal(GetRowField(fila, "CantidadProgramada")) : decimal.Zero);
            // If the field holds DBNull, its text and so Claveusuar are empty.
            SetTabla3Claveusuar(nuevo, GetRowField(fila, "ClaveDeRenglon").ToString());
            // Unidad and Desccorta come only from the budget item, so a task filled from a grouper
            // alone gets empty strings for both.
            SetTabla3Unidad(nuevo, resource != null ? GetTablaPUnidad(resource) : string.Empty);
            SetTabla3Uniasig(nuevo, decimal.One);
            SetTabla3Rendi(nuevo, decimal.Zero);
            SetTabla3Comenta(nuevo, GetTabla1PreCar1(budgetLine));
            // Costo is the row's TotalProgramado as it stands; nothing here multiplies price by
            // quantity.
            SetTabla3Costo(nuevo, ConvertToDecimal(GetRowField(fila, "TotalProgramado")));
            SetTabla3Tamdis(nuevo, 0);
            SetTabla3Discan(nuevo, string.Empty);
            SetTabla3Horaux(nuevo, 0);
            SetTabla3Hollibre(nuevo, 0);
            SetTabla3Holtotal(nuevo, 0);
            SetTabla3Marca1(nuevo, "0");
            SetTabla3PreIdun(nuevo, GetTabla1PreIduni(budgetLine));
            SetTabla3Archifoto(nuevo, string.Empty);
            SetTabla3Mulvol(nuevo, decimal.One);
            SetTabla3Selcont(nuevo, string.Empty);
            SetTabla3Remcontrat(nuevo, decimal.Zero);
            SetTabla3Canoprop(nuevo, GetTabla1PreTip(budgetLine) == 0 ? "S" : string.Empty);
            SetTabla3Asigacum(nuevo, decimal.Zero);
            SetTabla3Asigacumon(nuevo, decimal.Zero);
            SetTabla3Avanestvol(nuevo, decimal.Zero);
            SetTabla3Avanestmon(nuevo, decimal.Zero);
            SetTabla3Avanconvol(nuevo, decimal.Zero);
            SetTabla3Avanconmon(nuevo, decimal.Zero);
            // DateTime.MinValue fills the progress dates that have not been set yet, next to the
            // zeroed progress amounts.
            SetTabla3Fechavaest(nuevo, DateTime.MinValue);
            SetTabla3Horavaest(nuevo, 0);
            SetTabla3Fechavacon(nuevo, DateTime.MinValue);
            SetTabla3Horavacon(nuevo, 0);
            SetTabla3Cantidadc(nuevo, decimal.Zero);
            SetTabla3Costopac(nuevo, decimal.Zero);
            SetTabla3Pagado(nuevo, decimal.Zero);
            SetCextra(nuevo, decimal.Zero);
            SetSimporest(nuevo, decimal.Zero);
            SetSimporprog(nuevo, decimal.Zero);
            SetAsigacu2(nuevo, decimal.Zero);
            SetAsigacumo2(nuevo, decimal.Zero);
            SetPosx(nuevo, 0);
            SetPosy(nuevo, 0);
            SetNumSuc(nuevo, 0);
            SetPosusu(nuevo, string.Empty);
            SetWbs(nuevo, GetPreWbs(budgetLine));
            SetDesccorta(nuevo, resource != null ? GetDesccorta(resource) : string.Empty);
            SetTiporen(nuevo, GetTabla1PreTip(budgetLine) == 0 ? "A" : "G");
            SetWbspad(nuevo, string.Empty);
            SetMini(nuevo, 0);
            SetSini(nuevo, 0);
            SetMter(nuevo, 0);
            SetSter(nuevo, 0);
            SetMinaux(nuevo, 0);
            SetSegaux(nuevo, 0);
            SetMinavaest(nuevo, 0);
            SetSegavaest(nuevo, 0);
            SetMinavacon(nuevo, 0);
            SetSegavacon(nuevo, 0);
            // Diastrab takes DiasTrabajables, separate from the DiasCalendario value used for
            // Cadura above.
            SetDiastrab(nuevo, ConvertToDecimal(GetRowField(fila, "DiasTrabajables")));
            SetCcostos(nuevo, string.Empty);
            SetCola(nuevo, decimal.Zero);
            SetColb(nuevo, decimal.Zero);
            SetBacC(nuevo, decimal.Zero);
            SetProgctrlC(nuevo, decimal.Zero);
            SetEvC(nuevo, decimal.Zero);
            SetAc2C(nuevo, decimal.Zero);
            SetSpi2C(nuevo, decimal.Zero);
            SetCpi2C(nuevo, decimal.Zero);
            SetEtc2C(nuevo, decimal.Zero);
            SetEac2C(nuevo, decimal.Zero);
            SetVac2C(nuevo, decimal.Zero);
            SetProyecto(nuevo, string.Empty);
            SetTarea(nuevo, string.Empty);
            SetTotaladi(nuevo, decimal.Zero);
            SetTotalded(nuevo, decimal.Zero);
            ShowStatus((string)ConcatStrings("Programación: ", GetNombre(nuevo)));
            // The task is only collected here. It is written to the table later, by
            // SaveProgramme, when SaveProjectData runs.
            programmeRows.Add(nuevo);
        }

        /// <summary>
        /// Each step shows a status text and then exports one in-memory list to its own table.
        /// Settings and parameters come first and hourly costs last, and the final empty status
        /// clears the message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveProjectData(Dbf.CommandRunner opusOleDbConnection)
        {
            ShowStatus("Guardando configuracion del proyecto...                                    ");
            SaveProjectSettings(opusOleDbConnection);
            SaveProjectParameters(opusOleDbConnection);
            ShowStatus("Guardando recursos...                                    ");
            SaveResources(opusOleDbConnection);
            ShowStatus("Guardando componentes...                         ");
            SaveComponents(opusOleDbConnection);
            ShowStatus("Guardando hojda de presupuesto...         ");
            SaveBudgetLines(opusOleDbConnection);
            ShowStatus("Actualizando agrupadores...                         ");
            SaveGroupers(opusOleDbConnection);
            ShowStatus("Actualizando porcentajes...                         ");
            SaveOverheads(opusOleDbConnection);
            ShowStatus("Guardando programa de obra...                  ");
            SaveProgramme(opusOleDbConnection);
            ShowStatus("Actualizando equipos...                                 ");
            SaveHourlyCosts(opusOleDbConnection);
            ShowStatus(string.Empty);
        }

        /// <summary>
        /// Execute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveProject()
        {
            string folderPath = default(string);
            Dbf.CommandRunner db = default(Dbf.CommandRunner);

            // TargetFolder serves as the format string and TablePrefix as its argument, so the
            // folder path can include the prefix.
            folderPath = (string)FormatString(TargetFolder, TablePrefix);
            db = new Dbf.CommandRunner();
            OpenRunnerConnection(db, folderPath);
            // There is no try/finally, so if any save step throws, the later tables are not
            // written and CloseRunnerConnection is not reached.
            SaveProjectData(db);
            CloseRunnerConnection(db);
        }

        /// <summary>
        /// Used for the settings and parameters tables. The table's current rows are read into the
        /// context along with a command from the runner, and each item is passed to
        /// BuildUpdateCommand. Unlike ExportNamedList, no ActualizarTabla call follows, so what
        /// reaches the table depends on BuildUpdateCommand.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportTable(string tableName, IEnumerable<object> list, Dbf.CommandRunner opusOleDbConnection)
        {
            TableExportContext context = new TableExportContext();
            context.tableName = tableName;
            context.TypeMapper = this;
            context.opusOleDbConnection = opusOleDbConnection;
            // noMatch starts empty for every table exported.
            context.noMatch = new Dictionary<string, string>();
            // The table name is placed in single quotes inside the SELECT text.
            string grilla = string.Format("SELECT * FROM '{0}'", context.tableName);
            context.dataTable = context.opusOleDbConnection.ObtenerTodo(grilla, context.tableName);
            // This one command is shared by every BuildUpdateCommand call for the table.
            context.cmd = context.opusOleDbConnection.ObtenerComando();
            // ToList copies the sequence first, so a lazy source is enumerated only once here.
            list.ToList().ForEach(context.BuildUpdateCommand);
        }

        /// <summary>
        /// Maps a column's data type, by the full name of its CLR type, to an OleDbType. For
        /// example, an Int32 column gives Integer and a String column gives VarChar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private OleDbType GetOleDbType(DataColumn column)
        {
            string typeName = GetColumnType(column).FullName;

            switch (typeName)
            {
                case "System.Short":
                case "System.Int16":
                    return OleDbType.SmallInt;
                case "System.Integer":
                case "System.Int32":
                    return OleDbType.Integer;
                case "System.Long":
                case "System.Int64":
                    return OleDbType.BigInt;
                case "System.Byte":
                    // System.Byte maps to an unsigned tiny integer.
                    return OleDbType.UnsignedTinyInt;
                case "System.Decimal":
                    return OleDbType.Decimal;
                case "System.Single":
                    return OleDbType.Single;
                case "System.Double":
                    return OleDbType.Double;
                case "System.Date":
                case "System.DateTime":
                    return OleDbType.Date;
                case "System.Time":
                    return OleDbType.DBTime;
                case "System.Boolean":
                    return OleDbType.Boolean;
                case "System.String":
                    return OleDbType.VarChar;
                case "System.Char":
                    return OleDbType.Char;
            }

            // An unknown type shows an error box but does not stop the export: the column falls
            // back to VarChar.
            ShowMessage(ConcatStrings("No se pudo determinar el valor por defecto del tipo", GetColumnType(column).FullName), GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return OleDbType.VarChar;
        }

        /// <summary>
        /// Builds the SELECT for the whole table and delegates to ExportNamedList.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportList(string tableName, IEnumerable<object> list, Dbf.CommandRunner opusOleDbConnection)
        {
            string grilla = string.Format("SELECT * FROM '{0}'", tableName);
            ExportNamedList(grilla, tableName, list, opusOleDbConnection);
        }

        /// <summary>
        /// Reads the table through grilla into the context's DataTable and lets SaveNewRow add a
        /// row per item, in list order. Only then is ActualizarTabla called, once, so nothing
        /// reaches the table until every item has been added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportNamedList(string grilla, string tableName, IEnumerable<object> list, Dbf.CommandRunner opusOleDbConnection)
        {
            ExportContext context = new ExportContext();
            context.opusOleDbConnection = opusOleDbConnection;
            context.Accessors = this;
            context.tableName = tableName;
            context.dataTable = context.opusOleDbConnection.ObtenerTodo(grilla, context.tableName);
            list.ToList().ForEach(context.SaveNewRow);
            context.opusOleDbConnection.ActualizarTabla(context.dataTable, context.tableName);
        }

        /// <summary>
        /// Copies each public property of item into the column of the same name, using the row's
        /// own table to check that the column exists. Properties with no matching column are
        /// skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CopyProperties(object item, DataRow dataRow, string tableName)
        {
            foreach (System.Reflection.PropertyInfo propertyInfo in item.GetType().GetProperties())
            {
                if (!ColumnExists(GetTableColumns(GetRowTable(dataRow)), GetMemberName(propertyInfo)))
                {
                    continue;
                }

                // In tables whose name ends in "N", Sinporce is always written as a single space,
                // whatever value the item holds.
                if (EndsWithText(tableName, "N") && TextEquals(GetMemberName(propertyInfo), "Sinporce"))
                {
                    SetRowValue(dataRow, GetMemberName(propertyInfo), " ");
                    continue;
                }

                object value = GetPropertyValue(propertyInfo, item, null);
                // A null property value is skipped, so the column keeps whatever the row held
                // before, not DBNull.
                if (value != null)
                {
                    SetRowValue(dataRow, GetMemberName(propertyInfo), value);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveProjectSettings(Dbf.CommandRunner opusOleDbConnection)
        {
            // Table names are TablePrefix plus a suffix, so a prefix "X" makes this table "XC".
            // The other Save methods use Z, P, F, 1, A, N, 3 and J.
            ExportTable((string)ConcatStrings(TablePrefix, "C"), projectSettings, opusOleDbConnection);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveProjectParameters(Dbf.CommandRunner opusOleDbConnection)
        {
            ExportTable((string)ConcatStrings(TablePrefix, "Z"), projectParameters, opusOleDbConnection);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveResources(Dbf.CommandRunner opusOleDbConnection)
        {
            ExportList((string)ConcatStrings(TablePrefix, "P"), resources, opusOleDbConnection);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveComponents(Dbf.CommandRunner opusOleDbConnection)
        {
            // componentCosts holds the TablaF records built by AddComponentCost.
            ExportList((string)ConcatStrings(TablePrefix, "F"), componentCosts, opusOleDbConnection);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveBudgetLines(Dbf.CommandRunner opusOleDbConnection)
        {
            ExportList((string)ConcatStrings(TablePrefix, "1"), budgetLines, opusOleDbConnection);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveGroupers(Dbf.CommandRunner opusOleDbConnection)
        {
            ExportList((string)ConcatStrings(TablePrefix, "A"), groupers, opusOleDbConnection);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveOverheads(Dbf.CommandRunner opusOleDbConnection)
        {
            // Its name ends in "N", the case in which CopyProperties writes Sinporce as a single
            // space.
            ExportList((string)ConcatStrings(TablePrefix, "N"), overheads, opusOleDbConnection);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveProgramme(Dbf.CommandRunner opusOleDbConnection)
        {
            // programmeRows holds the tasks collected by FillTaskFromRow.
            ExportList((string)ConcatStrings(TablePrefix, "3"), programmeRows, opusOleDbConnection);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveHourlyCosts(Dbf.CommandRunner opusOleDbConnection)
        {
            // hourlyCosts holds the TablaJ records built by BuildEquipmentCosts.
            ExportList((string)ConcatStrings(TablePrefix, "J"), hourlyCosts, opusOleDbConnection);
        }

        /// <summary>
        /// Initialize only calls StartupGuard.DoNothing and sets no state of this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            Bootstrap.StartupGuard.DoNothing();
        }
    }

}
#pragma warning restore IDE1006
