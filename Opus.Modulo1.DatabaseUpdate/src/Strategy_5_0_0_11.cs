/*
 * Adds a fixed catalogue of index families to the database as one upgrade step. Update first runs
 * the base-class update for the given version, then calls CrearFamiliasInegi, which writes two
 * ReferenciaDeIndices rows and their FamiliaDeIndices rows. Starting keys come from GetNextHi,
 * which runs the sp_GetNextHiLo stored procedure and returns its integer output. Every row is sent
 * as its own INSERT text through EjecutaSQL. GetNextHi and EjecutaSQL both use the same connection
 * member, so it must be open when Update is called and stay open until the last insert finishes.
 * Inside CrearFamiliasInegi, both keys are fetched before the first insert, and each reference row
 * is written ahead of the families that point to it.
 */
namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Upgrade step that adds two reference sets of index families to the database, with keys taken
    /// from the sp_GetNextHiLo stored procedure.
    /// </summary>
    public class Strategy_5_0_0_11 : ModuloUnoUpdateStrategy
    {
        /// <summary>
        /// Runs the base update before adding this step's rows. The inserts below need the
        /// connection the base class supplies to be open.
        /// </summary>
        public override void Update(string version)
        {
            // The version string is passed on unchanged and is not read anywhere else in this
            // class, so the rows below are added the same way whatever value it holds. If the base
            // update throws, the exception leaves Update before CrearFamiliasInegi runs, and no
            // reference or family row from this step is written.
            base.Update(version);

            // Called after base.Update, so any work the base class does for this version comes
            // before the new reference and family rows.
            CrearFamiliasInegi();
        }

        #region Metodos Privados
        /// <summary>
        /// Inserts two ReferenciaDeIndices rows and 209 FamiliaDeIndices rows: 56 under the first
        /// reference and 153 under the second. Each reference row goes in before its families,
        /// because every family row carries that reference's id.
        /// </summary>
        private void CrearFamiliasInegi()
        {
            // The two keys come from separate GetNextHi calls. Reference ids count up from the
            // first value and family ids count up from the second, so the two key spaces never
            // draw on the same call.
            int refenciaDeIndices = GetNextHi();
            // Family ids form one consecutive run that starts at this value and is never reset
            // between the two references. For example, a start of 500 gives ids 500 to 555 under
            // the first reference and 556 to 708 under the second, 209 ids in all.
            int familiaDeIndices = GetNextHi();

            // Values are spliced into the SQL text inside single quotes. A name or code containing
            // a single quote would end the literal early and break the statement.
            EjecutaSQL(string.Format("INSERT INTO ReferenciaDeIndices (ReferenciaDeIndicesId, Nombre) VALUES ({0},'{1}')", refenciaDeIndices, "INEGI/IPP2012/IOP/ACOP"));

            // The Clave is quoted, so it is stored as text. The reference id is left unquoted and
            // goes in as a number.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330112", "Varilla corrugada", refenciaDeIndices));
            // Advanced after every insert, so no two family rows share an id. Adding or removing a
            // row shifts the ids of every row after it.
            familiaDeIndices++;

            // This is the second row under the first reference, so its id is the start value plus
            // one. With a start of 500 it gets 501, next to Clave 330113, while the row above got
            // 500 with Clave 330112. Id and Clave move in step in this group only because its
            // Claves are consecutive. Neither value is computed from the other.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330113", "Estructuras", refenciaDeIndices));
            // Each increment sits between two inserts, so the statement above reads the id before
            // it changes. If an increment were moved above its insert, the first family id would
            // go unused and every row would shift up by one.
            familiaDeIndices++;

            // Another row under the second reference has the same wording except for one accent.
            // The two rows differ by Clave and by reference.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330114", "Nitrógeno, oxígeno y gas carbónico", refenciaDeIndices));
            // After this step the counter is the start value plus three. Through the whole first
            // group, a row's Clave minus 330112 equals its id's offset from the start value. The
            // next row, with Clave 330115, therefore gets start plus 3, which is 503 with a start
            // of 500.
            familiaDeIndices++;

            // Names are stored exactly as written, with their capitalisation and accents. Code
            // that finds a family by Nombre must match these strings character for character,
            // while the Clave tells rows apart even where two names look alike.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330115", "Alambres de fierro y acero", refenciaDeIndices));
            familiaDeIndices++;

            // The Nombre literals carry accented letters, such as the ó here, and have no N
            // prefix. SQL Server therefore reads each one as non-Unicode text in the database's
            // default code page before it reaches the Nombre column.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330116", "Alambrón", refenciaDeIndices));
            familiaDeIndices++;

            // The reference id comes last in every family statement and is the same value for all
            // 56 rows of this group. Only the first argument and the two quoted strings change
            // from one statement to the next.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330117", "Asfalto y mezclas asfálticas", refenciaDeIndices));
            familiaDeIndices++;

            // Each call builds a full statement with string.Format and sends it straight away.
            // Nothing is batched, so this group of 56 rows costs 56 round trips to the server on
            // the shared connection.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330118", "Azulejos y losetas de cerámica", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330119", "Barnices y lacas", refenciaDeIndices));
            familiaDeIndices++;

            // Clave 330120 minus 330112 is 8, so this row's id is the start value plus 8. With a
            // start of 500 that is 508.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330120", "Bloques y tabiques de concreto", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330121", "Cal hidratada", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330122", "Calentadores para agua", refenciaDeIndices));
            familiaDeIndices++;

            // Clave 330123 minus 330112 is 11, so this row's id is the start value plus 11. With a
            // start of 500 that is 511.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330123", "Cemento", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330124", "Productos de alambre", refenciaDeIndices));
            familiaDeIndices++;

            // Format placeholders {0} and {3} are left unquoted and {1} and {2} are wrapped in
            // single quotes. Swapping the order of the arguments would put a name where the id
            // belongs and make the statement fail.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330125", "Concreto premezclado", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330126", "Alambres y cables con aislamiento", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330127", "Vidrio plano", refenciaDeIndices));
            familiaDeIndices++;

            // This name is shorter than the later Otros productos químicos inorgánicos and Otros
            // productos químicos orgánicos under the second reference. The three are different
            // strings, so an exact match on this Nombre returns only this row.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330128", "Otros productos químicos", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330129", "Pinturas", refenciaDeIndices));
            familiaDeIndices++;

            // Clave 330130 minus 330112 is 18, so this row's id is the start value plus 18. The
            // rule still holds after the commented row further down, because that row also takes
            // exactly one id and one Clave.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330130", "Fibracel y tablero aglomerado", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330131", "Ladrillos", refenciaDeIndices));
            familiaDeIndices++;

            // A row with nearly the same name and a different Clave also appears under the second
            // reference.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330132", "Laminas y perfiles de plástico", refenciaDeIndices));
            familiaDeIndices++;

            // This comes after the row with the near-duplicate name. The Clave stays one ahead of
            // the last, so Clave 330133 gives offset 21 and id start plus 21, which is 521 with a
            // start of 500.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330133", "Piezas metálicas fundidas y moldeadas", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330134", "Productos de asbesto", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330135", "Muebles y accesorios para baño", refenciaDeIndices));
            familiaDeIndices++;

            // Like the other names, the á in Válvulas goes into the SQL text as is. The value
            // stored depends on how the server converts the literal for the column, not on
            // anything done in this method.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330136", "Válvulas para uso doméstico", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330137", "Otros productos de hule", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330138", "Maderas de pino y otras maderas", refenciaDeIndices));
            familiaDeIndices++;

            // This row and Otros productos químicos show that several families in this group are
            // catch-all categories. Each is still its own row with its own Clave and id, not a
            // parent of the rows around it.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330139", "Otros productos de concreto", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330140", "Perfiles de hierro y acero", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330141", "Afinación y laminación de aluminio", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330142", "Soldaduras", refenciaDeIndices));
            familiaDeIndices++;

            // Clave 330143 minus 330112 is 31, so Triplay gets id start plus 31, which is 531 with
            // a start of 500.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330143", "Triplay", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330144", "Tubos y postes de hierro y acero", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330145", "Tubos de cobre", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330146", "Tubería de plástico", refenciaDeIndices));
            familiaDeIndices++;

            // A second Válvulas row follows the domestic one at Clave 330136. The two names differ
            // only after the word para, so any search on a prefix of the name finds both.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330147", "Válvulas para uso industrial", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330148", "Impermeabilizantes", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330149", "Lingote y plancha de acero", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330150", "Calderas y hornos industriales", refenciaDeIndices));
            familiaDeIndices++;

            // The rows have no dependency on one another beyond the shared counter. Reordering two
            // adjacent statements together with their increments only swaps which of the two
            // families gets the lower id.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330151", "Transformadores", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330152", "Focos y tubos de iluminación", refenciaDeIndices));
            familiaDeIndices++;

            // Machinery names appear under both references with different wording, for example
            // this one and the machinery rows near Clave 332546. The reference a family belongs to
            // comes only from the id passed in the last placeholder.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330153", "Maquinaria y equipo especial para la construcción", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330154", "Grúas fijas", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330155", "Elevadores y montacargas", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330156", "Tanques metálicos", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330157", "Bombas", refenciaDeIndices));
            familiaDeIndices++;

            // Clave 330158 minus 330112 is 46, so Camiones gets id start plus 46, which is 546
            // with a start of 500.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330158", "Camiones", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330159", "Otra maquinaria agrícola", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330160", "Motores eléctricos", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330161", "Tractores agrícolas", refenciaDeIndices));
            familiaDeIndices++;

            // Commas inside a quoted name are part of the string and do not split the VALUES list.
            // Every family statement therefore still supplies exactly four values in the order of
            // the column list.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330162", "Llantas neumáticas para automóviles y camionetas", refenciaDeIndices));
            familiaDeIndices++;

            // This row and the next have the longest names in the step, so they are the first to
            // reach any width limit set on the Nombre column.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330163", "Fabricación de equipo de generación y distribución de energía eléctrica", refenciaDeIndices));
            familiaDeIndices++;

            // Only the comma in the name falls inside the quotes; the surrounding commas of the
            // VALUES list lie outside them. The statement still parses as four values.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330164", "Fabricación de equipo de aire acondicionado, calefacción y de refrigeración industrial y comercial", refenciaDeIndices));
            familiaDeIndices++;

            // Gasolina and Diesel here are separate families from the fuel rows under the second
            // reference, such as Gas licuado and Turbosina. They share no id or Clave with those
            // rows.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330165", "Gasolina", refenciaDeIndices));
            familiaDeIndices++;

            // Diesel as a fuel is a different family from Motores a diesel under the second
            // reference. The two names share only one word and have unrelated Claves.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330166", "Diesel", refenciaDeIndices));
            familiaDeIndices++;

            // This is the last family under the first reference. Clave 330167 minus 330112 is 55,
            // so it gets id start plus 55, which is 555 with a start of 500.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "330167", "Aceites lubricantes", refenciaDeIndices));
            // After this increment the counter holds the id for the first family of the second
            // reference. Families under both references share one continuous run of ids.
            familiaDeIndices++;

            // The second reference reuses the first call's value plus one instead of calling
            // GetNextHi again. With a first value of 7, the references get ids 7 and 8.
            refenciaDeIndices++;

            // Inserted before any of its families, which reference this id.
            EjecutaSQL(string.Format("INSERT INTO ReferenciaDeIndices (ReferenciaDeIndicesId, Nombre) VALUES ({0},'{1}')", refenciaDeIndices, "INEGI/IPP2012/IPPG/IPGPPT"));

            // Claves in this group are not contiguous. Gaps such as 332263 to 332350 come from the
            // literal codes, while the ids stay consecutive.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332238", "Petróleo crudo", refenciaDeIndices));
            // The counter now points at start plus 57. The Clave-to-id rule from the first group
            // no longer applies directly, because this group's Claves start at 332238 while its
            // ids continue from start plus 56.
            familiaDeIndices++;

            // This is the second row under the second reference. While the Claves stay
            // consecutive, the id offset equals the Clave minus 332238 plus 56, so Clave 332239
            // gets start plus 57, which is 557 with a start of 500.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332239", "Gas natural", refenciaDeIndices));
            familiaDeIndices++;

            // All Claves in this step have six digits. Sorting them as text therefore gives the
            // same order as sorting them as numbers: 332263 comes before 332350 either way.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332240", "Carbón mineral", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332241", "Mineral de hierro", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332242", "Oro sin afinar", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332243", "Plata sin afinar", refenciaDeIndices));
            familiaDeIndices++;

            // The name Cobre alone is a different string from Cobre afinado, Tubos de cobre and
            // the other copper rows. An exact Nombre match picks out only this family.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332244", "Cobre", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332245", "Zinc", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332246", "Plomo", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332247", "Molibdeno y otros minerales metálicos no ferrosos", refenciaDeIndices));
            familiaDeIndices++;

            // This name holds two commas, all inside the single quotes. As with the earlier rows,
            // the database stores them as part of Nombre rather than reading them as separators.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332248", "Piedra caliza, de yeso, canteras y similares", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332249", "Arena", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332250", "Arena sílica, feldespatos, grava y similares", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332251", "Sal industrial, fluorita y otros materiales no metálicos", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332252", "Otros servicios relacionados con la minería", refenciaDeIndices));
            familiaDeIndices++;

            // Six consecutive electricity families start here. Their names all begin with
            // Electricidad, so only the Clave or the id tells them apart reliably when the name is
            // cut short for display.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332253", "Electricidad comercial", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332254", "Electricidad industrial en alta tensión", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332255", "Electricidad industrial en media tensión", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332256", "Electricidad para bombeo de aguas de riego agrícola", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332257", "Electricidad para servicio público", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332258", "Electricidad residencial", refenciaDeIndices));
            familiaDeIndices++;

            // Still inside the consecutive run, so the offset follows the Clave. 332259 minus
            // 332238 plus 56 is 77, which gives id 577 with a start of 500.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332259", "Agua potable", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332260", "Edificación residencial", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332261", "Construcción de plantas industriales", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332262", "Edificación no residencial", refenciaDeIndices));
            familiaDeIndices++;

            // This is the last row of the consecutive run. Clave 332263 gives offset 25 plus 56,
            // so its id is start plus 81, or 581 with a start of 500.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332263", "Construcción de obras viales y para el autotransporte", refenciaDeIndices));
            familiaDeIndices++;

            // From here the Clave no longer predicts the id. This row is the 27th of the group, so
            // it gets start plus 82, which is 582 with a start of 500, even though its Clave jumps
            // by 87.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332350", "Hilados de fibras artificiales y/o sintéticas", refenciaDeIndices));
            familiaDeIndices++;

            // The slash in the previous name and the parentheses in later names such as the pet
            // and pvc rows have no special meaning inside an SQL string literal. They are stored
            // as written.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332351", "Preparación e hilado de algodón y otras fibras naturales", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332352", "Hilos para coser", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332353", "Telas de algodón", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332354", "Telas de fibras sintéticas y artificiales", refenciaDeIndices));
            familiaDeIndices++;

            // The Claves jump again here, from 332354 to 332388. The id does not: this row is the
            // 32nd of the group and gets start plus 87, which is 587 with a start of 500.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332388", "Puertas, ventanas y closets", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332389", "Otros productos de madera para la construcción", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332390", "Tarimas para embalaje y cajas de madera", refenciaDeIndices));
            familiaDeIndices++;

            // Clave 332391 has no row in this step, but the ids do not skip a number. This row
            // gets start plus 90 because the counter advances once per insert, not once per Clave.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332392", "Papel kraft y semikraft", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332393", "Papel para imprenta y escritura", refenciaDeIndices));
            familiaDeIndices++;

            // This name differs from Otros productos de papel y cartón at Clave 332401. Both go in
            // as separate families, each with its own id.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332394", "Otros productos papel", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332395", "Cartón", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332396", "Cartoncillo y cartulinas", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332397", "Cajas y envases de cartón", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332398", "Formas, etiquetas, bolsas y sacos de papel", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332401", "Otros productos de papel y cartón", refenciaDeIndices));
            familiaDeIndices++;

            // Gas licuado, Gas natural above and Gas seco below are three families with separate
            // Claves. They are grouped only by their wording and are not linked by any column.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332403", "Gas licuado", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332406", "Turbosina", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332407", "Combustóleo", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332408", "Otros petrolíferos", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332411", "Gas seco", refenciaDeIndices));
            familiaDeIndices++;

            // This name spells Oxido without an accent, while the Óxidos row at Clave 332421 has
            // one. A search that ignores accents and matches on a prefix would bring up both.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332412", "Oxido de etileno", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332413", "Polietileno", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332414", "Estireno y etileno", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332415", "Tolueno y cloruro de vinilo", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332416", "Amoniaco", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332417", "Butano", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332418", "Otros petroquímicos", refenciaDeIndices));
            familiaDeIndices++;

            // This is the counterpart of Clave 330114 under the first reference, without the
            // accent on oxigeno. A collation that compares accents keeps the two apart, while one
            // that ignores accents finds the two names equal. Its id is start plus 110.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332419", "Nitrógeno, oxigeno y gas carbónico", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332420", "Colorantes y pigmentos", refenciaDeIndices));
            familiaDeIndices++;

            // The Ó at the start is a capital with an accent. Under the default conversion of a
            // non-N literal it is stored only if the database code page has that character.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332421", "Óxidos", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332422", "Sosa caustica", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332423", "Sulfatos", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332424", "Carbonatos y cloro", refenciaDeIndices));
            familiaDeIndices++;

            // The name mixes Acido without an accent and fluorhídrico with one. The row at Clave
            // 332428 has both acido and ácido in the same name. All of them are stored exactly as
            // written.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332425", "Acido fluorhídrico y otros ácidos inorgánicos", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332426", "Otros productos químicos inorgánicos", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332427", "Acido tereftálico y otros ésteres", refenciaDeIndices));
            familiaDeIndices++;

            // Several commas in this name sit inside the quotes. Together with the unquoted id and
            // reference id, the statement still has the four values the column list expects.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332428", "Alcoholes, acido cítrico, ácido acético y otros ácidos orgánicos", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332429", "Otros productos químicos orgánicos", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332430", "Polipropileno", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332431", "Resina de poliestireno", refenciaDeIndices));
            familiaDeIndices++;

            // The lowercase pet in parentheses is plain text inside the literal. Searches for the
            // upper-case abbreviation match only under a case-insensitive collation.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332432", "Tereftalato de polietileno (pet)", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332433", "Cloruro de polivinilo (pvc)", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332434", "Otras resinas", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332435", "Hule sintético", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332436", "Fibras de nylon y acrílicas", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332437", "Fibra de poliéster", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332438", "Otras fibras sintéticas", refenciaDeIndices));
            familiaDeIndices++;

            // Fertilizantes is the 75th row of the group, so its id is start plus 130. The Claves
            // after it leave larger gaps, and the next ones are 332440, 332441 and then 332453.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332439", "Fertilizantes", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332440", "Plaguicidas, insecticidas y fungicidas", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332441", "Materias primas para la industria farmacéutica", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332453", "Solventes", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332456", "Pegamentos", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332457", "Bases, selladores y otros productos para acabado", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332473", "Antioxidantes y otros agentes químicos", refenciaDeIndices));
            familiaDeIndices++;

            // This is the counterpart of the unaccented Laminas row under the first reference. It
            // is the 82nd row of this group, so its id is start plus 137, which is 637 with a
            // start of 500, against 520 for that row.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332477", "Láminas y perfiles de plástico", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332478", "Espumas y productos de poliestireno", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332479", "Espumas y productos de uretano", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332481", "Artículos de plástico para mesa, cocina y limpieza", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332482", "Artículos y partes de plástico para la industria automotriz", refenciaDeIndices));
            familiaDeIndices++;

            // Claves 332483 and 332487 are skipped around this row, yet ids stay consecutive. The
            // gaps appear only in the text of the Clave column.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332484", "Piezas plásticas para aparatos eléctricos y de uso industrial", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332485", "Otros productos de plástico de uso industrial", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332486", "Otros artículos de plástico", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332488", "Mangueras", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332489", "Bandas de hule", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332493", "Otros productos de arcilla no refractaria", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332495", "Baldosas cerámicas y similares", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332497", "Vidrio y cristal para la industria automotriz", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332498", "Envases de vidrio", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332499", "Cristalería", refenciaDeIndices));
            familiaDeIndices++;

            // Pega azulejo is unrelated to the earlier Azulejos y losetas de cerámica row. Each
            // has its own reference id, so a query limited to one reference sees only one of them.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332505", "Pega azulejo", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332507", "Lámina de acero", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332510", "Desbastes primarios y ferroaleaciones", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332514", "Barras de acero", refenciaDeIndices));
            familiaDeIndices++;

            // Together with the next rows, this refined-copper family pairs with the raw Cobre row
            // earlier in this group. Both carry the same reference id, since both were inserted
            // after the second reference row.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332516", "Cobre afinado", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332517", "Oro afinado", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332518", "Plata afinada", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332519", "Productos de plomo, estaño y zinc", refenciaDeIndices));
            familiaDeIndices++;

            // Zinc afinado and the plain Zinc row are separate families with Claves 332520 and
            // 332245. Neither is linked to the other in the table.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332520", "Zinc afinado", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332521", "Lámina y perfiles de cobre", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332523", "Alambre y cable de cobre", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332525", "Corcholatas y placas para automóvil", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332526", "Herramientas de mano", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332530", "Escaleras y otros productos de herrería", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332533", "Envases metálicos", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332534", "Bisagras, candados y cerraduras", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332537", "Láminas de acero galvanizado", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332538", "Piezas metálicas esmaltadas", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332541", "Corte y dobles de lámina", refenciaDeIndices));
            familiaDeIndices++;

            // Two spaces follow the first comma in this name, and they are stored as they are. An
            // exact Nombre match needs the same double space. The row is the 116th of the group,
            // so its id is start plus 171.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332545", "Partes,  refacciones y accesorios (mazas y hojas para buldócer)", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332546", "Maquinaria y equipo para alimentos y bebidas", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332547", "Maquinaria y equipo para la industria químico-farmacéutica", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332548", "Unidades de aire acondicionado", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332549", "Frigoríficos industriales", refenciaDeIndices));
            familiaDeIndices++;

            // Motores a diesel and Motores a gasolina on the next row are engine families. They
            // are distinct from the fuel rows Diesel and Gasolina under the first reference.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332550", "Motores a diesel", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332551", "Motores a gasolina", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332555", "Aparatos para soldar", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332557", "Filtros para la industria en general", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332558", "Otra maquinaria y equipo de uso general", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332575", "Aparatos y equipos de control", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332577", "Accesorios y otros equipos de control", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332580", "Alambres y cables sin recubrir", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332581", "Otro material eléctrico", refenciaDeIndices));
            familiaDeIndices++;

            // Seven vehicle families follow in a row, with Clave 332585 skipped between
            // Tractocamiones and Autobuses. The ids run on without a gap.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332582", "Automóviles", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332583", "Camionetas para pasajeros", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332584", "Tractocamiones", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332586", "Autobuses", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332587", "Carrocerías", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332588", "Accesorios, partes y piezas para carrocerías y remolques", refenciaDeIndices));
            familiaDeIndices++;

            // Motores automotrices and Partes para motores automotrices below share their first
            // words. The Claves 332589 and 332590 keep them apart.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332589", "Motores automotrices", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332590", "Partes para motores automotrices", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332591", "Motores adicionales al sistema eléctrico automotriz", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332592", "Alternadores", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332593", "Bujías y otras partes para sistema eléctrico", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332594", "Arneses eléctricos automotrices", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332595", "Muelles y otras partes para suspensión", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332596", "Amortiguadores", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332597", "Frenos y sus partes", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332598", "Transmisiones", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332599", "Ejes de tracción y sus partes", refenciaDeIndices));
            familiaDeIndices++;

            // Clave 332606 comes after 332599, skipping six codes. This row is still only one id
            // past the previous row.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332606", "Otras partes y refacciones automotrices", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332607", "Partes, componentes y accesorios para ensamble de aeronaves", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332608", "Carros de ferrocarril, accesorios y sus partes", refenciaDeIndices));
            familiaDeIndices++;

            // The rental rows at the end of the list use Claves 332665, 332667, 332669 and 332670.
            // They are the last families under the second reference.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332665", "Renta de vivienda pagada o imputada", refenciaDeIndices));
            familiaDeIndices++;

            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332667", "Renta de oficinas y locales comerciales", refenciaDeIndices));
            familiaDeIndices++;

            // This is the next-to-last family and the last increment in the method. The row gets
            // start plus 207, which is 707 with a start of 500, and the counter then moves to
            // start plus 208 for the final row.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332669", "Renta de automóvil", refenciaDeIndices));
            familiaDeIndices++;

            // The last row has no increment after it, so the final id used is the start value plus
            // 208.
            EjecutaSQL(string.Format("INSERT INTO FamiliaDeIndices (FamiliaDeIndicesId, Clave, Nombre, ReferenciaDeIndicesId) VALUES ({0},'{1}','{2}',{3})", familiaDeIndices, "332670", "Alquiler de maquinaria y equipo", refenciaDeIndices));
        }

        private int GetNextHi()
        {
            // The command uses the same connection member as EjecutaSQL. It sets no Transaction
            // and no CommandTimeout, so SqlClient's default timeout of 30 seconds applies and the
            // procedure runs in whatever connection state the base class left.
            var cmd = new System.Data.SqlClient.SqlCommand()
            {
                Connection = connection,
                CommandText = "sp_GetNextHiLo",
                CommandType = System.Data.CommandType.StoredProcedure
            };
            // This is the only parameter added, which is why the value can be read back at index
            // 0.
            cmd.Parameters.Add("@nextHi", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
            // ExecuteNonQuery is used because only the output parameter is needed, and any row
            // count or result from the procedure is ignored. SqlClient fills output parameter
            // values only once the call completes, which is why the read comes after this line.
            cmd.ExecuteNonQuery();
            // The cast to int throws if the procedure leaves the output as DBNull, and the upgrade
            // stops before any rows are inserted.
            return (int)cmd.Parameters[0].Value;
        }

        /// <summary>
        /// Runs one statement on the shared connection. Each insert is a separate command, so an
        /// exception partway through leaves the rows already inserted in place.
        /// </summary>
        private void EjecutaSQL(string sqlQuery)
        {
            // The finished statement text becomes the command text with no parameters. Each insert
            // is sent with its values written into the SQL. No Transaction is assigned, so the
            // connection must not have a pending local transaction, or SqlClient throws instead of
            // running the command.
            var command = new System.Data.SqlClient.SqlCommand(sqlQuery, connection);
            // The row count that ExecuteNonQuery returns is not read. Any error the server raises
            // comes back as an exception from this call and passes up through CrearFamiliasInegi
            // and Update, so no later insert is sent.
            command.ExecuteNonQuery();
        }
        #endregion Metodos Privados
    }
}
