/*
 * Builds lists of Sobrecosto entries (overhead formulas and variables of a budget) either from
 * serialized data stored in SQL Server or from a fixed system template. The sheet-level and
 * row-level readers pull SqlBinary blobs and deserialize each one into a list of SobrecostoBridge.
 * Those are mapped onto a fresh ten-entry template, whose system formulas take their labels, flags
 * and values from the blob. When the sheet's TipoDePieDePrecios is 1, the standard entries are
 * switched off and user formulas and variables are appended after the template. Every resulting
 * list ends with a TOTAL entry whose expression adds the names of all entries marked SumaEnTotal =
 * 1.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace Opus.Modulo1.DatabaseUpdate
{
    internal class SobrecostosUtils
    {
        #region Methods
        /// <summary>
        /// Reads the single serialized overhead blob of the budget sheet and converts it. The sheet
        /// reader is closed before EsPiePersonalizado runs its own command on the same connection,
        /// which by default allows only one open reader at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal IList<Sobrecosto> ObtenerSobrecostosHp(SqlConnection connection)
        {

            var sobrecostosBinary = ObtenerSobrecostosSerializadosHp(connection);
            var sobrecostosBridge = DeserializarSobrecostosBinary(sobrecostosBinary.Sobrecosto);
            var esPiePersonalizado = EsPiePersonalizado(connection);

            return ConvertirASobrecostos(sobrecostosBridge, esPiePersonalizado);
        }

        /// <summary>
        /// Converts the blobs of every budget row with TipoDePieDePrecios = 1 into one flat list.
        /// The personalized flag used for all rows comes from the sheet, not from each row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal IList<Sobrecosto> ObtenerSobrecostosRenglones(SqlConnection connection)
        {
            var renglones = ObtenerSobrecostosSerializadosRows(connection);

            // With no matching rows the result is null rather than an empty list, so callers must
            // check for it.
            if (renglones.Count <= 0)
            {
                return null;
            }

            var esPiePersonalizado = EsPiePersonalizado(connection);

            return ConvertirASobrecostos(renglones, esPiePersonalizado);
        }

        /// <summary>
        /// Returns the untouched template with its TOTAL appended, without using the database. The
        /// TOTAL gets Posicion 10 because the template holds ten entries when it is computed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal IList<Sobrecosto> ObtenerSobrecostosSistema()
        {
            var plantilla = ObtenerPlantillaSobrecostosSistema();
            var total = GenerarTotalSobrecostos(plantilla);

            plantilla.Add(total);
            return plantilla;
        }
        #endregion

        /// <summary>
        /// Each row id becomes a dictionary key, so a repeated RenglonDePresupuestoId makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IDictionary<int, SobrecostoBinary> ObtenerSobrecostosSerializadosRows(SqlConnection connection)
        {
            var sqlCommand = new SqlCommand(
                "Select RenglonDePresupuestoId, Sobrecostos from RenglonDePresupuesto where TipoDePieDePrecios = 1",
                connection);

            var sqlReader = sqlCommand.ExecuteReader();
            IDictionary<int, SobrecostoBinary> sobrecostosBinary = new Dictionary<int, SobrecostoBinary>();

            while (sqlReader.Read())
            {
                var sobrecostoBinary = new KeyValuePair<int, SobrecostoBinary>(sqlReader.GetInt32(0), new SobrecostoBinary { Sobrecosto = sqlReader.GetSqlBinary(1) });
                sobrecostosBinary.Add(sobrecostoBinary);
            }

            // Closing the reader frees the connection for the command that EsPiePersonalizado runs
            // afterwards.
            sqlReader.Close();
            return sobrecostosBinary;
        }

        /// <summary>
        /// Only the first row returned by the sheet query is read, and its Sobrecostos column is
        /// wrapped as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SobrecostoBinary ObtenerSobrecostosSerializadosHp(SqlConnection connection)
        {
            var sqlCommand = new SqlCommand("select Sobrecostos from HojaDePresupuesto", connection);
            var sqlReader = sqlCommand.ExecuteReader();
            sqlReader.Read();

            var sobrecostosBinary = new SobrecostoBinary();
            sobrecostosBinary.Sobrecosto = sqlReader.GetSqlBinary(0);

            sqlReader.Close();
            return sobrecostosBinary;
        }

        /// <summary>
        /// The binder is set before Deserialize, so type resolution goes through
        /// SobrecostoDeserializationBinder. The result is cast to List&lt;SobrecostoBridge&gt;, and
        /// any other root type makes the cast throw InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<SobrecostoBridge> DeserializarSobrecostosBinary(SqlBinary sqlBinary)
        {
            var sobrecostosFormatter = new BinaryFormatter();
            sobrecostosFormatter.Binder = new SobrecostoDeserializationBinder();

            var ms = new MemoryStream((byte[])sqlBinary);
            return (List<SobrecostoBridge>)sobrecostosFormatter.Deserialize(ms);
        }

        /// <summary>
        /// Deserializes and maps each row separately. It then stamps every entry with its row id as
        /// ParentId and renumbers Posicion from 0 within that row, overwriting the positions set
        /// during mapping. Entries of all rows are concatenated in dictionary enumeration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<Sobrecosto> ConvertirASobrecostos(IDictionary<int, SobrecostoBinary> sobrecostosBinaryRow, bool usaPersonalizados)
        {
            var sobrecostos = new List<Sobrecosto>();
            foreach (var sobrecostoRow in sobrecostosBinaryRow)
            {
                var sobrecostoBridge = DeserializarSobrecostosBinary(sobrecostoRow.Value.Sobrecosto);
                var sobrecostosMapped = ConvertirASobrecostos(sobrecostoBridge, usaPersonalizados);

                var posicion = 0;

                foreach (var sobrecosto in sobrecostosMapped)
                {
                    sobrecosto.ParentId = sobrecostoRow.Key;
                    sobrecosto.Posicion = posicion++;
                    sobrecostos.Add(sobrecosto);
                }
            }

            return sobrecostos;
        }

        /// <summary>
        /// Core mapping shared by the sheet and row paths, and the order of steps matters. Standard
        /// entries are disabled before user formulas are added, so the user formulas keep
        /// SumaEnTotal = 1. The TOTAL is computed last, so it sees every entry that sums.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<Sobrecosto> ConvertirASobrecostos(IList<SobrecostoBridge> sobrecostosBridge, bool usaPersonalizados)
        {
            var sobrecostos = ObtenerSobrecostosSistema(sobrecostosBridge).ToList();

            if (usaPersonalizados)
            {
                DesactivarSobrecostosEstandar(sobrecostos);

                // The count is taken before AddRange. With the ten template entries, the first
                // user formula gets Posicion 10, the next 11, and so on.
                var formulasPersonalizadas = ObtenerFormulasPersonalizadas(sobrecostosBridge, sobrecostos.Count());

                sobrecostos.AddRange(formulasPersonalizadas);

                AgregarVariablesPersonalizadas(sobrecostosBridge, sobrecostos);

            }

            // The TOTAL is appended even when no entry sums; in that case its expression is an
            // empty string.
            sobrecostos.Add(GenerarTotalSobrecostos(sobrecostos));

            return sobrecostos.ToList();
        }

        /// <summary>
        /// Zeroes SumaEnTotal and SeImprime for Tipo 0 and Tipo 1 entries. When called from the
        /// mapping, only template entries exist yet, so this takes the six Tipo 0 template formulas
        /// out of the total and out of printing. The Tipo 2 subtotals keep their settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DesactivarSobrecostosEstandar(List<Sobrecosto> sobrecostos)
        {
            foreach (var sobrecosto in sobrecostos)
            {
                if (sobrecosto.Tipo == 0 ||
                    sobrecosto.Tipo == 1)
                {
                    sobrecosto.SumaEnTotal = 0;
                    sobrecosto.SeImprime = 0;
                }
            }
        }

        /// <summary>
        /// Reads TipoDePieDePrecios from the first row of HojaDePresupuesto. Only the value 1
        /// counts as personalized; any other integer yields false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool EsPiePersonalizado(SqlConnection connection)
        {
            var sqlCommand = new SqlCommand("select TipoDePieDePrecios from HojaDePresupuesto", connection);
            var sqlReader = sqlCommand.ExecuteReader();
            sqlReader.Read();

            var tipoDePie = (int)sqlReader.GetSqlInt32(0);
            sqlReader.Close();

            return tipoDePie == 1;
        }

        #region MapealaGenerica
        /// <summary>
        /// A fresh template is built on each call, so edits made for one row never carry into
        /// another. System formulas are matched to template entries by Nombre equal to the
        /// formula's Variable, and formulas with no match are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<Sobrecosto> ObtenerSobrecostosSistema(IList<SobrecostoBridge> sobrecostosBridge)
        {
            var sobrecostosSistema = ObtenerPlantillaSobrecostosSistema();
            var formulasSistema = sobrecostosBridge.Where(sc => sc.TipoSobrecosto == TipoDeSobrecosto.FormulaSistema);
            var variablesSistema = sobrecostosBridge.Where(sc => sc.TipoSobrecosto == TipoDeSobrecosto.VariableSistema).ToList();

            foreach (var formula in formulasSistema)
            {
                var sc = sobrecostosSistema.FirstOrDefault(s => s.Nombre == formula.Variable);

                if (sc == null)
                {
                    continue;
                }

                sc.Descripcion = formula.Etiqueta;
                sc.Expresion = formula.Expresion;
                sc.SumaEnTotal = formula.EsSubtotal;
                sc.SeImprime = formula.EsImprimible;
                sc.IngresoDeFinanciamiento = formula.EsIngresosDeFinanciamiento;
                sc.EgresoDeFinanciamiento = formula.EsFinanciable;

                // Values come only from a system variable named by VariableAsociada. Without one,
                // or without a matching variable, the entry keeps its template values.
                if (string.IsNullOrEmpty(formula.VariableAsociada))
                {
                    continue;
                }

                var variable = variablesSistema.FirstOrDefault(v => v.Variable == formula.VariableAsociada);

                if (variable == null)
                {
                    continue;
                }

                decimal valor;

                // Text that does not parse as a decimal in the current culture yields zero. For
                // example, an Expresion of "16" sets ValorMn and ValorMo to 16, while an empty
                // ExpresionMe sets ValorMe to 0.
                var esFpValido = decimal.TryParse(variable.Expresion, out valor);

                sc.ValorMn = esFpValido ? valor : decimal.Zero;
                sc.ValorMo = sc.ValorMn;

                esFpValido = decimal.TryParse(variable.ExpresionMe, out valor);
                sc.ValorMe = esFpValido ? valor : decimal.Zero;
            }

            return sobrecostosSistema;
        }

        /// <summary>
        /// Ten entries in fixed order: six Tipo 0 percentage formulas, each applied to CD or to the
        /// preceding subtotal, alternating with four Tipo 2 subtotals that chain them. For example,
        /// FN is SUB1*PFN/100 and SUB2 is SUB1+FN. Positions 0 to 9 match list order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<Sobrecosto> ObtenerPlantillaSobrecostosSistema()
        {
            return new List<Sobrecosto>{
                new Sobrecosto { Nombre = "IO", Posicion = 0, Tipo = 0, Descripcion = "Indirectos de oficina", Expresion = "CD*PIO/100", SumaEnTotal = 1, SeImprime = 1},
                new Sobrecosto { Nombre = "IC", Posicion = 1, Tipo = 0, Descripcion = "Indirectos de campo", Expresion = "CD*PIC/100", SumaEnTotal = 1, SeImprime = 1},
                new Sobrecosto { Nombre = "SUB1", Posicion = 2, Tipo = 2, Descripcion = "Subtotal", Expresion = "CD+IO+IC", SumaEnTotal = 0},
                new Sobrecosto { Nombre = "FN", Posicion = 3, Tipo = 0, Descripcion = "Financiamiento", Expresion = "SUB1*PFN/100", SumaEnTotal = 1, SeImprime = 1},
                new Sobrecosto { Nombre = "SUB2", Posicion = 4, Tipo = 2, Descripcion = "Subtotal", Expresion = "SUB1+FN", SumaEnTotal = 0},
                new Sobrecosto { Nombre = "UT", Posicion = 5, Tipo = 0, Descripcion = "Utilidad", Expresion = "SUB2*PUT/100", SumaEnTotal = 1, SeImprime = 1},
                new Sobrecosto { Nombre = "SUB3", Posicion = 6, Tipo = 2, Descripcion = "Subtotal", Expresion = "SUB2+UT", SumaEnTotal = 0},
                new Sobrecosto { Nombre = "CA", Posicion = 7, Tipo = 0, Descripcion = "Cargos adicionales", Expresion = "SUB3*PCA/100", SumaEnTotal = 1, SeImprime = 1},
                new Sobrecosto { Nombre = "SUB4", Posicion = 8, Tipo = 2, Descripcion = "Subtotal", Expresion = "SUB3+CA", SumaEnTotal = 0},
                new Sobrecosto { Nombre = "OT", Posicion = 9, Tipo = 0, Descripcion = "Otro porcentaje", Expresion = "SUB4*POT/100", SumaEnTotal = 1, SeImprime = 0}
            };
        }

        /// <summary>
        /// The projection is lazy and increments the captured posicion as it is enumerated.
        /// Positions are therefore consecutive only if the sequence is enumerated once, as the
        /// AddRange in the caller does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<Sobrecosto> ObtenerFormulasPersonalizadas(IEnumerable<SobrecostoBridge> sobrecostosBridge, int posicionInicial)
        {
            var formulasUsuario = sobrecostosBridge.Where(sc => sc.TipoSobrecosto == TipoDeSobrecosto.FormulaUsuario);
            var posicion = posicionInicial;

            return formulasUsuario.Select(formulaUsuario => new Sobrecosto
            {
                Nombre = formulaUsuario.Variable,
                Descripcion = formulaUsuario.Etiqueta,
                Expresion = formulaUsuario.Expresion,
                Tipo = 1,
                SumaEnTotal = 1,
                Posicion = posicion++,
                SeImprime = formulaUsuario.EsSubtotal,
                IngresoDeFinanciamiento = formulaUsuario.EsIngresosDeFinanciamiento,
                EgresoDeFinanciamiento = formulaUsuario.EsFinanciable
            });
        }

        /// <summary>
        /// Sets values for user variables. An existing entry whose Variable equals the variable's
        /// name gets its values updated. Otherwise a non-printing, non-summing Tipo 1 entry named
        /// after the variable is appended, with expression "P" plus the name and the next free
        /// position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AgregarVariablesPersonalizadas(IEnumerable<SobrecostoBridge> sobrecostosBridge, IList<Sobrecosto> sobrecostos)
        {
            var variablesUsuario = sobrecostosBridge.Where(sc => sc.TipoSobrecosto == TipoDeSobrecosto.VariableUsuario);
            var posicion = sobrecostos.Count;

            foreach (var variable in variablesUsuario)
            {
                decimal valor;
                // A failed parse leaves valor at zero, since TryParse sets its out argument to
                // zero on failure; the same holds for valorMe.
                decimal.TryParse(variable.Expresion, out valor);

                decimal valorMe;
                decimal.TryParse(variable.ExpresionMe, out valorMe);

                var sc = sobrecostos.FirstOrDefault(s => s.Variable == variable.Variable);

                if (sc != null)
                {
                    sc.ValorMn = valor;
                    sc.ValorMo = valor;
                    sc.ValorMe = valorMe;
                }
                else
                {
                    sc = new Sobrecosto
                    {
                        Nombre = variable.Variable,
                        Descripcion = variable.Etiqueta,
                        EgresoDeFinanciamiento = 0,
                        IngresoDeFinanciamiento = 0,
                        Expresion = "P" + variable.Variable,
                        Posicion = posicion++,
                        SeImprime = 0,
                        SumaEnTotal = 0,
                        ValorMn = valor,
                        ValorMo = valor,
                        ValorMe = valorMe,
                        Tipo = 1
                    };

                    sobrecostos.Add(sc);
                }
            }
        }

        /// <summary>
        /// Joins the names of entries with SumaEnTotal = 1 using " + ". With the unmodified
        /// template this yields "IO + IC + FN + UT + CA + OT". Posicion is the list count, so the
        /// total sits right after the last entry once the caller appends it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Sobrecosto GenerarTotalSobrecostos(IList<Sobrecosto> sobrecostos)
        {
            var formulasSumables = sobrecostos.Where(
                    sobrecosto => sobrecosto.SumaEnTotal == 1).Select(
                    sobrecosto => sobrecosto.Nombre);
            
            var expresiondelTotal = string.Empty;
            
            foreach (string formulaSumable in formulasSumables)
            {
                // The first name starts the expression, and each later name is appended with a
                // leading " + ".
                expresiondelTotal = string.IsNullOrEmpty(expresiondelTotal) ? 
                                                            formulaSumable : 
                                                            expresiondelTotal += string.Format(" + {0}", formulaSumable);
            }

            var totalSobrecostos = new Sobrecosto
                                       {
                                           Nombre = "TOTAL",
                                           Descripcion = "Total",
                                           Tipo = 3,
                                           Posicion = sobrecostos.Count,
                                           Expresion = expresiondelTotal
                                       };

            return totalSobrecostos;
        }
        #endregion

        /// <summary>
        /// Holds one raw varbinary column value as read from the database, before deserialization.
        /// </summary>
        private class SobrecostoBinary
        {
            public SqlBinary Sobrecosto { get; set; }
        }
    }
}
