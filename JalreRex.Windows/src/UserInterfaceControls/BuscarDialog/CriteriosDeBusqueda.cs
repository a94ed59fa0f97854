namespace JalreRex.Windows.UserInterfaceControls.BuscarDialog
{
    /// <summary>
    /// Lo que se busca en una columna de la vista.
    /// </summary>
    public class CriteriosDeBusqueda
    {
        /// <summary>
        /// La columna (su campo) en la que se busca.
        /// </summary>
        public string FieldName { get; set; }

        public string TextoDeBusqueda { get; set; }

        /// <summary>
        /// 1: el texto en cualquier parte del valor; otro valor: al inicio del valor.
        /// </summary>
        public int TipoBusqueda { get; set; }

        /// <summary>
        /// true en la primera búsqueda de un árbol, que empieza por su primer nodo.
        /// </summary>
        public bool PrimerCoincidencia { get; set; }
    }
}
