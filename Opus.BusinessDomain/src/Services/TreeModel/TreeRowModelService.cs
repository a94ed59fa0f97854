using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace Opus.BusinessDomain.Services.TreeModel
{
	/// <summary>
	/// Representa un servicio de manejo para el modelo de datos en memoria de
	/// la clase <see cref="ITreeRowModel{T}"/>.
	/// Aqui se implementan funcionalidades como por ejemplo: Agregar un
	/// nuevo renglon, eliminar un renglon, agregar un subnivel a un renglon etc.
	/// </summary>
	/// <typeparam name="T">Define el tipo genérico del <see cref="ITreeRowModel{T}"/></typeparam>
	public class TreeRowModelService<T>
		where T : class, ITreeRow
	{
		/// <summary>
		/// Gap left between sibling positions when a list is renumbered, so rows can later be
		/// slotted between neighbours without renumbering everything.
		/// </summary>
		private const int intervaloPosicion = 100;
		/// <summary>
		/// Step added to the previous sibling's position when a row lands in the middle of a list;
		/// a collision with the next sibling pushes that sibling forward too.
		/// </summary>
		private const int intervaloPosicionMedio = 1;

		private readonly ITreeRowModel<T> treeModel;

        /// <summary>
        /// Inicializa la instancia del generico con la clase <seealso cref="ITreeRowModel{T}"/> dada
        /// </summary>
        /// <param name="treeModel">Modelo de datos en memoria</param>
		public TreeRowModelService(ITreeRowModel<T> treeModel)
		{
			this.treeModel = treeModel;
		}

        /// <summary>
        /// Evento de return iniciado cuando se le va a insertar un nuevo renglon al modelo de datos
        /// </summary>
        public event EventHandler<IniciaOperacionPegarEventArgs> IniciaOperacionPegar;

        /// <summary>
        /// Evento de return iniciado despues de que se le inserta un nuevo renglon al modelo de datos
        /// </summary>
		public event EventHandler<RenglonClonadoEventArgs> RenglonClonado;

        /// <summary>
        /// Evento de return iniciado cuando se le va a insertar un nuevo renglon al modelo de datos
        /// </summary>
        public event EventHandler<RenglonPorClonarEventArgs> RenglonPorClonar;

        /// <summary>
        /// Inserta un nuevo renglon a la lista de renglones del modelo de datos
        /// no importando si es el primer renglon
        /// </summary>
        /// <param name="renglonReferencia">Renglon a partir del cual se posicionara el nuevo renglon</param>
        /// <param name="renglon">Renglon a insertar</param>
		public void InsertaRenglon(T renglonReferencia, T renglon)
		{
			this.InsertaRenglon(renglonReferencia, renglon, false);
		}

		/// <summary>
		/// Inserta una nueva fila al modelo de datos sin importar tipo.
		/// </summary>
		/// <param name="renglonReferencia">El renglon que sirve de referencia para insertar.</param>
		/// <param name="renglon">El renglon a insertar.</param>
        /// <param name="agrupadorSiguienteNivel">indica si se pone un agrupador para un siguiente nivel (el nivel del renglon de referencia + 1)</param>
		public void InsertaRenglon(T renglonReferencia, T renglon, bool agrupadorSiguienteNivel)
		{
            //agregando un hijo
            if (renglonReferencia != null) {
                // Only a group row can take children; for a simple reference the new row becomes
                // its sibling under the same parent.
                if (renglonReferencia.TipoRenglon == TreeRowMode.Agrupador)
                {
                    //se inserta un renglon como hijo del agrupador
                    if (renglon.TipoRenglon == TreeRowMode.Simple || (renglon.TipoRenglon == TreeRowMode.Agrupador && agrupadorSiguienteNivel))
                    {
                        renglon.Padre = renglonReferencia;
                    }
                    else
                    {
                        // A group row is placed beside a group reference unless the caller asked
                        // for a next-level group.
                        renglon.Padre = renglonReferencia.Padre;
                    }
                }
                else
                {
                    renglon.Padre = renglonReferencia.Padre;
                }
            }
            
            // When the reference is null, Padre is left as the row already has it, so a fresh row
            // with no parent goes to the root list at index 0.
            PosicionaRenglon((T)renglon.Padre, renglonReferencia, renglon);
        }

        public void IncrementaNivelRenglon(T[] seleccion)
        {
            // Rows are processed from top to bottom, so each one can find a sibling above it that
            // is not part of the selection.
            IList<T> _renglones = this.OrdenaListaPorPosicion(seleccion, false);
            if (_renglones.Count > 0)
            {
                // Every target parent is worked out before any row is moved, so the moves cannot
                // affect the lookups.
                TreeRowsState estadoRenglones = GeneraEstadoNivelIncremento(_renglones);
                estadoRenglones.SaveState();
            }
		}

		public void DecrementaNivelRenglon(T[] seleccion)
		{
            IList<T> _renglones = this.OrdenaListaPorPosicion(seleccion, false);
            if (_renglones.Count > 0)
            {
                TreeRowsState estadoRenglones = GeneraEstadoNivelDecremento(_renglones);
                estadoRenglones.SaveState();
            }
		}

        /// <summary>
        /// Elimina 1 o mas renglones del modelo de datos
        /// </summary>
        /// <param name="renglones">Lista de renglones a eliminar</param>
        public void EliminaRenglon(IList<T> renglones)
		{
			// A row is removed from its parent's children, or from the root list when it has no
			// parent; after that the parent's type is checked again.
			foreach (T renglon in renglones)
			{
				if (renglon.Padre != null)
				{
					RemueveRenglon(renglon.Padre.Hijos<T>(), renglon);
				}
				else
				{
					RemueveRenglon(treeModel.GetRootRows(), renglon);
				}
			}
		}

        /// <summary>
        /// Mueve 1 o mas renglones del modelo de datos hacia arriba
        /// </summary>
        /// <param name="seleccion">Lista de renglones (no requiere orden)</param>
		public void MueveRenglonArriba(T[] seleccion)
		{
            // Moving up goes in ascending position order, so the topmost selected row moves first
            // and the others follow it without jumping over each other.
            IList<T> _renglones = this.OrdenaListaPorPosicion(seleccion, false);
            foreach (T renglon in _renglones)
			{
				if (_renglones.Contains(this.ObtieneRenglonAnterior(renglon)))
				{
					continue;
				}
				IntercambiaRenglon(renglon, MoverRenglonDireccion.Arriba);
			}
		}

        /// <summary>
        /// Mueve 1 o mas renglones del modelo de datos hacia abajo
        /// </summary>
        /// <param name="seleccion">Lista de renglones</param>
		public void MueveRenglonAbajo(T[] seleccion)
		{
            // Moving down goes in reverse order for the same reason: the lowest selected row moves
            // first.
            IList<T> _renglones = this.OrdenaListaPorPosicion(seleccion, true);
            foreach (T renglon in _renglones)
			{
				IntercambiaRenglon(renglon, MoverRenglonDireccion.Abajo);
			}
		}

		/// <summary>
		/// Reordena los renglones de acuerdo a su posición en base al renglon de referencia (su padre).
		/// </summary>
		/// <param name="renglonReferencia">El renglon que funciona como padre.</param>
		public void ReordenaRenglones(T renglonReferencia)
		{
			// The sibling list is a sorted copy, so clearing it afterwards leaves the tree's own
			// lists untouched.
			IList<T> renglones = ObtieneListaHermanos(renglonReferencia);

			try
			{
				ReordenaRenglones(renglones);
			}
			finally
			{
				renglones.Clear();
			}
		}

		/// <summary>
		/// Reordena los renglones provistos de acuerdo a su posición.
		/// </summary>
		/// <param name="renglones">colección de renglones a reorganizar</param>
		public void ReordenaRenglones(IList<T> renglones)
		{
			int index = 0;
			for (int i = 0; i < renglones.Count; i++)
			{
				// Positions become 100, 200, 300 and so on, in the order of the list as given.
				renglones[i].Posicion = ++index * intervaloPosicion;
			}
		}
        
        /// <summary>
        /// Obtiene un renglon en base a su Id
        /// </summary>
        /// <param name="idRenglon">Id del renglon</param>
        /// <returns>Renglon</returns>
        public T ObtieneRenglonPorId(int idRenglon)
        {
            return treeModel.GetRowById(idRenglon);
        }

        /// <summary>
        /// Pega 1 o mas renglones en el modelo de datos, inicialmente hace un movimiento de 
        /// renglones y posiciones
        /// </summary>
        /// <param name="renglones">Lista de renglones a pegar</param>
        /// <param name="renglonDestino">Renglon destino</param>
		public void PegaRenglones(IList<T> renglones, T renglonDestino)
		{
			PegaRenglones(renglones, renglonDestino, OperacionRenglonOrigen.Mover, OperacionRenglonDestino.Desplazar);
		}

        /// <summary>
        /// Pega 1 o mas renglones en el modelo de datos de tipo arbol
        /// </summary>
        /// <param name="renglones">Lista de renglones a pegar</param>
        /// <param name="renglonDestino">Renglon destino</param>
        /// <param name="operacionOrigen">Operacion Origen que se le realizara a los 
        /// renglones (copiar / mover) (se define por default que el movimiento sea mover)</param>
        /// <param name="operacionDestino">Operacion Destino que se le realizara al renglon 
        /// (desplazar / reemplazar) (se define por default que el movimiento sea desplazar)</param>
        public void PegaRenglones(IList<T> renglones, T renglonDestino, OperacionRenglonOrigen operacionOrigen, OperacionRenglonDestino operacionDestino)
		{
            IniciaOperacionPegarEventArgs eventArgs = new IniciaOperacionPegarEventArgs(operacionOrigen, operacionDestino, false);
			OnIniciaOperacionPegar(eventArgs);
			// A handler can cancel the whole paste, and it can also change the origin operation
			// before the loop reads it.
			if (eventArgs.cancelar) { return; }
			foreach (T renglon in renglones)
			{
				// A row pasted onto itself is skipped.
				if (object.Equals(renglon, renglonDestino))
				{
					continue;
				}
				switch (eventArgs.opRenglonOrigen)
				{
					case OperacionRenglonOrigen.Copiar:
						// Copying makes new rows and leaves the source in place; opRenglonDestino
						// is never read here.
						ClonaRenglon(renglon, renglonDestino);
						break;
					case OperacionRenglonOrigen.Mover:
						MueveRenglon(renglon, renglonDestino);
						break;
				}
			}
		}

        /// <summary>
        /// Posiciona un nuevo renglon en base a su renglon de referencia
        /// </summary>
        /// <param name="renglonPadre">El renglon padre</param>
        /// <param name="renglonReferencia">El renglon de referencia que se utilizara para posicionar el renglon</param>
        /// <param name="renglon">El renglon que se posicionara en base al renglon de referencia</param>
		public void PosicionaRenglon(T renglonPadre, T renglonReferencia, T renglon)
		{
			IList<T> renglones;
			if (renglonPadre != null)
			{
                renglones = renglonPadre.Hijos<T>();
			}
			else
			{
				renglones = treeModel.GetRootRows();
            }

            // When the reference is not in the list, or is null, IndexOf returns -1, so the row
            // goes in at index 0.
            int index = renglones.IndexOf(renglonReferencia) + 1;
            InsertaRenglon(renglones, renglon, index);
            CalculaRenglonPosicion(renglones, renglon);
        }

        /// <summary>
        /// Remueve un renglon de la lista de renglones del modelo de datos
        /// </summary>
        /// <param name="renglones">Lista de renglones del arbol de datos</param>
        /// <param name="renglon">Renglon a eliminar</param>
        public static void RemueveRenglon(IList<T> renglones, T renglon)
		{
			renglones.Remove(renglon);
			// Once a child is removed, the parent may have no children left and turns back into a
			// simple row.
			ValidaTipoRenglon((T)renglon.Padre);
		}

		/// <summary>
		/// Inserta un renglon a una colección de renglones.
		/// </summary>
		/// <param name="renglones">La colección de renglones.</param>
		/// <param name="renglon">Renglon a insertar.</param>
		/// <param name="index">indice donde se insertara el renglon.</param>
		public static void InsertaRenglon(IList<T> renglones, T renglon, int index)
		{
			renglones.Insert(index, renglon);
			// Once a child is added, a simple parent becomes a group row.
			ValidaTipoRenglon((T)renglon.Padre);
		}

        /// <summary>
        /// Crea un nuevo renglon de la a partir del modelo de datos
        /// No se posiciona inmediatamente el renglon con el metodo InsertaRenglon()
        /// </summary>
        /// <returns>Un nuevo renglon</returns>
        protected T CreaNuevoRenglon()
        {
            return treeModel.NewRow();
        }

        /// <summary>
        /// Inicia la operacion de cortar y pegar
        /// </summary>
        /// <param name="eventArgs">Argumentos del evento</param>
        protected void OnIniciaOperacionPegar(IniciaOperacionPegarEventArgs eventArgs)
		{
			if (IniciaOperacionPegar != null)
			{
				IniciaOperacionPegar.Invoke(this, eventArgs);
			}
		}

        /// <summary>
        /// Se crea un nuevo renglon a partir de otro y se posiciona en el modelo de datos
        /// </summary>
        /// <param name="eventArgs">Argumentos del evento</param>
        protected void OnRenglonClonado(RenglonClonadoEventArgs eventArgs)
		{
			if (RenglonClonado != null)
			{
				RenglonClonado.Invoke(this, eventArgs);
			}
		}

        /// <summary>
        /// Se va a clonar un nuevo renglon
        /// </summary>
        /// <param name="eventArgs">Argumentos del evento</param>
        protected void OnRenglonPorClonar(RenglonPorClonarEventArgs eventArgs)
		{
			if (RenglonPorClonar != null)
			{
				RenglonPorClonar.Invoke(this, eventArgs);
			}
		}

        /// <summary>
        /// Valida el tipo de renglon
        /// </summary>
        /// <param name="renglon">Renglon</param>
        protected static void ValidaTipoRenglon(T renglon)
        {
            // Keeps the rule that a row is a group exactly when it has children, for both the null
            // parent and the non-null parent.
            if (renglon != null && renglon.TipoRenglon == TreeRowMode.Simple && renglon.Hijos<T>().Count > 0)
            {
                renglon.TipoRenglon = TreeRowMode.Agrupador;
            }
            else if (renglon != null && renglon.TipoRenglon == TreeRowMode.Agrupador && renglon.Hijos<T>().Count == 0)
            {
                renglon.TipoRenglon = TreeRowMode.Simple;
            }
        }

        /// <summary>
        /// Calcula la posición de un renglon, Ultra importante!, ya que de esta posición se calcula si va hacia arriba
        /// o hacia abajo.
        /// Si solo existe un renglon este obtendra el valor de la constante intervaloPosicion
        /// </summary>
        /// <param name="_renglones">Lista de renglones</param>
        /// <param name="renglon">Renglon</param>
        protected void CalculaRenglonPosicion(IList<T> _renglones, T renglon)
		{
			int index = _renglones.IndexOf(renglon);

			// The last row, or the only one, goes one interval past its predecessor, for example
			// 300 after 200, or 100 when it is alone.
			if (_renglones.Count == 1 || index == _renglones.Count - 1)
			{
				if (_renglones.Count == 1)
				{
					renglon.Posicion = intervaloPosicion;
				}
				else
				{
					renglon.Posicion = _renglones[index - 1].Posicion + intervaloPosicion;
				}
			}
			else
			{
				int posAntes;
				if (index == 0)
				{
					// A row at the head of the list is placed right after position 0, that is at
					// 1.
					posAntes = 0;
				}
				else
				{
					posAntes = _renglones[index - 1].Posicion;
				}
				int posDespues = _renglones[index + 1].Posicion;

				// Verifica si la posicion calculada sobrepasa la posicion siguiente.
				int posCalculada = posAntes + intervaloPosicionMedio;
				// When the next position equals the new one, the next row is recalculated in turn,
				// and this can ripple down the list: 100, 101, 101 becomes 100, 101, 102.
				if (posCalculada == posDespues)
				{
					renglon.Posicion = posCalculada;
					CalculaRenglonPosicion(_renglones, _renglones[index + 1]);
				}
				else
				{
					renglon.Posicion = posCalculada;
				}
			}
		}

        /// <summary>
        /// Obtiene la lista de renglones
        /// </summary>
        /// <param name="renglones">Lista de renglones</param>
        /// <returns>Lista de renglones</returns>
        private List<T> ObtieneListaRenglones(IEnumerable<T> renglones)
        {
            List<T> _lista = new List<T>(renglones);
            // A copy sorted by Posicion; the tree's own list order is not used here.
            _lista.Sort(delegate(T item1, T item2) { return item1.Posicion.CompareTo(item2.Posicion); });
            return _lista;
        }
		
        /// <summary>
        /// Obtiene la lista de hermanos
        /// </summary>
        /// <param name="renglonReferencia">Renglon de referencia</param>
        /// <returns>Lista de hermanos</returns>
		private List<T> ObtieneListaHermanos(T renglonReferencia)
		{
			if (renglonReferencia.Padre == null)
			{
                return this.ObtieneListaRenglones(treeModel.GetRootRows());
			}
            return this.ObtieneListaRenglones(renglonReferencia.Padre.Hijos<T>());
        }

        /// <summary>
        /// Obtiene la lista de renglones hermanos siguientes
        /// </summary>
        /// <param name="renglonReferencia">Renglon de referencia</param>
        /// <returns>Lista de hermanos que siguen al renglon de referencia</returns>
        private List<T> ObtieneListaHermanosSiguientes(T renglonReferencia)
        {
            List<T> lista = this.ObtieneListaHermanos(renglonReferencia);
            List<T> listaSiguientes = new List<T>();
            int index = lista.IndexOf(renglonReferencia);

            if (index < lista.Count - 1)
            {
                // Only the siblings that come after the reference, in position order; for the last
                // sibling the result is empty.
                listaSiguientes.AddRange(lista.GetRange(index + 1, lista.Count - (index + 1)));
            }

            return listaSiguientes;
        }

        /// <summary>
        /// Indica el estado del renglon en base al desplazamiento hacia la derecha
        /// </summary>
        /// <param name="seleccion">Seleccion</param>
        /// <returns>Estado del renglon</returns>
		private TreeRowsState GeneraEstadoNivelIncremento(IList<T> seleccion)
		{
            TreeRowsState estadoRenglones = new TreeRowsState(this);

			foreach (T renglon in seleccion)
			{
				// Busca el renglon hacia arriba mientras no se encuentre en la lista seleccionada
				// y no sea igual a Nothing.
				T nodo = renglon;
				do
				{
					nodo = this.ObtieneRenglonAnterior(nodo);
				} while (!(seleccion.IndexOf(nodo) == -1));
                
                //si se encontro un renglon arriba de alguno seleccionado se mueve a la derecha
				if (((nodo != null)))
				{
                    // The row will become the last child of the first unselected sibling above it.
                    TreeRowState renglonRelacionado = new TreeRowState(renglon){Padre = nodo, TipoOperacion = TreeRowStateOperation.NivelIncremento};
                    estadoRenglones.Add(renglonRelacionado);
				}
			}

			return estadoRenglones;
		}

        /// <summary>
        /// Indica el estado del renglon en base al desplazamiento hacia la izquierda
        /// </summary>
        /// <param name="seleccion">Seleccion</param>
        /// <returns>Estado del renglon</returns>
		private TreeRowsState GeneraEstadoNivelDecremento(IEnumerable<T> seleccion)
		{
            TreeRowsState estadoRenglones = new TreeRowsState(this);

			foreach (T renglon in seleccion)
			{
                // When the row has no grandparent, its new parent is null, which means it moves to
                // the root.
                T padreNodo = default(T);

                TreeRowState renglonRelacionado = new TreeRowState(renglon);
				renglonRelacionado.TipoOperacion = TreeRowStateOperation.NivelDecremento;
                if (renglon.Padre != null)
                {
                    if (renglon.Padre.Padre != null)
                    {
                        padreNodo = (T)renglon.Padre.Padre;
                    }
                }
                renglonRelacionado.Padre = padreNodo;
				estadoRenglones.Add(renglonRelacionado);

                // The siblings after an outdented row are indented under the rows above them,
                // since the outdented row now sits above them as their sibling.
                List<T> hijos = this.ObtieneListaHermanosSiguientes(renglon);
                if (hijos.Count > 0)
                {
                    foreach (TreeRowState relacionado in this.GeneraEstadoNivelIncremento(hijos))
                    {
                        estadoRenglones.Add(relacionado);
					}
				}
			}
			return estadoRenglones;
		}

        /// <summary>
        /// Obtiene el renglon anterior de la lista con respecto al renglon de referencia
        /// </summary>
        /// <param name="renglonReferencia">Renglon de referencia</param>
        /// <returns>Renglon anterior</returns>
        private T ObtieneRenglonAnterior(T renglonReferencia)
		{
			List<T> hermanos = ObtieneListaHermanos(renglonReferencia);
			if (hermanos != null)
			{
				int index = hermanos.IndexOf(renglonReferencia) - 1;
				if (index >= 0)
				{
					return hermanos[index];
				}
			}
			return null;
		}

        /// <summary>
        /// Intercambia la posicion de un renglon con respecto al modelo de datos
        /// </summary>
        /// <param name="renglonReferencia">El renglon de referencia</param>
        /// <param name="direccion">preferencia del renglon (arriba/abajo)</param>
        private void IntercambiaRenglon(T renglonReferencia, MoverRenglonDireccion direccion)
		{
			IList<T> hermanos = renglonReferencia.Padre != null ? renglonReferencia.Padre.Hijos<T>() : treeModel.GetRootRows();
			int count = hermanos.Count;
			int oldPosition = hermanos.IndexOf(renglonReferencia);
			int offset = 0;
			bool isMoved = false;
			switch (direccion)
			{
				case MoverRenglonDireccion.Arriba:
					// Target index is one position up; isMoved keeps the first row from moving.
					offset = Math.Min(count - 1, oldPosition - 1);
					isMoved = oldPosition != 0;
					break;
				case MoverRenglonDireccion.Abajo:
					offset = Math.Min(count - 1, oldPosition + 1);
					isMoved = oldPosition < count - 1;
					break;
			}

			if (isMoved)
			{
				// The row that was at the target index is recalculated after the swap, because it
				// has moved beside the moved row.
				T renglonAnterior = hermanos[offset];
				hermanos.RemoveAt(oldPosition);
				InsertaRenglon(hermanos, renglonReferencia, offset);
				CalculaRenglonPosicion(hermanos, renglonAnterior);
			}
		}

        /// <summary>
        /// Ordena la lista de renglones por posicion
        /// </summary>
        /// <param name="lista">Lista de renglones</param>
        /// <param name="reverse">Define si se acomoda en forma reversa la lista</param>
        /// <returns>Lista de renglones</returns>
        private IList<T> OrdenaListaPorPosicion(T[] lista, bool reverse)
        {
            if (!reverse)
            {
                return lista.OrderBy(renglon => renglon.Posicion).ToList();
            }
            return lista.OrderBy(renglon => renglon.Posicion).Reverse().ToList();
        }

        /// <summary>
        /// Clona un renglon
        /// </summary>
        /// <param name="renglon">Renglon</param>
        /// <param name="renglonDestino">Renglon destino</param>
        /// <returns>Renglon</returns>
		private T ClonaRenglon(T renglon, T renglonDestino)
		{
			T renglonClonado = null;
			RenglonPorClonarEventArgs args = new RenglonPorClonarEventArgs(renglon, false);
			OnRenglonPorClonar(args);
			// When a handler cancels, null is returned and neither this row nor its children are
			// copied.
			if (args.cancelar) {return renglonClonado;}
            renglonClonado = treeModel.NewRow();
			// Only TipoRenglon is copied here; any other data is left to RenglonClonado handlers.
			renglonClonado.TipoRenglon = renglon.TipoRenglon;

			// The clone is placed after the destination, or under it when the destination is a
			// group.
			InsertaRenglon(renglonDestino, renglonClonado);

			RenglonClonadoEventArgs eventArgs = new RenglonClonadoEventArgs(renglon, renglonClonado);
			OnRenglonClonado(eventArgs);
			
			List<T> hijos = ObtieneListaRenglones(renglon.Hijos<T>());
			if (hijos.Count > 0)
			{
				foreach (T hijo in hijos)
				{
					// Children are cloned under the new copy, in position order, so the copy keeps
					// the same subtree.
					T hijoClonado = ClonaRenglon(hijo, renglonClonado);
					if (hijoClonado != null)
					{
						IList<T> lista = hijoClonado.Padre != null ? hijoClonado.Padre.Hijos<T>() : treeModel.GetRootRows();
						RemueveRenglon(lista, hijoClonado);
						hijoClonado.Padre = renglonClonado;
						IList<T> hijosClonados = renglonClonado.Hijos<T>();
						PosicionaRenglon(renglonClonado, hijosClonados.Count > 0 ? hijosClonados[hijosClonados.Count - 1] : null, hijoClonado);
					}
				}
			}
			return renglonClonado;
        }

        /// <summary>
        /// Mueve un renglon y la posicion en la que se encuentra
        /// </summary>
        /// <param name="renglon">Renglon</param>
        /// <param name="renglonDestino">Renglon destino</param>
		private void MueveRenglon(T renglon, T renglonDestino)
		{
			if (renglon.Padre != null)
			{
				RemueveRenglon(renglon.Padre.Hijos<T>(), renglon);
			}
			// The row is always taken out of the root list, even when it has a parent, so it is
			// never left listed twice.
			treeModel.GetRootRows().Remove(renglon);

			// Se agrega el renglon.
			if ((renglonDestino.TipoRenglon == TreeRowMode.Agrupador))
			{
				renglon.Padre = renglonDestino;
			}
			else
			{
				renglon.Padre = renglonDestino.Padre;
			}

			// PosicionaRenglon has already inserted the row into the target list; the Add calls
			// after it only add the row when it is missing from that list.
			PosicionaRenglon((T)renglon.Padre, renglonDestino, renglon);
			if (renglon.Padre != null && !renglon.Padre.Hijos<T>().Contains(renglon))
			{
                renglon.Padre.Hijos<T>().Add(renglon);
			}
			if (renglon.Padre == null && !treeModel.GetRootRows().Contains(renglon))
			{
				treeModel.GetRootRows().Add(renglon);
			}
        }

		#region Tree Row State Classes

		/// <summary>
		/// Permite guardar el estado sobre un renglon.
		/// </summary>
		private class TreeRowState
		{
			#region Private Vars

			private ITreeRow padre;
			private T renglonOriginal;
			#endregion Private Vars

			#region Ctor

			public TreeRowState(T renglonOriginal)
			{
				if (renglonOriginal == null)
				{
					throw new NullReferenceException();
				}
				this.renglonOriginal = renglonOriginal;
				this.TipoOperacion = TreeRowStateOperation.NivelDecremento;
			}

			#endregion Ctor

			#region Properties

			public TreeRowsState Owner { get; set; }

			public TreeRowStateOperation TipoOperacion { get; set; }


			#endregion Properties

			#region Methods

			public void Save()
			{
				this.GuardaEstado();
			}

			#endregion Methods

			#region Private Methods

			private void GuardaEstado()
			{
				// Does nothing when the parent has not changed.
				if ((renglonOriginal != null) && renglonOriginal.Padre != this.Padre)
				{
					T padreOriginal = (T)renglonOriginal.Padre;
					T renglonReferencia = default(T);
					if (this.TipoOperacion == TreeRowStateOperation.NivelIncremento)
					{
                        if (this.Padre != null)
						{
                            IList<T> renglones = this.Padre.Hijos<T>();
							if (renglones.Count > 0)
							{
								// An indented row is placed after the last current child of its
								// new parent.
								renglonReferencia = renglones[renglones.Count - 1];
							}
						}

						if (renglonOriginal.Padre != null)
						{
							TreeRowModelService<T>.RemueveRenglon(renglonOriginal.Padre.Hijos<T>(), renglonOriginal);
						}
						else
						{
							TreeRowModelService<T>.RemueveRenglon(this.Owner.TreeModelService.treeModel.GetRootRows(), renglonOriginal);
						}
                        renglonOriginal.Padre = this.Padre;
					}
					else
					{
						// An outdented row is placed right after its old parent among the new
						// siblings.
						renglonReferencia = padreOriginal;
                    }

                    this.Owner.TreeModelService.PosicionaRenglon((T)this.Padre, renglonReferencia, renglonOriginal);
					if (this.TipoOperacion == TreeRowStateOperation.NivelDecremento)
					{
						if (renglonOriginal.Padre != null)
						{
							TreeRowModelService<T>.RemueveRenglon(renglonOriginal.Padre.Hijos<T>(), renglonOriginal);
						}
						renglonOriginal.Padre = this.Padre;
					}
					// The level is recalculated only after Padre has been set to its final value.
					renglonOriginal.CalculaNivel();
				}
			}
			#endregion Private Methods

			#region Properties

			public ITreeRow Padre
			{
				get
				{
					return this.padre;
				}
				set
				{
					if (padre != value)
					{
						this.padre = value;
					}
				}
			}

			#endregion Properties
		}


		/// <summary>
		/// A set of pending level changes that are worked out first and then applied in one pass
		/// with SaveState.
		/// </summary>
		private class TreeRowsState : Collection<TreeRowState>
		{
			#region Private Members

			private readonly TreeRowModelService<T> treeModelService;

			#endregion Private Members

			#region Ctor

			public TreeRowsState(TreeRowModelService<T> treeModelService)
			{
				this.treeModelService = treeModelService;
			}

			#endregion Ctor

			#region Methods

			public void SaveState()
			{
				foreach (TreeRowState rrs in this)
				{
					rrs.Save();
				}
			}

			#endregion Methods

			#region Properties

			public TreeRowModelService<T> TreeModelService { get { return this.treeModelService; } }
			#endregion

			#region Protected Methods
			protected override void InsertItem(int index, TreeRowState item)
			{
				// Every item gets its owner here, because GuardaEstado reaches the service through
				// Owner.
				item.Owner = this;
				base.InsertItem(index, item);
			}

			protected override void RemoveItem(int index)
			{
				this.Items[index].Owner = null;
				base.RemoveItem(index);
			}

			#endregion Protected Methods
		}

		public class IniciaOperacionPegarEventArgs : EventArgs
		{
			public OperacionRenglonOrigen opRenglonOrigen;
			public OperacionRenglonDestino opRenglonDestino;
			public bool cancelar;
			public IniciaOperacionPegarEventArgs(OperacionRenglonOrigen opRenglonOrigen, OperacionRenglonDestino opRenglonDestino, bool cancelar)
			{
				this.opRenglonOrigen = opRenglonOrigen;
				this.opRenglonDestino = opRenglonDestino;
				this.cancelar = cancelar;
			}
		}

		public class RenglonClonadoEventArgs : EventArgs
		{
			public T renglonOrigen;
			public T renglonClonado;
			public RenglonClonadoEventArgs(T renglonOrigen, T renglonClonado)
			{
				this.renglonOrigen = renglonOrigen;
				this.renglonClonado = renglonClonado;
			}
		}

		public class RenglonPorClonarEventArgs : EventArgs
		{
			public T renglonOrigen;
			public bool cancelar;
			public RenglonPorClonarEventArgs(T renglonOrigen, bool cancelar)
			{
				this.renglonOrigen = renglonOrigen;
				this.cancelar = cancelar;
			}
		}

		public enum MoverRenglonDireccion
		{
			Arriba = 1, Abajo = 2
		}
		public enum OperacionRenglonDestino
		{
			Desplazar = 1,
			Reemplazar = 2,
		}
		/// <summary>
		/// Indica las operaciones que se podran hacer sobre los renglones.
		/// </summary>
		public enum OperacionRenglonOrigen
		{
			Copiar = 1,
			Mover = 2,
		}

		/// <summary>
		/// Indica las operaciones que se podran hacer sobre los renglones.
		/// </summary>
		private enum TreeRowStateOperation
		{
			NivelIncremento = 1,
			NivelDecremento = 2,
		}
		#endregion Tree Row State Classes
	}
}
