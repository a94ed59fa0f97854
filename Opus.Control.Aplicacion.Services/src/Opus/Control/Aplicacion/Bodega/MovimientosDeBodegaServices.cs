/*
 * Recalculates the cost of warehouse issues and replays entry balances. Documents come from
 * RepositorioBodega, sorted by date and then by Id, and are processed one at a time. Each movement
 * shifts the balances of the state the repository returns and is priced by the project's
 * configured costing method. Each document is saved and flushed before the next one. Under
 * weighted-average costing, an issue larger than the stock on hand is split: the original keeps
 * the stocked quantity, and an appended copy carries the rest and is priced by a recursive pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalrerex.Commons.Services.Utility;
using JalreRex.Data;
using NHibernate;
using Opus.Control.Domain;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Implementation;
using Opus.Control.Domain.Proyecto;

namespace Opus.Control.Aplicacion.Bodega
{
    public class MovimientosDeBodegaServices
    {
        private readonly Opus.Control.Domain.Implementation.RepositorioBodega repositorio;

        private readonly ProjectDataContext projectDataContext;

        public MovimientosDeBodegaServices(ProjectDataContext context)
        {
            this.projectDataContext = context;
            repositorio = new RepositorioBodega(context);
        }

        /// <summary>
        /// Reprocesses every issue document, oldest date first and by Id within a date. Issues
        /// dated earlier are priced and saved before later ones.
        /// </summary>
        public void RecalculaCostoSalidas()
        {
            List<DocumentoDeBodega> documentosDeSalida =
                repositorio.ObtenerDocumentosDeBodega(TipoDeDocumentoBodega.Salida).
                    OrderBy(d => d.Fecha.Date).ThenBy(d => d.Id).ToList();

            using (ISession session = projectDataContext.Session.SessionFactory.OpenSession())
            {
                documentosDeSalida.ForEach(x => this.CalcularDocumentosSalida(x, session));
                session.Flush();
            }            
        }

        /// <summary>
        /// Works like RecalculaCostoSalidas, but only for issue documents dated from fechaDesde up
        /// to thirty days after the current time, in the same date-then-Id order.
        /// </summary>
        public void RecalculaCostoSalidasPorFecha(DateTime fechaDesde)
        {
            List<DocumentoDeBodega> documentosDeSalida =
                repositorio.ObtenerDocumentosDeBodega(TipoDeDocumentoBodega.Salida, fechaDesde,DateTime.Now.AddDays(30)).
                    OrderBy(d => d.Fecha.Date).ThenBy(d => d.Id).ToList();

            {
                documentosDeSalida.ForEach(this.CalcularDocumentosSalida);
            }
        }

        /// <summary>
        /// Public entry to the weighted-average unit cost. Pass the issue's own movement Id as
        /// idMovimiento so that its amount is left out of the issues subtracted.
        /// </summary>
        public decimal ObtenerCostoSalida(EstadoDeBodega estadoDeBodega, DateTime fechaSalida,int? idMovimiento)
        {
            return this.ObtenerCostoPromedioPonderado(estadoDeBodega, fechaSalida,idMovimiento);
        }

        private void CalcularDocumentosSalida(DocumentoDeBodega documentoSalida, ISession session)
        {
            documentoSalida.Componentes.OfType<MovimientoDeBodega>().ToList().ForEach(this.CalcularPartidaSalida);
           

            this.Guardar(documentoSalida);
        }

        
        /// <summary>
        /// The movement list is copied with ToList before the loop. Copies that
        /// CalcularPartidaSalida appends to Componentes during a split are therefore not visited
        /// here; the recursive call prices them instead.
        /// </summary>
        private void CalcularDocumentosSalida(DocumentoDeBodega documentoSalida)
        {
            foreach (MovimientoDeBodega item in documentoSalida.Componentes.OfType<MovimientoDeBodega>().ToList())
                this.CalcularPartidaSalida(item);

            this.Guardar(documentoSalida);
        }
        /// <summary>
        /// Prices one issue movement. It fetches the matching state, moves the movement's quantity
        /// and amount from the previous balance to the current one, sets PrecioReal by the
        /// project's costing method, and finally fills in a missing date.
        /// </summary>
        private void CalcularPartidaSalida(MovimientoDeBodega partidaSalida)
        {
            decimal cantidadSalida = partidaSalida.Cantidad;

            EstadoDeBodega estado =
                repositorio.ObtenerEstadoParaProyectoAnterior(partidaSalida.EstadoDeBodega.Recurso.Id,
                                                              partidaSalida.EstadoDeBodegaId,
                                                              partidaSalida.PrecioReal,
                                                              partidaSalida.Fecha, true);



            // Example: a movement of 4 units worth 60 lowers SaldoAnterior by 4 and 60 and raises
            // SaldoActual by 4 and 60.
            estado.SaldoAnterior.Actualizar(-partidaSalida.Cantidad, -partidaSalida.ImporteTotal);
            estado.SaldoActual.Actualizar(partidaSalida.Cantidad, partidaSalida.ImporteTotal);

            // The method is read from the first CProyecto row for each movement, and First throws
            // when there is none. A method matching neither branch below leaves PrecioReal as it
            // was.
            var metodoDeSalida = this.projectDataContext.Query<CProyecto>().First().TipoDeCostoSalidasDeBodega;

            if (metodoDeSalida == ConfiguracionCostoSalidasDeBodega.CostoPromedioPonderadoConExistenciasInicio
                || metodoDeSalida == ConfiguracionCostoSalidasDeBodega.CostoPromedioPonderadoSinExistenciasInicio)
            {
                decimal costoTotal = this.ObtenerCostoPromedioPonderado(estado, partidaSalida.Fecha, partidaSalida.Id);

                // This is read after the Actualizar calls above, so it already excludes this
                // movement's quantity.
                decimal existencias = estado.SaldoAnterior.Cantidad;


                //no hay existencias
                

                if (existencias == 0)
                {

                    //no hay existencias ni salidas

                    if(cantidadSalida == 0)
                    {
                        // With no stock and a zero quantity, the movement stays at zero and is
                        // priced at the state's last entry price.
                        partidaSalida.Cantidad = cantidadSalida;
                        partidaSalida.PrecioReal = estado.PrecioUltimaEntradaActual;
                    } 
                    else
                        //no hay existencias pero si salidas y se sacan de una entrada
                        NuevoEstadoDeBodega.CrearEstado(partidaSalida, estado.PrecioUltimaEntradaActual); 
                    
                }
                else
                {

                    var costoPromedioPonderado = costoTotal/existencias;
                 
                    ///divide en varios registro cuando la cantidad de la salida es mayor a las existencias en bodega

                    if (cantidadSalida>existencias)
                    {
                        // Example: cantidadSalida 10 with existencias 6 gives cantidadSobrante 4
                        // and cantidadSalidaBodega 6. This movement keeps 6 units at the average
                        // cost, and the other 4 go to a new movement.
                        var cantidadSobrante = cantidadSalida - existencias;
                        var cantidadSalidaBodega = cantidadSalida - cantidadSobrante;
                        

                        partidaSalida.Cantidad = cantidadSalidaBodega;
                        partidaSalida.PrecioReal = costoPromedioPonderado;

                        bool nuevo = false;
                        // se obtiene el estado con el nuevo importe unitario
                        EstadoDeBodega estadoN =
                         repositorio.ObtenerEstado(partidaSalida.EstadoDeBodega.Recurso.Id,
                                                       partidaSalida.EstadoDeBodegaId,
                                                       out nuevo,
                                                       partidaSalida.PrecioReal);                        

                        // The copy takes the original's properties through ObjectUtils.Copy with
                        // the flags shown. Its Id is then set to 0 and its quantity to the
                        // surplus.
                        MovimientoDeBodega newPartidaSalida = new MovimientoDeBodega();
                        ObjectUtils.Copy(partidaSalida, newPartidaSalida, BindingFlags.CopyProperties | BindingFlags.IgnorePrimitiveTypes);
                        
                        newPartidaSalida.Id = 0;
                        newPartidaSalida.Cantidad = cantidadSobrante;

                        // The copy joins the same document's Componentes, which Guardar saves
                        // after all its movements are priced.
                        partidaSalida.DocumentoDeBodega.Componentes.Add(newPartidaSalida);
                        
                        // The copy goes through the full pricing again, with its own state lookup
                        // and balance shift. It can split again if its quantity still exceeds the
                        // stock found then.
                        CalcularPartidaSalida(newPartidaSalida);

                    }
                    else
                    {

                        partidaSalida.PrecioReal = costoPromedioPonderado;

                    }

                }
                
            }

            // These three methods take the price straight from the state, without the stock checks
            // above.
            if (metodoDeSalida == ConfiguracionCostoSalidasDeBodega.MovimientoAnterior
                || metodoDeSalida == ConfiguracionCostoSalidasDeBodega.PrimeraEntrada
                || metodoDeSalida == ConfiguracionCostoSalidasDeBodega.UltimaEntrada)
            {
                partidaSalida.PrecioReal = this.ObtenerImporteFromEstado(metodoDeSalida, estado);
            }
                       
            this.ActualizaFecha(partidaSalida, partidaSalida.DocumentoDeBodega);
        }

        /// <summary>
        /// Unit cost of an issue taken from its state's movements: the last movement before it, the
        /// first entry, or the state's last entry price.
        /// </summary>
        private decimal ObtenerImporteFromEstado(ConfiguracionCostoSalidasDeBodega metodoDeSalida, EstadoDeBodega estado)
        {
            // Movements are ordered by FechaDeMovimiento, so Last is the latest movement and
            // FirstOrDefault finds the earliest entry. UltimaEntrada, and the other two when no
            // movement or no entry exists, fall through to PrecioUltimaEntradaActual.
            var movimientos = estado.Componentes.OfType<MovimientoDeBodega>().OrderBy(m => m.FechaDeMovimiento).ToList();

            if (metodoDeSalida == ConfiguracionCostoSalidasDeBodega.MovimientoAnterior && movimientos.Any())
                return movimientos.Last().PrecioReal;

            var primeraEntrada = movimientos.FirstOrDefault(m => m.TipoDeDocumento == TipoDeDocumentoBodega.Entrada);
            if (metodoDeSalida == ConfiguracionCostoSalidasDeBodega.PrimeraEntrada && primeraEntrada != null)
                return primeraEntrada.PrecioReal;

            return estado.PrecioUltimaEntradaActual;
        }

        /// <summary>
        /// Reads the costing method from the Parametro row for ConfiguracionCostoSalidasDeBodega.
        /// First throws if that row is missing. Enum.Parse ignores case here and throws on a value
        /// that names no member.
        /// </summary>
        private ConfiguracionCostoSalidasDeBodega ObtenerTipoDeCostoSalidas()
        {
            Parametro tipoCostoSalidasParametro =
                this.projectDataContext.Query<Parametro>().First(p => p.Caracteristica ==
                    CaracteristicaDelSistema.ConfiguracionCostoSalidasDeBodega);

            return
                (ConfiguracionCostoSalidasDeBodega)
                Enum.Parse(typeof(ConfiguracionCostoSalidasDeBodega), tipoCostoSalidasParametro.Valor, true);
        }

        /// <summary>
        /// Flushes right after each save, so each document's changes are written before the next
        /// document is processed.
        /// </summary>
        private void Guardar(object objeto)
        {
            ISession context = this.projectDataContext.Session;
            context.SaveOrUpdate(objeto);
            context.Flush();
        }

        public void RecalculaEntradas()
        {
            List<DocumentoDeBodega> documentosDeSalida =
                repositorio.ObtenerDocumentosDeBodega(TipoDeDocumentoBodega.Entrada).
                    OrderBy(d => d.Fecha.Date).ThenBy(d => d.Id).ToList();

            documentosDeSalida.ForEach(
                x => this.CalcularDocumentosEntrada(x));
        }

        private void CalcularDocumentosEntrada(DocumentoDeBodega documentoEntrada)
        {
            documentoEntrada.Componentes.OfType<MovimientoDeBodega>().ToList().ForEach(movimiento =>
                                                     {
                                                         bool nuevo;

                                                         EstadoDeBodega estado =
                                                             this.repositorio.ObtenerEstado(
                                                                 movimiento.EstadoDeBodega.Recurso.Id,
                                                                 movimiento.EstadoDeBodegaId, out nuevo,
                                                                 movimiento.PrecioReal);

                                                         // A state that was found, not newly created, gets
                                                         // the entry's quantity and amount added to its
                                                         // current balance. A new state is left as the
                                                         // repository returned it.
                                                         if (!nuevo)
                                                             estado.SaldoActual.Actualizar(movimiento.Cantidad,
                                                                                           movimiento.ImporteTotal);
                                                     });

            this.Guardar(documentoEntrada);
        }

        /// <summary>
        /// Fills a missing date from the parent document. A Fecha equal to default(DateTime) takes
        /// the document's full date and time. A Fecha with only a time of day keeps that time on
        /// the document's date: 14:30 becomes the document's day at 14:30.
        /// </summary>
        private void ActualizaFecha(MovimientoDeBodega partidaSalida, DocumentoDeBodega parent)
        {
            if (partidaSalida.Fecha.Equals(new DateTime()))
                partidaSalida.Fecha = parent.Fecha;
            else if (partidaSalida.Fecha.Date.Equals(new DateTime()))
                partidaSalida.Fecha = parent.Fecha.Date.Add(partidaSalida.Fecha.TimeOfDay);
            else if (partidaSalida.Fecha <= new DateTime())
                partidaSalida.Fecha = parent.Fecha;
        }

        /// <summary>
        /// Movements are chosen by their document's date and type, not by the movement's own date.
        /// With no positive stock it returns the repository's ObtenerUltimoImporteUnitario result
        /// for the state and date, which also avoids dividing by zero.
        /// </summary>
        private decimal ObtenerCostoPromedioPonderado(EstadoDeBodega estado, DateTime fechaSalida, int? idMovimiento)
        {
            IEnumerable<MovimientoDeBodega> entradas =
                estado.Componentes.OfType<MovimientoDeBodega>().Where(m => m.DocumentoDeBodega.Fecha <= fechaSalida && m.DocumentoDeBodega.TipoDeDocumento == TipoDeDocumentoBodega.Entrada);
            var salidas =
                estado.Componentes.OfType<MovimientoDeBodega>().Where(
                    m => 
                    m.DocumentoDeBodega.Fecha <= fechaSalida && m.DocumentoDeBodega.TipoDeDocumento == TipoDeDocumentoBodega.Salida);
            decimal costoEntradas = entradas.Sum(m => m.ImporteTotal);
            decimal saldoAnteriorImporte = estado.SaldoAnterior.Importe;
            // Excludes the issue's own movement, whose Id the caller passes as idMovimiento.
            decimal importeMovimientoSalidaActual =
                salidas.Where(m => m.DocumentoDeBodega.Fecha <= fechaSalida && m.Id != (idMovimiento ?? 0)).Sum(
                    m => m.ImporteTotal);
            
            // Quantities count only movements whose document is dated strictly before fechaSalida,
            // while the amounts above also include those dated on fechaSalida itself.
            decimal movimientoSalidaActual =
                salidas.Where(m => m.DocumentoDeBodega.Fecha < fechaSalida).Sum(
                    m => m.Cantidad);
            decimal movimientosEntradas = (from m in entradas where m.DocumentoDeBodega.Fecha < fechaSalida select m).Sum(m => m.Cantidad);

            // Example: SaldoAnterior of 5 units worth 50, earlier entries of 10 units worth 150
            // and earlier issues of 5 units worth 50 give costoTotal 150, existencias 10 and a
            // unit cost of 15.
            decimal costoTotal = ((costoEntradas + saldoAnteriorImporte) - (importeMovimientoSalidaActual));

            decimal existencias = 
                (estado.SaldoAnterior.Cantidad + movimientosEntradas) - movimientoSalidaActual;


            if (existencias <= 0)//no hay existencias
            {
                decimal ultimoPrecio = this.repositorio.ObtenerUltimoImporteUnitario(estado, fechaSalida);

                return ultimoPrecio;
            }

            return costoTotal / existencias;
        }
    }
}
