/*
 * Holds the shared identifiers: SQL Server error numbers to compare against caught exceptions,
 * string keys for views and dialogs, integer security ids, and one command name. The error numbers
 * and security ids are const, so their values are copied into any calling assembly at compile
 * time, and those callers must be rebuilt after a change. The string keys are static readonly, so
 * they are read from this assembly at run time.
 */
namespace Opus.Commons.Services
{
    public static class Modulo1Const
    {
        public static readonly string OpusModulo1ModuleId = "Modulo0";

        /// <summary>
        /// SQL Server raises 2627 when a PRIMARY KEY or UNIQUE constraint is violated. A duplicate
        /// can also arrive as 2601, the error for a plain unique index, so duplicate handling has
        /// to check both numbers.
        /// </summary>
        public const int UniqueIndexContraintViolation = 2627;
        /// <summary>
        /// SQL Server error 4060: the database named in the connection cannot be opened for the
        /// login.
        /// </summary>
        public const int InvalidDatabase = 4060;
        /// <summary>
        /// SQL Server error 18456: login failed, which covers a wrong user or password.
        /// </summary>
        public const int LoginFailed = 18456;
        /// <summary>
        /// SQL Server raises 547 when a statement conflicts with a FOREIGN KEY constraint, for
        /// example when deleting a row that other rows still reference. It also raises 547 for
        /// CHECK constraint conflicts.
        /// </summary>
        public const int ForeignKeyViolation = 547;
        /// <summary>
        /// Duplicate key row in a unique index, the counterpart of 2627 above.
        /// </summary>
        public const int UniqueIndexContraintViolation2 = 2601;
        public const int TelematelFeature = 196;

      
        /// <summary>
        /// View descriptor keys. A view is found only if the string matches exactly, so renaming a
        /// value breaks lookups that use it, while renaming the field does not.
        /// </summary>
        public static readonly string ViewDescriptorVistaFamilias = "vistaFamilias";
        public static readonly string ViewDescriptorOpusGenio = "vistaOpusGenio";
        public static readonly string ViewDescriptorImportacionAllPlan = "vistaImportacionAllPlan";


        public static readonly string ViewDescriptorVistaRecursosTodos = "vistaRecursosTodos";
        public static readonly string ViewDescriptorVistaRecursosMateriales = "vistaRecursosMateriales";
        public static readonly string ViewDescriptorVistaRecursosEscalas = "vistaRecursosEscalas";
        public static readonly string ViewDescriptorVistaRecursosManoDeObra = "vistaRecursosManoObra";
        public static readonly string ViewDescriptorVistaRecursosHerramienta = "vistaRecursosHerramienta";
        public static readonly string ViewDescriptorVistaRecursosEquipo = "vistaRecursosEquipo";
        public static readonly string ViewDescriptorVistaRecursosAuxiliares = "vistaRecursosAuxiliar";
        public static readonly string ViewDescriptorVistaRecursosConceptos = "vistaRecursosConcepto";
        public static readonly string ViewDescriptorVistaRecursosContratos = "vistaRecursosContrato";

        public static readonly string ViewDescriptorVistaRecursosEscalatorias = "vistaEscalatorias";
        /// <summary>
        /// This key and the next differ only by the trailing 2, so they name two separate views.
        /// </summary>
        public static readonly string ViewDescriptorVistaDesgloseEscalatorias = "vistaEscalatoriasDesglose"; 
        public static readonly string ViewDescriptorVistaDesgloseEscalatorias2 = "vistaEscalatoriasDesglose2";
        public static readonly string ViewDescriptorVistaPreciosEscalatorias = "vistaEscalatoriasDesglosePrecios";

        public static readonly string ViewDescriptorVistaRecursosEstimaciones = "vistaEstimaciones";
        public static readonly string ViewDescriptorVistaDesgloseEstimaciones = "vistaEstimacionesDesglose";
        public static readonly string ViewDescriptorVistaAnalisisEstimacion = "vistaAnalisisDeEstimacion";
        public static readonly string ViewDescriptorVistaAnalisisEscalatoria = "vistaAnalisisDeEscalatoria";
        public static readonly string ViewDescriptorVistaExplosionEstimacion = "vistaExplosionDeEstimacion";
        /// <summary>
        /// Same string as ViewDescriptorVistaFueraDeCatalogo below, so both fields resolve to one
        /// view. Changing only one of them would split them.
        /// </summary>
        public static readonly string ViewDescriptorConceptosFueraDeCatalogo = "vistaConceptosFueraDeCatalogo";
        public static readonly string ViewDescriptorVistaFletes = "vistaFletes";
        public static readonly string ViewDescriptorVistaEscalatoriaConceptos = "vistaEscalatoriaConceptos";
        public static readonly string ViewDescriptorVistaEscalatoriaExplosion = "vistaEscalatoriaExplosion"; 

