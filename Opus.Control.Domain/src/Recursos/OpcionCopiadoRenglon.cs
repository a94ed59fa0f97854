/*
 * Lists row copy and paste actions, from single-row moves and copies up to whole-matrix rebuilds.
 */
namespace Opus.Control.Domain.Recursos
{
    /// <summary>
    /// The values run in declaration order: None 0, Move 1, New 2, Copy 3, Replace 4,
    /// ReplaceWithConfirmation 5, Create 6, ReplaceMatrix 7 and ReplaceMatrixAndDescripction 8.
    /// </summary>
    public enum OpcionCopiadoRenglon
    {
        /// <summary>
        /// None is the default value 0. The last member's identifier is spelled
        /// ReplaceMatrixAndDescripction, so code and any stored names must match that spelling
        /// exactly.
        /// </summary>
        None,
        /// <summary>
        /// Mueve y crea un nuevo registro en el nivel actual de profundidad, 
        /// </summary>
        Move,
        /// <summary>
        /// Crea un nuevo registro sin concepto en el nivel actual de profundidad, es decir, un renglon en blanco
        /// </summary>
        New,
        /// <summary>
        /// Copia el concepto y crea un nuevo registro en el nivel actual de profundidad, " <copy />"
        /// </summary>
        Copy,
        /// <summary>
        ///  Copia el concepto eliminando los niveles anteriores, "<replace />"
        /// </summary>
        Replace,
        /// <summary>
        ///  Copia el concepto eliminando los niveles anteriores, pidiendo confirmacion para hacer el reemplazo "<replace /> with confirmation"
        /// </summary>
        ReplaceWithConfirmation,
        /// <summary>
        /// Crea toda la matriz agregando todos los registros que hacen falta sin enlazarlas, elimi-" <create/>"
        /// </summary>
        Create,
        /// <summary>
        ///  Agregando todos los registros que hacen falta enlazandos lo registros, sin modificar la descripción, se selecciona " <replace/>"
        /// </summary>
        ReplaceMatrix,
        /// <summary>
        ///  Crea toda la matriz agregando todos los registros que hacen falta enlazados, modificar la descripción " 
        /// </summary>
        ReplaceMatrixAndDescripction
    }
}
