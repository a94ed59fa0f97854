namespace JalreRex.Windows.EventsArgs
{
    /// <summary>
    /// Especifica los tipos de expansión de los nodos de un árbol.
    /// </summary>
    public enum TiposDeExpansionyColapsadoDeTreeListNodes
    {
        /// <summary>
        /// Breadth of expansion, from the grouping node only up to the whole tree; ExpandirNivel
        /// uses the requested level.
        /// </summary>
        ExpandirAgrupador,
        ExpandirAgrupadoryContenido,
        ExpandirTodoElArbol,
        ExpandirNivel
    }
}
