/*
 * Keeps the list of surcharge rows (Sobrecosto) that sits below a budget, and maintains their
 * Posicion numbers as rows are inserted, deleted and moved. Posicion is the ordering key: edits
 * shift the neighbours' numbers and ObtenerSobrecostos sorts by it, while moves change only the
 * numbers and not the list order. The Total row's expression is rebuilt as the sum of the summable
 * formula-and-percentage rows' names, and new rows go just above the Total row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Opus.BusinessDomain.Presupuesto.Sobrecostos
{
    public class PieDePrecios
    {
        private List<Sobrecosto> sobrecostos;

        /// <summary>
        /// Defaults to applying in the work's currency, with an empty list.
        /// </summary>
        public PieDePrecios() : this(true, null){}

        public PieDePrecios(bool aplicarEnMonedaDeObra, IEnumerable<Sobrecosto> sobrecostos)
        {
            AplicarEnMonedaDeObra = aplicarEnMonedaDeObra;
            this.sobrecostos = new List<Sobrecosto>();
            if (sobrecostos != null)
            {
                foreach (var sobrecosto in sobrecostos)
                {
                    this.sobrecostos.Add(sobrecosto);
                }
            }
        }

        public List<Sobrecosto> Sobrecostos
        {
            get { return sobrecostos; }
            set { sobrecostos = value; }
        }

        #region Total Properties

        /// <summary>
        /// Reading this property also writes the freshly generated expression into the Total row.
        /// </summary>
        public virtual string ExpresionTotal
        {
            get
            {
                var expresion = GenerarExpresionTotal();
                Total.Expresion = expresion;
                return expresion;
            }
        }

        public virtual string DescripcionTotal
        {
            get { return Total.Descripcion; }
            set { Total.Descripcion = value; }
        }

        public virtual bool SeImprimeTotal
        {
            get { return Total.SeImprime; }
            set { Total.SeImprime = value; }
        }

        public bool AplicarEnMonedaDeObra { get; set; }

        /// <summary>
        /// With a null list, a new detached Sobrecosto is returned. With a list that lacks a Total
        /// row, the result is null.
        /// </summary>
        public virtual Sobrecosto Total
        {
            get
            {
                if (sobrecostos == null)
                {
                    return new Sobrecosto();
                }
                return sobrecostos.FirstOrDefault(sc => sc.Tipo == TipoSobrecosto.Total);
            }
        } 
        #endregion

        public IList<Sobrecosto> ObtenerSobrecostos()
        {
            return sobrecostos.OrderBy(sc => sc.Posicion).ToList();
        }

        public IList<IExpresionSobrecosto> ObtenerExpresiones()
        {
            return new List<IExpresionSobrecosto>(sobrecostos);
        }

        public IList<IExpresionSobrecosto> ObtenerExpresionesUsables()
        {
            return sobrecostos.Where(sc => sc.Tipo != TipoSobrecosto.Total).ToList<IExpresionSobrecosto>();
        }

        /// <summary>
        /// Only formula-and-percentage rows are offered as variables, whereas
        /// ObtenerExpresionesUsables returns every row except the Total.
        /// </summary>
        public IList<IVariableSobrecosto> ObtenerVariables()
        {
            return sobrecostos.Where(sc => sc.Tipo == TipoSobrecosto.Formula_y_porcentaje).ToList<IVariableSobrecosto>();
        }

        public void ActualizarExpresionTotal()
        {
            var expresion = GenerarExpresionTotal();
            var total = ObtenerTotal();
            total.Expresion = expresion;
        }

        public Sobrecosto CambiarExpresion(Sobrecosto sobrecosto, string expresion)
        {
            int index = sobrecostos.IndexOf(sobrecosto);
            if (index < 0)
                return null;

            sobrecostos[index].Expresion = expresion;
            return sobrecostos[index];
        }

        /// <summary>
        /// Accepts 0 through Count inclusive, renumbers every row at or after the slot, and inserts
        /// at the same list index. For example, with rows at 0, 1 and 2, inserting at 1 moves the
        /// old 1 and 2 to 2 and 3.
        /// </summary>
        public Sobrecosto InsertarSobrecosto(int posicion)
        {
            if (posicion < 0 || posicion > sobrecostos.Count)
                throw new IndexOutOfRangeException();

            var nuevoSobrecosto = CrearSobrecosto();
            nuevoSobrecosto.Posicion = posicion;

            var sobrecostosQueIncrementan = Sobrecostos.Where(sc => sc.Posicion >= posicion);
            foreach (var sobrecosto in sobrecostosQueIncrementan)
            {
                sobrecosto.Posicion += 1;
            }

            Sobrecostos.Insert(posicion, nuevoSobrecosto);

            GenerarExpresionTotal();

            return nuevoSobrecosto;
        }

        public Sobrecosto AgregarSobrecosto(HojaDePresupuesto hojaDePresupuesto)
        {
            // Inserting at the Total row's position pushes that row down one, so it stays after
            // the new row. Without a Total row, the new row is appended.
            var posicion = (Total != null) ? (Total.Posicion) : (sobrecostos.Count);
            return InsertarSobrecosto(posicion);
        }

        public void BorrarSobrecosto(Sobrecosto sobrecosto)
        {
            if (!sobrecostos.Contains(sobrecosto))
                return;
            var posicion = sobrecosto.Posicion;

            sobrecostos.Remove(sobrecosto);

            // Closes the gap by shifting the rows after the removed one up by one. For example,
            // deleting position 1 from 0, 1, 2 leaves 0, 1.
            var sobrecostosQueDecrementan = Sobrecostos.Where(sc => sc.Posicion >= posicion);
            foreach (var sc in sobrecostosQueDecrementan)
            {
                sc.Posicion -= 1;
            }
        }

        public void MoverSobrecosto(Sobrecosto sobrecosto, MoveAction moveAction)
        {
            switch (moveAction)
            {
                    case MoveAction.Up:
                    SubirSobrecosto(sobrecosto);
                    break;
                    case MoveAction.Down:
                    BajarSobrecosto(sobrecosto);
                    break;
            }
        } 
        /// <summary>
        /// The copy gets its own list but holds the same Sobrecosto objects, so edits to a row show
        /// in both.
        /// </summary>
        public PieDePrecios Clonar()
        {
            return new PieDePrecios(AplicarEnMonedaDeObra, sobrecostos);
        }

        private Sobrecosto ObtenerTotal()
        {
            return sobrecostos.FirstOrDefault(sobrecosto => sobrecosto.Tipo == TipoSobrecosto.Total);
        }

        private string GenerarExpresionTotal()
        {
            // Follows list order, not Posicion order. Qualifying rows named IO, IC and FN give
            // "IO+IC+FN", and no qualifying rows give an empty string.
            Func<Sobrecosto, bool> sobrecostosPorSumar = sobrecosto => sobrecosto.SumaEnTotal && sobrecosto.Tipo == TipoSobrecosto.Formula_y_porcentaje;

            var sobrecostosSumables = sobrecostos.Where(sobrecostosPorSumar).ToList();

            var expresionTotal = string.Empty;
            sobrecostosSumables.ForEach(st =>
                {
                    if (string.IsNullOrEmpty(expresionTotal))
                    {
                        expresionTotal += st.Nombre;
                    }
                    else
                    {
                        expresionTotal = string.Format("{0}+{1}", expresionTotal, st.Nombre);
                    }
                });

            return expresionTotal;
        }

        private Sobrecosto CrearSobrecosto()
        {
            var nombre = ObtenerNombreUnicoSobrecosto("SC");

            // InsertarSobrecosto overwrites the -1 position right after creation. The row starts
            // with its Expresion equal to its Variable.
            var sobrecosto = new Sobrecosto(null, null, nombre, nombre, -1, TipoSobrecosto.Formula_y_porcentaje);
            sobrecosto.Expresion = sobrecosto.Variable;
            return sobrecosto;
        }

        /// <summary>
        /// Tries SC1, SC2 and so on, and returns the first name no row uses. With SC1 and SC2
        /// taken, it returns SC3.
        /// </summary>
        private string ObtenerNombreUnicoSobrecosto(string nombreBase)
        {
            bool valido;
            int cont = 1;
            var nombreActual = "";
            do
            {
                nombreActual = nombreBase + cont++;
                var nombrePropuesto = nombreActual;

                valido = (sobrecostos.FirstOrDefault(indirecto => indirecto.Nombre == nombrePropuesto) == null);

            } while (!valido);
            return nombreActual;
        }
        
        /// <summary>
        /// Swaps Posicion with the row numbered one lower while leaving the list order untouched,
        /// so callers see the move through ObtenerSobrecostos. Position 0 stays put.
        /// </summary>
        private void SubirSobrecosto(Sobrecosto sobrecosto)
        {
            if (sobrecosto.Posicion <= 0)
                return;

            var posicionOriginal = sobrecosto.Posicion;
            var arriba = Sobrecostos.FirstOrDefault(sc => sc.Posicion == posicionOriginal - 1);
            
            if (arriba != null)
            {
                arriba.Posicion += 1;
            }

            sobrecosto.Posicion -= 1;
        }

        private void BajarSobrecosto(Sobrecosto sobrecosto)
        {
            // The last position, Count - 1, cannot move further down.
            if (sobrecosto.Posicion >= Sobrecostos.Count - 1)
                return;

            var posicionOriginal = sobrecosto.Posicion;

            var debajo = Sobrecostos.FirstOrDefault(sc => sc.Posicion == posicionOriginal + 1);

            if (debajo != null)
            {
                debajo.Posicion -= 1;
            }

            sobrecosto.Posicion += 1;
        }

        public enum MoveAction
        {
            Up, 
            Down
        }
    }
}
