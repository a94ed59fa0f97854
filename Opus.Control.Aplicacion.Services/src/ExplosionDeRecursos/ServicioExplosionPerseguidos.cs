/*
 * Explodes the resources of selected contracts and their visible components into analysed resource
 * rows, and offers helpers that lay quantities out over working days. Ejecutar takes the entries
 * built by ProcesaTareasContratos and merges rows that share contract and resource id. It then
 * removes from every row each root task held by a row flagged CostoDescendenciaOengloble, and
 * keeps the result in Recursos. Each matching task is exploded by ServicioExplosionRecursos with
 * the perseguidos context generator. The distribution helpers build weekday lists through
 * CalculaDistribucionPeriodo and sum daily amounts by month, fortnight or week.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Opus.Control.Aplicacion.Services.ExplosionDeRecursos.Interfaces;
using Opus.Control.Domain;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.Implementation;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.PlanDeEjecucion;
using Jalrerex.Commons.BusinessServices;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using JalreRex.Data;
using JalreRex.Domain;
using NHibernate.Linq;
using NHibernate.Util;

namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos
{
    /// <summary>
    /// Servicio de explosion de tareas de un conjunto de contratos y componentes mas 
    /// y calcula la distribución del periodo a las que se invocan solo desde el programa de control
    /// </summary>
    public class ServicioExplosionPerseguidos
    {
        /// <summary>
        /// Handed to every ServicioExplosionRecursos created here. Contracts and calendar data are
        /// read through the shared NHibernate session instead.
        /// </summary>
        private ProjectDataContext projectDataContext;

        /// <summary>
        /// Rebuilt on every ObtenerDuracion call, so it holds the calendar of the last call.
        /// </summary>
        private Calendario calendario;

        private static int decimalesCostos = 2;

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="projectDataContext">contexto de base de datos, no confundir con el contexto de explosión de recursos</param>
        public ServicioExplosionPerseguidos(ProjectDataContext projectDataContext)
        {
            this.projectDataContext = projectDataContext;
        }

        /// <summary>
        /// Obtiene la lista de recursos analizados con todas sus distribuciones
        /// </summary>
        public IList<RecursoAnalizadoActividad> Recursos { get; set; }

        /// <summary>
		/// Ejecuta la explosión de tareas de los contratos y componentes reciboidos
		/// </summary>
        /// <param name="seleccionados">conjunto de contratos y componentes a explotar</param>
        /// <returns>lista de recursos analizados</returns>
        public IList<RecursoAnalizadoActividad> Ejecutar(IList<VistaContrato> seleccionados)
        {
            // Accumulates rows across all dictionary entries. A row already here for the same
            // contract and resource absorbs later duplicates.
            var recursos = new List<RecursoAnalizadoActividad>();
            
            var repositorioBodega = new RepositorioBodega(ContextoDeDominio.Instance);

            // Keys are the contract or component whose task was exploded. Values are that
            // explosion's child rows followed by the exploded row itself.
            var dicTareasXcontratos = ProcesaTareasContratos(seleccionados);

            foreach (var kvp in dicTareasXcontratos)
            {
                kvp.Value.ForEach(recursoExplotado =>
                {
                    CompletaDistribuciones(recursoExplotado);

                    // Matching on ContratoId and Id keeps one resource under two contracts as
                    // separate rows. The same resource reached twice within one contract is
                    // merged.
                    var recurso = recursos.FirstOrDefault(r => r.ContratoId == recursoExplotado.ContratoId && r.Id == recursoExplotado.Id);

                    if (recurso == null)
                    {
                        // Only the first row for a contract and resource gets this key as its
                        // component, on itself and on each of its root tasks.
                        recursoExplotado.ComponenteTarea = kvp.Key;
                        recursoExplotado.TareasRaiz.ToList().ForEach(tr => tr.ComponenteTarea = kvp.Key);

                        recursos.Add(recursoExplotado);
                    }
                    else
                    {
                        // The duplicate goes to Sumaduplicado on the row already kept and is never
                        // added to the list.
                        recurso.Sumaduplicado(recursoExplotado);
                    }
                });
            }

            // Collects every distinct root task across all rows. ToList materialises the result
            // before the loop below removes tasks from the same TareasRaiz collections the query
            // reads.
            var tareas1 = recursos.Where(r => r.CostoDescendenciaOengloble).SelectMany(r => r.TareasRaiz).Union(recursos.SelectMany(r => r.TareasRaiz)).Distinct().ToList();

            foreach (var tarea in tareas1)
            {
                // A task leaves every row, not only the flagged ones, once any row holding it has
                // CostoDescendenciaOengloble set. Example: rows A (flagged) and B both hold task
                // T, so T is removed from both, while a task held only by B stays.
                if (recursos.Where(r => r.TareasRaiz.Contains(tarea)).Any(no => no.CostoDescendenciaOengloble))
                {
                    foreach (var recurso in recursos)
                    {
                        recurso.TareasRaiz.Remove(tarea);
                    }
                }
            }

            // Kept so callers can also read the last result through the Recursos property.
            this.Recursos = recursos;
            
            return recursos;
        }
        
        /// <summary>
		/// Procesa las tareas de los contratos.
        /// Obtiene las tareas de los contratos y de sus componentes, las explosiona, 
        /// resuelve sus recursos anidados y los asigna a cada tarea
		/// </summary>
        /// <param name="seleccionados">conjunto de contratos y componentes a explotar</param>
        /// <returns>un conjunto de tareas y con sus recursos ya explotados</returns>
        private Dictionary<ComponenteTarea, IList<RecursoAnalizadoActividad>> ProcesaTareasContratos(IList<VistaContrato> seleccionados)
        {
            var diccionario = new Dictionary<ComponenteTarea, IList<RecursoAnalizadoActividad>>();

            var repositorioBodega = new RepositorioBodega(ContextoDeDominio.Instance);

            // One Contrato is loaded per selected entry, so a contract chosen several times
            // appears several times here.
            var contratos = ObtenerContratos(seleccionados);

            // A contract selected more than once, directly or through its components, is
            // processed once.
            foreach (var contrato in contratos.Distinct())
            {
                var tareas = new List<Tarea>();
                // Rebuilt for each contract from ObtieneTareasContratos. The same list is later
                // assigned as TareasRaiz to each child row of that contract.
                tareas.AddRange(ObtieneTareasContratos());

                foreach (var tarea in tareas)
                {
                    // A fresh clone is made per task from the warehouse resource. RecursoId must
                    // have a value, because .Value throws InvalidOperationException otherwise.
                    var recurso = RecursoAnalizadoActividad.Clone(repositorioBodega.Obtiene(tarea.RecursoId.Value));
                    
                    // This comparison decides whether the task belongs to the contract itself.
                    // Otherwise each visible child component is tried.
                    if(tarea.ComponenteTarea == contrato)
                    {
                        var recursoAnalizado = recurso as RecursoAnalizadoActividad;
                        // The exploded row's root tasks are just this task, while its child rows
                        // get the whole task list below.
                        recursoAnalizado.TareasRaiz = new List<Tarea>(new List<Tarea> { tarea});
                        // The contract branch differs from the component branch only in EsContrato
                        // and in the second ExplotaRecurso argument, both true here.
                        ParametrosDeExplosionArgs parametrosDeExplosion = new ParametrosDeExplosionArgs()
                        {
                            DuracionContrato = tarea.Duracion,
                            EsContrato = true,
                            Contrato = contrato,
                            IdContrato = contrato.ContratoId,
                            InicioContrato = contrato.FechaInicio,
                            ModeloProcesable = null,
                            Recurso = recurso,
                            RecursoAnidado = recurso as Recurso,
                            IdObra = tarea.IdObra,
                            TareaId = tarea.TareaRaizId,
                            CompensarFaltantes = false,
                            RecursoAnalizado = recursoAnalizado,
                            IgnorarGenerarDistribucionHistorica = true,
                            NuevaTarea = tarea
                        };

                        var servicioExplosion = new ServicioExplosionRecursos(this.projectDataContext);

                        var explosion = servicioExplosion.ExplotaRecurso(parametrosDeExplosion, true, GeneradorContextoExplosionPerseguidos.Instance);

                        // RecursosHijos yields the child rows, and the exploded row is appended
                        // after them, so each value lists children first and the parent last.
                        var recursos = explosion.RecursoAnalizado.RecursosHijos();

                        recursos.ForEach(r => r.TareasRaiz = tareas);

                        recursos.Add(explosion.RecursoAnalizado);

                        // Dictionary.Add throws ArgumentException if the same contract is added
                        // twice, that is when two of its tasks match it at contract level.
                        diccionario.Add(contrato, recursos);
                    }
                    else
                    {
                        // Only components whose Atributos.Visible is true are tried, and one task
                        // can match more than one of them.
                        var hijos = contrato.ObtenerHijos(c => c.Atributos.Visible);
                        hijos.ForEach(componente =>
                            {
                                if(tarea.ComponenteTarea == componente)
                                {
                                    var recursoAnalizado = recurso as RecursoAnalizadoActividad;
                                    
                                    recursoAnalizado.TareasRaiz = new List<Tarea>(new List<Tarea> { tarea });
                                   
                                    ParametrosDeExplosionArgs parametrosDeExplosion = new ParametrosDeExplosionArgs()
                                        {
                                            DuracionContrato = tarea.Duracion,
                                            EsContrato = false,
                                            Contrato = contrato,
                                            IdContrato = contrato.ContratoId,
                                            InicioContrato = contrato.FechaInicio,
                                            ModeloProcesable = null,
                                            Recurso = recurso,
                                            RecursoAnidado =  recurso as Recurso,
                                            IdObra = tarea.IdObra,
                                            TareaId = tarea.TareaRaizId,
                                            CompensarFaltantes = false,
                                            RecursoAnalizado = recursoAnalizado,
                                            IgnorarGenerarDistribucionHistorica = true,
                                            NuevaTarea = tarea
                                        };

                                    var servicioExplosion = new ServicioExplosionRecursos(this.projectDataContext);

                                    var explosion = servicioExplosion.ExplotaRecurso(parametrosDeExplosion, false, GeneradorContextoExplosionPerseguidos.Instance);
                                    
                                    var recursos = explosion.RecursoAnalizado.RecursosHijos();

                                    recursos.ForEach(r => r.TareasRaiz = tareas);

                                    recursos.Add(explosion.RecursoAnalizado);
                                        
                                    // Keyed by component. A second matching task for the same
                                    // component makes Add throw ArgumentException, as for
                                    // contracts.
                                    diccionario.Add(componente, recursos);
                                }
                            });
                    }
                }
            }

            return diccionario;
        }

        /// <summary>
		/// Obtiene la lista de contratos a partir de una seleccion 
		/// por contratos y / o componentes
		/// </summary>
        /// <param name="seleccionados">lista seleccionada</param>
        /// <returns>lista de contratos</returns>
        private IList<Contrato> ObtenerContratos(IList<VistaContrato> seleccionados) 
        {
            var contratos = new List<Contrato>();

            // Uses the shared NHibernate manager's session, not projectDataContext.
            var session = ServicioInfraestructuraNHibernate.UnManejadorNHibernate.GetSession();
            
            seleccionados.ForEach(vistaContrato =>
                {
                    // First throws InvalidOperationException when no contract has the selected id,
                    // so every selected ContratoId must exist. One query runs per selected entry.
                    var c = session.Query<Contrato>().First(contrato => contrato.ContratoId == vistaContrato.ContratoId);

                    contratos.Add(c);
                });

            return contratos;
        }                

        /// <summary>
		/// Genera una distribución mensual, quincenal o semanal del recurso explotado
		/// </summary>
        /// <param name="recurso">recurso analizado de donde tomara sus distribucion unitaria</param>
        public virtual void RedistribuirCantidades(RecursoAnalizadoActividad recurso)
        {
            // Wraps the resource's ContratoId in a VistaContrato to reuse ObtenerContratos. A
            // missing contract throws inside it before FirstOrDefault runs.
            var contrato = ObtenerContratos(new List<VistaContrato>() { new VistaContrato() { ContratoId = recurso.ContratoId } }).FirstOrDefault();

            // The range runs from the contract's revision date to Tarea.TerminoMax.
            DateTime inicio = contrato.FechaRevision;

            DateTime termino = Tarea.TerminoMax;

            // Lists each weekday between the two dates inclusive, dropping Saturdays and Sundays
            // but not holidays. A Friday-to-Tuesday span has 5 dates and yields 3 days. If termino
            // is before inicio, Math.Max makes the count 0 and the list empty.
            var diasLaborables = Enumerable.Range(0, Math.Max(0, (termino.Date - inicio.Date).Days + 1))
                .Select(d => inicio.Date.AddDays(d))
                .Where(d => d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday)
                .ToList();

            // Each day returned by DiasEnUnPeriodo becomes a key with a new
            // DistribucionResumenMonto for that day. A repeated day would make ToDictionary throw.
            var dias = CalculaDistribucionPeriodo.DiasEnUnPeriodo(inicio, termino, diasLaborables).ToDictionary(x => x, x => new DistribucionResumenMonto(x));

            // Replaces any earlier daily distribution of the resource.
            recurso.DistribucionDeCantidadesDiariasMaxima = dias;
        }

        /// <summary>
        /// Genera la distribucion diaria de la cantidad suministrada durante el periodo analizado
        /// Este metodo toma la cantidad necesaria del recurso por unidad de obra y la 
        /// multiplica por la cantidad suministrada, puede tomar las fechas de la actividad o 
        /// un rango personalizado de fechas
        /// </summary>
        /// <param name="recurso">recurso que debe aparecer en el periodo. <see cref="RecursoAnalizadoActividad"/></param>
        private void GenerarDistribucionDiaria(RecursoAnalizadoActividad recurso)
        {
            // Walks the days in key order, assigning one amount per day and subtracting the daily
            // yield from the supplied total. It stops when that total reaches zero or the days run
            // out. Example: a total of 10 with a yield of 4 fills three days (10→6→2→−2) and
            // leaves the remaining days untouched.
            var rendimientoDiario = recurso.RendimientoDiario();
            var diasLaborales = recurso.DistribucionDeCantidadesDiariasMaxima.Count;
            var diasDistribucion = recurso.DistribucionDeCantidadesDiariasMaxima.Keys.ToList();
            var tmp = recurso.TotalSuministrado();
            var cantidad = tmp;
            var cantidadesDiarias = recurso.DistribucionDeCantidadesDiariasMaxima;

            for (var i = 0; i < diasLaborales; i++)
            {
                var dia = diasDistribucion[i];
                
                if (!cantidadesDiarias.ContainsKey(dia))
                {
                    Console.WriteLine(@"El dia {0} no es laboral", dia);
                    continue;
                }

                // Days for which VerificarCantidadUnitaria is true get the daily yield and the
                // others get 1. The subtraction below always uses the yield.
                var valor = cantidadesDiarias[dia].VerificarCantidadUnitaria() ? rendimientoDiario : 1;
                
                cantidadesDiarias[dia].AsignarMonto(recurso.ConPrecioUnitario, valor);

                cantidad = cantidad - rendimientoDiario ;

                if (cantidad <= 0)
                {
                    break;
                }
            }
        }

        private void DistribuyeUnDia(RecursoAnalizadoActividad recurso)
        {
            var rendimientoDiario = recurso.RendimientoDiario();
            var valor = recurso.VerificarCantidadUnitaria() ? rendimientoDiario : 1;
            // The whole assignment lands on the first entry, and First throws
            // InvalidOperationException on an empty distribution.
            recurso.DistribucionDeCantidadesDiariasMaxima.First().Value.AsignarMonto(recurso.ConPrecioUnitario, valor);
        }

        private void DistribuirCantidadUniformemente(RecursoAnalizadoActividad recurso, int numeroDias, DateTime diaInicio)
        {
            // The end lies numeroDias calendar days after the start, so numeroDias + 1 dates are
            // considered before weekends are removed. The full TotalDistribuido is passed as the
            // amount.
            DateTime diaTermino = diaInicio.AddDays(numeroDias);
            DistribuyePeriodo(recurso, numeroDias, diaInicio, diaTermino, recurso.TotalDistribuido());
        }

        private void DistribuyePeriodo(RecursoAnalizadoActividad recurso, decimal duracion, DateTime diaInicio, DateTime diaFin, decimal cantidadDistribuir)
        {
            var diasLaborables = Enumerable.Range(0, Math.Max(0, (diaFin.Date - diaInicio.Date).Days + 1))
                .Select(d => diaInicio.Date.AddDays(d))
                .Where(d => d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday)
                .ToList();

            // Each day in the result carries the whole cantidadDistribuir rather than a share of
            // it.
            var resultado = CalculaDistribucionPeriodo.DiasEnUnPeriodo(diaInicio, diaFin, diasLaborables).ToDictionary(x => x, x => cantidadDistribuir);

            // Labels each day "DIA n" by its position among the weekdays, counting from 1, so Fri,
            // Mon, Tue become DIA 1, DIA 2 and DIA 3. A day missing from diasLaborables gets
            // IndexOf −1 and so "DIA 0".
            var distribucionDias = Enumerable.ToDictionary(resultado.Select(kvp => kvp.Key), k => "DIA " + (diasLaborables.IndexOf(k) + 1));

            // The programmed quantities are re-keyed from dates to these labels, and a repeated
            // label would make ToDictionary throw.
            recurso.CantidadesPorDiaProgramada = resultado.ToDictionary(kvp => distribucionDias[kvp.Key], kvp => kvp.Value);
            recurso.NumeroDia = distribucionDias;
        }

        private static void CompensarUltimoElemento(IDictionary<DateTime, decimal> resultado, decimal cantidadProgramada)
        {
            // Adds to the last entry whatever makes the total equal cantidadProgramada, then
            // floors that entry at zero. Example: 3.33 three times against 10 gives a difference
            // of 0.01 and a last entry of 3.34. If the excess is larger than the last value, the
            // entry becomes 0 and the total stays above the target.
            var total = resultado.Select(a => a.Value).Sum();

            var diferencia = cantidadProgramada - total;
            
            // Relies on the dictionary's enumeration order. When the dictionary is empty the key
            // is default(DateTime), and reading it below throws KeyNotFoundException.
            var ultimaFecha = resultado.LastOrDefault().Key;
            
            resultado[ultimaFecha] += diferencia;

            if(resultado[ultimaFecha]<0)
            {
                resultado[ultimaFecha] = 0;
            }
        }
        
        private static decimal Truncar(decimal numero, int decimales)
        {
            // Truncates toward zero at the given number of decimals using double arithmetic.
            // Example: 12.3456 with 2 decimals goes to 1234.56, then 1234, then 12.34, and −1.239
            // becomes −1.23.
            return (decimal)(Math.Truncate((double)numero * (Math.Pow(10, decimales))) / (Math.Pow(10, decimales)));
        }

        /// <summary>
        /// Obtiene el total de dias laborables en el periodo de tiempo determinado por los argumentos
        /// </summary>
        /// <param name="inicio">fecha inicial del analisis</param>
        /// <param name="termino">fecha final del analisis</param>
        /// <returns></returns>
        public virtual double ObtenerDuracion(RecursoAnalizadoActividad recurso, DateTime inicio, DateTime termino)
        {
            // A new calendar, with non-working dates re-read from the database, is built on every
            // call.
            this.calendario = ObtenerCalendario();

            return calendario.DuracionLaboralEnUnCalendario(inicio, termino);
        }

        private Calendario ObtenerCalendario()
        {
            var session = ServicioInfraestructuraNHibernate.UnManejadorNHibernate.GetSession();
            // Monday to Friday are working days of 8 hours, and Saturday and Sunday are not.
            // DiaNoLaborable rows are indexed by Fecha, so two rows with the same date make
            // ToDictionary throw.
            var calendarioDefault = new CalendarioDefault
            {
                DiasNoLaborablesPorFecha = session.Query<DiaNoLaborable>().ToDictionary(x => x.Fecha, y => y),
                DiasLaborablesDelaSemana = new List<DiaSemanaDuracion>
                    {
                        new DiaSemanaDuracion
                            {
                                EsDiaLaboral = true,
                                NumeroDia = DayOfWeek.Monday,
                                EsDiaHabil = true,
                                Jornada = new Jornada {TotalHoras = 8}
                            },
                        new DiaSemanaDuracion
                            {
                                EsDiaLaboral = true,
                                NumeroDia = DayOfWeek.Tuesday,
                                EsDiaHabil = true,
                                Jornada = new Jornada {TotalHoras = 8}
                            },
                        new DiaSemanaDuracion
                            {
                                EsDiaLaboral = true,
                                NumeroDia = DayOfWeek.Wednesday,
                                EsDiaHabil = true,
                                Jornada = new Jornada {TotalHoras = 8}
                            },
                        new DiaSemanaDuracion
                            {
                                EsDiaLaboral = true,
                                NumeroDia = DayOfWeek.Thursday,
                                EsDiaHabil = true,
                                Jornada = new Jornada {TotalHoras = 8}
                            },
                        new DiaSemanaDuracion
                            {
                                EsDiaLaboral = true,
                                NumeroDia = DayOfWeek.Friday,
                                EsDiaHabil = true,
                                Jornada = new Jornada {TotalHoras = 8}
                            },
                        new DiaSemanaDuracion
                            {
                                EsDiaLaboral = false,
                                NumeroDia = DayOfWeek.Saturday,
                                EsDiaHabil = false,
                                Jornada = new Jornada {TotalHoras = 8}
                            },
                        new DiaSemanaDuracion
                            {
                                EsDiaLaboral = false,
                                NumeroDia = DayOfWeek.Sunday,
                                EsDiaHabil = false,
                                Jornada = new Jornada {TotalHoras = 8}
                            }
                    }
            };

            var calendario = new Calendario(calendarioDefault);

            return calendario;
        }
        
        /// <summary>
        /// Creo una lista de tareas, tantas como sean necesarias
        /// </summary>
        /// <returns></returns>
        private IList<Tarea> ObtieneTareasContratos()
        {
            // Builds a one-element list holding a task created in memory rather than read from the
            // database.
            var contratos = new List<Tarea>();

            var tarea = new Tarea()
            {
                Id = 1,
                CveConcepto = "1",
                CantidadTope = null,
                Descripcion = "CONCRETO ARMADO F'C= 250 KG/CM2, INCLUYE CIMBRA Y DESCIMBRADO"
            };

            contratos.Add(tarea);

            return contratos;
        }

        /// <summary>
        /// Explota las tareas obtenidas
        /// </summary>
        /// <param name="tareas"></param>
        /// <returns></returns>
        private IEnumerable<RecursoAnalizadoActividad> ExplotaTareas(IEnumerable<Tarea> tareas)
        {
            var repositorioBodega = new RepositorioBodega(ContextoDeDominio.Instance);
            var recursosExplotadosPorTarea = new List<RecursoAnalizadoActividad>();

            foreach (var tarea in tareas)
            {
                // GetValueOrDefault turns a missing RecursoId into 0 instead of throwing as .Value
                // does in ProcesaTareasContratos.
                var recurso = repositorioBodega.Obtiene(tarea.RecursoId.GetValueOrDefault());

                tarea.CVE_CONCEPTO = tarea.CveConcepto;

                // The int cast drops any fractional part of Duracion, so 4.7 becomes 4.
                var duracion = (int) tarea.Duracion;

                var parametrosDeExplosion = new ParametrosDeExplosionArgs
                    {
                        Recurso = recurso,
                        RecursoAnidado = recurso as Recurso,
                        DuracionContrato = duracion,
                        EsContrato = false,
                        ModeloProcesable = null,
                        ComponenteTarea = tarea.ComponenteTarea,
                        IdObra = tarea.IdObra,
                        NuevaTarea = tarea,
                    };

                recursosExplotadosPorTarea.AddRange(new List<RecursoAnalizadoActividad>() { });
            }

            return recursosExplotadosPorTarea;
        }

        /// <summary>
        /// Completa la distribuciones que me falten del recurso
        /// </summary>
        /// <param name="recurso"></param>
        public void CompletaDistribuciones(RecursoAnalizadoActividad recurso)
        {
        }

        private void GeneraDistribucionMensual(RecursoAnalizadoActividad recurso)
        {
            // Groups by month number alone, so the same month of different years is summed
            // together. Example: 10 in one March and 5 in the next March give {3: 15}.
            var algo = from distribucion in recurso.DistribucionDeCantidadesDiariasMaxima
                       group distribucion by distribucion.Key.Month
                           into g
                           select new
                           {
                               Mes = g.Key,
                               Cantidad = g.Sum(x => x.Value.TotalDistribuido)
                           };

            recurso.DistribucionPeriodalProgramada = algo.ToDictionary(x => x.Mes, x => x.Cantidad);
        }

        private void GeneraDistribucionQuincenal(RecursoAnalizadoActividad recurso)
        {
            // The fortnight key comes from GetQuincena, and the result replaces
            // DistribucionPeriodalProgramada, as the monthly and weekly versions do.
            var algo = from distribucion in recurso.DistribucionDeCantidadesDiariasMaxima
                       group distribucion by distribucion.Key.GetQuincena()
                       into g
                       select new
                       {
                           Quincena = g.Key,
                           Cantidad = g.Sum(x => x.Value.TotalDistribuido)
                       };

            recurso.DistribucionPeriodalProgramada = algo.ToDictionary(x => x.Quincena, x => x.Cantidad);
        }

        private void GeneraDistribucionSemanal(RecursoAnalizadoActividad recurso)
        {
            // Sums TotalDistribuido per GetWeek key, so each entry is the total of all days
            // falling in that week.
            var algo = from distribucion in recurso.DistribucionDeCantidadesDiariasMaxima
                       group distribucion by distribucion.Key.GetWeek()
                       into g
                       select new
                       {
                           Semana = g.Key,
                           Cantidad = g.Sum(x => x.Value.TotalDistribuido)
                       };

            recurso.DistribucionPeriodalProgramada = algo.ToDictionary(x => x.Semana, x => x.Cantidad);
        }

    }
}
