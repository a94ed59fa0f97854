namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using System.Runtime.CompilerServices;

    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Nodes.Operations;

    /// <summary>
    /// Esta operacion se utiliza para expandir o colapsar los nodos en el control de treelist de disponible si los nodos son expandidos o colapsados.
    /// </summary>
    /// <remarks></remarks>
    public class OperacionDeExpansionyColapsadoDeNodos : TreeListOperationCollapseExpand {
        /// <summary>
        /// The value -2 means no level limit, so every visited node is toggled.
        /// </summary>
        private readonly int nivelExpansion;
        private readonly bool expanderNodos;
        private readonly bool operarSobreHijos;

        /// <summary>
        /// Operacion de expansion y colapsado de los nodos 
        /// </summary>
        /// <param name="expander">Boleano para arbol expandido o no</param>
        /// <param name="operarHijos">Boleano para saber si se ocupan los hijos</param>
        [MethodImpl(MethodImplOptions.NoInlining)]public OperacionDeExpansionyColapsadoDeNodos(bool expander, bool operarHijos) : base(expander) {
            // The constructor without a level leaves the limit unset.
            this.nivelExpansion = -2;
            this.expanderNodos = expander;
            this.operarSobreHijos = operarHijos;
        }

        /// <summary>
        /// Operacion de expansion y colapsado de los nodos 
        /// </summary>
        /// <param name="expander">Boleano para arbol expandido o no</param>
        /// <param name="operarHijos">Boleano para saber si se ocupan los hijos</param>
        /// <param name="nivel">Nivel de expansion</param>
        [MethodImpl(MethodImplOptions.NoInlining)]public OperacionDeExpansionyColapsadoDeNodos(bool expander, bool operarHijos, int nivel) : base(expander) {
            this.nivelExpansion = nivel;
            this.expanderNodos = expander;
            this.operarSobreHijos = operarHijos;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]public override void Execute(TreeListNode node) {
            // When expanding, only nodes above the level are expanded. With level 2, nodes at
            // levels 0 and 1 open. When collapsing, only nodes deeper than the level close.
            if (this.nivelExpansion > -2) 
			{
				if (this.expanderNodos) 
				{
					if (node.Level < this.nivelExpansion) 
					{
						base.Execute(node);
					}
				} 
				else 
				{
					if (node.Level > this.nivelExpansion) 
					{
						base.Execute(node);
					}
				}
			} 
			else 
			{
				base.Execute(node);
			}
        }

        /// <summary>
        /// Decides whether the traversal descends into child nodes. With false, only the nodes
        /// passed directly are processed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public override bool NeedsVisitChildren(TreeListNode node) {
            return this.operarSobreHijos;
        }
    }
}