        /// <summary>
        /// The vistaDesgloseRecurso prefix groups the breakdown views; each of the following adds a
        /// resource-type suffix.
        /// </summary>
        public static readonly string ViewDescriptorVistaDesglose = "vistaDesgloseRecurso";
        public static readonly string ViewDescriptorVistaDesgloseTodos = "vistaDesgloseRecursoTodos";
        public static readonly string ViewDescriptorVistaDesgloseMateriales = "vistaDesgloseRecursoMateriales";
        public static readonly string ViewDescriptorVistaDesgloseEscalas = "vistaDesgloseRecursoEscalas";
        public static readonly string ViewDescriptorVistaDesgloseManoDeObra = "vistaDesgloseRecursoManoDeObra";
        public static readonly string ViewDescriptorVistaDesgloseHerramienta = "vistaDesgloseRecursoHerramienta";
        public static readonly string ViewDescriptorVistaDesgloseEquipo = "vistaDesgloseRecursoEquipo";
        public static readonly string ViewDescriptorVistaDesgloseAuxiliares = "vistaDesgloseRecursoAuxiliares";
        public static readonly string ViewDescriptorVistaDesgloseConceptos = "vistaDesgloseRecursoConceptos";
        public static readonly string ViewDescriptorVistaDesgloseContratos = "vistaDesgloseRecursoContratos"; 
        public static readonly string ViewDescriptorVistaDesgloseFletes = "vistaDesgloseRecursoFletes";
        public static readonly string ViewDescriptorVistaDesgloseConsumos = "vistaDesgloseRecursoConsumos";
        public static readonly string ViewDescriptorVistaDesgloseOperacion = "vistaDesgloseRecursoOperacion";
        public static readonly string ViewDescriptorVistaDesgloseCargosFijos = "vistaDesgloseRecursoCargosFijos";

        public static readonly string ViewDescriptorVistaHojaPresupuesto = "vistaPresupuesto";
        public static readonly string ViewDescriptorVistaConceptos = "vistaConceptos";
        /// <summary>
        /// Same value as ViewDescriptorConceptosFueraDeCatalogo above.
        /// </summary>
        public static readonly string ViewDescriptorVistaFueraDeCatalogo = "vistaConceptosFueraDeCatalogo";
        public static readonly string ViewDescriptorVistaSobrecostosIntegrado = "vistaSobrecostosIntegrado";
        public static readonly string ViewDescriptorVistaCalculoSobrecostos = "vistaCalculoSobrecostos";
        public static readonly string ViewDescriptorVistaCalculoFinanciamiento = "vistaCalculoDeFinanciamiento";
        public static readonly string ViewDescriptorVistaCalculoUtilidad = "vistaCalculoDeUtilidad";
        public static readonly string ViewDescriptorVistaCalculoCargosAdicionales = "vistaCalculoCargosAdicionales";
        public static readonly string ViewDescriptorCalculoIndirectosPorcentaje= "vistaCalculoIndirectosPorcentaje";
        public static readonly string ViewDescriptorCalculoIndirectosAnualizado = "vistaCalculoIndirectosAnualizado";
        public static readonly string ViewDescriptorVistaDesglosePersonalIndirectos = "vistaDesglosePersonalIndirectos";
        public static readonly string ViewDescriptorVistaTablaDeConceptos = "vistaTablaDeConceptos";
        public static readonly string ViewDescriptorVistaProgramaDeObra = "vistaProgramaDeObra";
        public static readonly string ViewDescriptorVistaProgramaDeSuministros = "vistaProgramaDeSuministros";
        public static readonly string ViewDescriptorVistaExplosionDeInsumos = "vistaExplosionDeInsumos";
        public static readonly string ViewDescriptorVistaPersonalEnIndirectos = "vistaPersonalEnIndirectos";
        public static readonly string ViewDescriptorVistaOLE = "vistaOLE";
        /// <summary>
        /// Dialog keys do not use the "vista" prefix; the value must match exactly the name under
        /// which the dialog is found.
        /// </summary>
        public static readonly string ViewDescriptorDialogoBuscarRecursos = "DialogBusquedaRecursos";
        public static readonly string ViewDescriptorDialogoBuscarAgrupador = "DialogBusquedaAgrupador";
        public static readonly string ViewDescriptorDialogoConsultarCUC = "DialogoConsultarCUC";
        public static readonly string ViewMatricesDondeSeUsa = "matricesDondeSeUsaView";

        /// <summary>
        /// Security ids are matched by their integer values. All eight in this class are distinct.
        /// </summary>
        public const int PieDePreciosSecurityId = 102;
        public const int FormatoFasarSecurityId = 103;
        public const int RespaldoSecurityId = 104;

        public const int DesgloseSecurityId = 101;
        public const int RecursosSecurityId = 11;

        public const int SobrecostosSecurityId = 4;

        public const int EstimacionesSecurityId = 200;
        public const int EscalatoriasSecurityId = 202;

        /// <summary>
        /// Unlike every other member here, this field is neither const nor readonly. Any code can
        /// reassign it, and every later reader sees the new value.
        /// </summary>
        public static string RespaldarProyectoCommand = "respaldarCommand";
    }
}
