using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalreRex.Dao;
using JalreRex.Gui;

using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Consumos;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.ValorGanado;

namespace Opus.Control.Aplicacion.Services.ValorGanado
{
  /// <summary>
  ///   Genera un objeto <see cref="VariablesValorGanado"/> por periodo del proyecto, con el total
  /// planeado (<see cref="VariablesValorGanado.PlaneadoAFechaCorte"/>), ejecutado (<see cref="VariablesValorGanado.EjecutadoAFechaCorte"/>),
  /// y contratado (<see cref="VariablesValorGanado.ContratadoAFechaCorte"/>)
  /// El tipo de periodo se recibe como tipo de corte (<see cref="TipoCorte"/> {Mensual, Quincenal, Semanal})
  /// </summary>
  public class ValorGanadoService
  {
    private ProjectContext projectContext;
    /// <summary>
    /// These are filled together on first use by ObtenerTodosLosDocumentos or
    /// ObtenerTodosLosMovimientos, keyed by document Oid. They are kept for the service's lifetime,
    /// so a later change of contract in the context does not refresh them.
    /// </summary>
    private Dictionary<int, DocumentoDeBodega> documentosDeBodegaDictionary;
    private Dictionary<int, List<MovimientoDeBodega>> movimientosDeBodegaDictionary;

    /// <summary>
    /// The contract is read from this context on every call, so results follow whatever contract it
    /// holds at that moment. The warehouse caches are the exception.
    /// </summary>
    public ValorGanadoService(ProjectContext projectContext)
    {
      this.projectContext = projectContext;
    }
    /// <summary>
    /// Construye el valor ganado por periodos, journal es una lista de fechas en la
    // cual se debe cortar, hay varios metodos para determinar la lista de fechas (sabados cada semana)
    // toma las tareas del proyecto
    // itera por cada una las fechas y calcula los valores para planeado ejecutado y contratado
    /// </summary>
    /// <param name="fechaCorte"></param>
    /// <param name="tipoCorte"></param>
    /// <returns></returns>
    public List<VariablesValorGanado> GetVgPorPeriodos(DateTime fechaCorte, TipoCorte tipoCorte)
    {
      List<VariablesValorGanado> listaValores = new List<VariablesValorGanado>();
      
      var tareas = LeeTareas();

      // This is the earliest FechaReporte among the advances of the context contract's tasks, or
      // DateTime.MinValue when there are none.
      var inicioReal = this.DeterminaInicioReal(fechaCorte);
      // With no advances the start falls back to fechaCorte, leaving only the cuts from the first
      // one after fechaCorte.
      var inicioProyecto = inicioReal.Equals(DateTime.MinValue) ? fechaCorte : inicioReal;

      var fechasCorte = ObtieneFechasCorte(fechaCorte, tipoCorte, inicioProyecto, fechaCorte);
      
      CalculaTotalesAFechaCorte(tareas, fechasCorte, fechaCorte, inicioProyecto, listaValores);

      CompensarUltimoElemento(tareas, listaValores);

      return listaValores;
    }

    /// <summary>
    /// Lee desde el contexto las tareas con contrato junto con sus avances
    /// </summary>
    /// <returns></returns>
    private Dictionary<int, Tarea> LeeTareas()
    {
      IList<Tarea> tareas = null;
      // Only tasks tied to some contract are read. When the context holds a contract the set
      // narrows to that one; otherwise tasks of every contract are read.
      ICriterio criterio = Expression.IsNotNull(Tarea.Fields.Contrato);

      if (this.projectContext.GetObject<Contrato>() != null)
      {
        criterio = criterio.And(Expression.Eq(Tarea.Fields.Contrato, this.projectContext.GetObject<Contrato>()));
      }

      tareas = this.projectContext.GetObjects<Tarea>(criterio);

      Dictionary<int, Tarea> diccionarioTareas = new Dictionary<int, Tarea>();
      // Add throws ArgumentException on a repeated Id.
      tareas.ToList().ForEach(tarea => diccionarioTareas.Add(tarea.Id, tarea));

      // Agregar los avances con el fin de saber
      // si una tarea o subproyecto tienen avances
      diccionarioTareas.ToList().ForEach(t =>
      {
        var avances = t.Value.Contrato == null ? this.projectContext.GetObjects<Avance>(Expression.Eq(Avance.Fields.TareaPEP, t.Value))
                                               : this.projectContext.GetObjects<Avance>(Expression.Eq(Avance.Fields.TareaF, t.Value));
        // Advances are attached here because ObtenerImportesSalidas and CompensarUltimoElemento
        // read them through AvanceAsignado.
        t.Value.AgregaAvances(new List<Avance>(avances));
      });

      return diccionarioTareas;
    }
    /// <summary>
    /// Este método ajusta el importe contratado final cuando las fechas del usuario superan el tiempo del proyecto.
    /// Esto sucede por el algoritmo de paisaje con que se suman valores a los meses en decimas o centesimas de peso.
    /// Y entonces el total no coincide.
    /// </summary>
    /// <param name="tareas"></param>
    /// <param name="listaValoresGanados"></param>
    private void CompensarUltimoElemento(Dictionary<int, Tarea> tareas, List<VariablesValorGanado> listaValoresGanados)
    {
      // Only tasks with advances attached by LeeTareas take part in the contracted total.
      var tareasConAvances = tareas.Where(t => t.Value.AvanceAsignado.Count() > 0).Select(c => c.Value).ToList();

      if (tareasConAvances.Count() == 0)
      {
        return;
      }

      var imp = tareasConAvances.Sum(u => u.ImporteContratadoTotal);    

      if (listaValoresGanados.Count == 0)
      {
        return;
      }

      listaValoresGanados[listaValoresGanados.Count - 1].ContratadoAFechaCorte = imp;
    }

    /// <summary>
    /// Construye el diccionario de fechas para cortar las cantidades, estas fechas lo determina 
    /// el tipo de corte y la fecha de inicio del proyecto
    /// </summary>
    /// <param name="fechaCorte"></param>
    /// <param name="tipoCorte"></param>
    /// <param name="fechaInicio"></param>
    /// <param name="fechaTermino"></param>
    /// <returns></returns>
    private Dictionary<int, DateTime> ObtieneFechasCorte(DateTime fechaCorte, TipoCorte tipoCorte, DateTime fechaInicio, DateTime fechaTermino)
    {
      Dictionary<int, DateTime> fechasCorte = new Dictionary<int, DateTime>();
      int numeroFechas = 0;

      DateTime proximaFechaCorte = this.DeterminaProximaFecha(fechaInicio, tipoCorte);

      // GetVgPorPeriodos passes fechaTermino equal to fechaCorte, so there the limit is
      // fechaCorte.
      DateTime terminoFinalPeriodo = fechaTermino < fechaCorte ? fechaCorte : fechaTermino;
      // Keys start at 1 and rise by one per date, and CalculaTotalesAFechaCorte stores them as the
      // period number.
      while (proximaFechaCorte <= this.DeterminaProximaFecha(terminoFinalPeriodo, tipoCorte))
      {
        numeroFechas = numeroFechas + 1;
        fechasCorte.Add(numeroFechas, proximaFechaCorte);
        proximaFechaCorte = this.DeterminaProximaFecha(proximaFechaCorte, tipoCorte);
      }

      if (proximaFechaCorte > this.DeterminaProximaFecha(terminoFinalPeriodo, tipoCorte))
      {
        numeroFechas = numeroFechas + 1;
        fechasCorte.Add(numeroFechas, proximaFechaCorte);
      }
      // The loop only stops once proximaFechaCorte is past the cut that follows fechaCorte, so the
      // check above always adds one more date and this line adds a second. The list therefore
      // always ends two cuts beyond that limit. Weekly example: the start is a Wednesday and
      // fechaCorte is the second Saturday after it, so the limit is the third Saturday and keys 1
      // to 5 hold the first five Saturdays.
      fechasCorte.Add(numeroFechas + 1, this.DeterminaProximaFecha(proximaFechaCorte, tipoCorte));

      return fechasCorte;
    }

    /// <summary>
    /// Obtiene el primer sábado posterior a la fecha indicada
    /// </summary>
    /// <param name="dateTime"></param>
    /// <returns></returns>
    private DateTime DeterminaProximoSabado(DateTime dateTime)
    {
      // The search starts one day later, so a Saturday input returns the Saturday seven days on
      // and never the same day. The time of day is dropped.
      DateTime sabado = dateTime.Date.AddDays(1);

      while (sabado.DayOfWeek != DayOfWeek.Saturday)
      {
        sabado = sabado.AddDays(1);
      }

      return sabado;
    }

    /// <summary>
    /// Obtiene la siguiente fecha de corte posterior a la fecha indicada según el tipo de corte
    /// </summary>
    /// <param name="dateTime"></param>
    /// <param name="tipoCorte"></param>
    /// <returns></returns>
    private DateTime DeterminaProximaFecha(DateTime dateTime, TipoCorte tipoCorte)
    {
      // This is the last day of the input's month with no time. The comparisons below use
      // dateTime.Date, so a time of day on the last day does not count as being before it.
      DateTime finDeMes = new DateTime(dateTime.Year, dateTime.Month, 1).AddMonths(1).AddDays(-1);

      switch (tipoCorte)
      {
        case TipoCorte.Mensual:
          // A date on the last day of its month moves to the last day of the next month. Stepping
          // to the first of the next month before AddMonths keeps the month length right: from day
          // 30 of a 30-day month the result is day 31 of a 31-day month, where AddMonths(1) on day
          // 30 would stay on day 30.
          return dateTime.Date < finDeMes ? finDeMes : finDeMes.AddDays(1).AddMonths(1).AddDays(-1);

        case TipoCorte.Quincenal:
          // Fortnightly cuts fall on the 15th and on the last day of the month. Days 1 to 14 go to
          // the 15th, day 15 up to the day before month end go to month end, and the last day goes
          // to the 15th of the next month (month end plus 15 days).
          if (dateTime.Day < 15)
          {
            return new DateTime(dateTime.Year, dateTime.Month, 15);
          }
          return dateTime.Date < finDeMes ? finDeMes : finDeMes.AddDays(15);

        default:
          // Any TipoCorte other than Mensual and Quincenal is cut weekly on Saturdays.
          return this.DeterminaProximoSabado(dateTime);
      }
    }

    /// <summary>
    /// Calcula por cada periodo los importes planeado, ejecutado y contratado acumulados a la fecha de corte
    /// </summary>
    /// <param name="tareas"></param>
    /// <param name="fechasCorte"></param>
    /// <param name="fechaCorte"></param>
    /// <param name="inicioProyecto"></param>
    /// <param name="listaValores"></param>
    private void CalculaTotalesAFechaCorte(Dictionary<int, Tarea> tareas, Dictionary<int, DateTime> fechasCorte, DateTime fechaCorte, DateTime inicioProyecto, List<VariablesValorGanado> listaValores)
    {
      Contrato contrato = this.projectContext.GetObject<Contrato>();
      DateTime inicioPeriodo = inicioProyecto;

      decimal planeadoAcumulado = 0;
      decimal ejecutadoAcumulado = 0;
      decimal contratadoAcumulado = 0;

      // Dictionary enumeration order is not guaranteed, so the periods are walked by key. Each
      // period runs from the previous cut date (the project start for the first) to its own cut
      // date.
      foreach (KeyValuePair<int, DateTime> periodo in fechasCorte.OrderBy(f => f.Key))
      {
        decimal planeado = 0;
        decimal ejecutado = 0;
        decimal contratado = 0;

        foreach (Tarea tarea in tareas.Values)
        {
          // Every task is evaluated again for every period, so the work grows with tasks times cut
          // dates.
          ImportesPactadoPlaneado importes = this.ObtenerImportesSalidas(tareas, tarea, inicioPeriodo, periodo.Value);

          planeado += importes.PlaneadoAFechaCorte;
          ejecutado += importes.EjecutadoAFechaCorte;
          contratado += importes.ContratadoAFechaCorte;
        }

        // The stored values are running totals from the project start, not the amounts of each
        // period. Executed stops growing once a period begins after fechaCorte, while planned and
        // contracted keep adding for every remaining cut.
        planeadoAcumulado += planeado;
        contratadoAcumulado += contratado;

        // Lo ejecutado solo se acumula hasta la fecha de corte
        if (inicioPeriodo <= fechaCorte)
        {
          ejecutadoAcumulado += ejecutado;
        }

        VariablesValorGanado variables = new VariablesValorGanado();
        variables.Numero = periodo.Key;
        variables.FechaCorte = periodo.Value;
        variables.Contrato = contrato;
        variables.PlaneadoAFechaCorte = planeadoAcumulado;
        variables.EjecutadoAFechaCorte = ejecutadoAcumulado;
        variables.ContratadoAFechaCorte = contratadoAcumulado;

        listaValores.Add(variables);

        inicioPeriodo = periodo.Value;
      }
    }

    /// <summary>
    /// Lee desde el contexto los avances de tareas y genera un colector
    /// de estructuras AVG con la suma de avances y el valor contratado
    /// </summary>
    /// <returns></returns>
    private IDictionary<int, List<AVG>> LeeDiccionario()
    {
      Dictionary<int, List<AVG>> diccionario = new Dictionary<int, List<AVG>>();

      foreach (KeyValuePair<int, Tarea> tarea in this.LeeTareas())
      {
        diccionario.Add(tarea.Key,
          tarea.Value.AvanceAsignado
            .Select(a => new AVG
            {
              FechaAvance = a.FechaReporte,
              Ejecutado = a.AplicacionDeConsumo != null ? a.AplicacionDeConsumo.CantidadAConsumir : 0,
              CostoContratado = a.Cantidad
            })
            .ToList());
      }

      return diccionario;
    }

    private DateTime DeterminaInicioReal(DateTime inicioProyecto)
    {
      List<Avance> avances = new List<Avance>();

      ICriterio criterio = Expression.Eq(Tarea.Fields.Contrato, this.projectContext.GetObject<Contrato>());

      var tareas = this.projectContext.GetObjects<Tarea>(criterio);

      tareas.ToList().ForEach(t => avances.AddRange(this.projectContext.GetObjects<Avance>(Expression.Eq(Avance.Fields.TareaF, t)))); 

      return avances.Count > 0 ? avances.Min(a => a.FechaReporte) : DateTime.MinValue;
    }

    private IList<Avance> ObtenerAvancesConEjecucionPorFecha(DateTime fechaCorte)
    {
      ICriterio criterio = Expression.Le(Avance.Fields.FechaDato, fechaCorte);

      IList<Avance> avances = this.projectContext.GetObjects<Avance>(criterio);

      return avances;
    }


    /// <summary>
    /// Obtiene la cantidad ejecutada de la tarea entre el periodo especificado.
    /// El orden del criterio puede variar; esta advertencia está relacionado a los 
    /// reportes con NumeroCorte asent, pues solo se toma el consumo aplicado
    /// </summary>
    /// <param name="tarea"></param>
    /// <param name="avances">Conjunto de avances, todos tienen Avance.AplicacionDeConsumo diferente de null</param>
    /// <param name="inicioPeriodo"></param>
    /// <param name="fechaCorte"></param>
    /// <returns></returns>
    private decimal ObtenerCantidadEjecutadaEntreFechas(Tarea tarea,
      List<Avance> avances,
      DateTime inicioPeriodo,
      DateTime fechaCorte)
    {
      // The period's end is excluded and the date used is FechaDato. Only advances of the task's
      // contract that have an applied consumption are summed, and the sum is over Avance.Cantidad,
      // not the consumed quantity.
      var avancesFiltro =
        avances
          .Where(a =>
            a.Contrato == tarea.Contrato
            && a.AplicacionDeConsumo != null)
          .Where(a => a.FechaDato >= inicioPeriodo)
          .Where(a => a.FechaDato < fechaCorte)
          .ToList();

      return avancesFiltro.Sum(a => a.Cantidad);
    }



    /// <summary>
    ///   Determina el importe Planeado y Contratado de las salidas dadas las tareas. Este método está preparado
    /// para recibir cantidades incompletas o completas.
    /// Como regla general solo se pueden tomar en cuenta para cálculos de ejecutado y contratado las tareas
    /// que están en contrato
    /// </summary>
    /// <param name="tareas"></param>
    /// <param name="inicio"></param>
    /// <param name="termino"></param>
    /// <returns></returns>
    private ImportesPactadoPlaneado ObtenerImportesSalidas(Dictionary<int, Tarea> tareas,
                                                                                           Tarea tarea,
                                                                                           DateTime inicio,
                                                                                           DateTime termino)
    {
      ImportesPactadoPlaneado importesPactadoPlaneado = new ImportesPactadoPlaneado();

      // Only movement tasks of the context's contract count here. The contract's task list and
      // advances are read again from the context on each call.
      bool tareaEnContrato = ExisteTareaEnContrato(ObtieneTareasEnContrato(), tarea);
      bool avancesNoVacios = tarea.AvanceAsignado.Count() > 0;

      if (tareaEnContrato && avancesNoVacios)
      {
        decimal cantidadEjecutada =
                  this.ObtenerCantidadEjecutadaEntreFechas(tarea,
                                                           tarea.AvanceAsignado,
                                                           inicio,
                                                           termino);

        // First throws InvalidOperationException when the offer's price base has no component for
        // the task, so every contract task with advances needs one. Oferta and BaseDePrecios must
        // not be null either.
        ComponenteTarea componenteTarea
          = tarea.Contrato.Oferta.BaseDePrecios.ComponentesTarea.First(c => c.Tarea == tarea);

        importesPactadoPlaneado.EjecutadoAFechaCorte = cantidadEjecutada * componenteTarea.Importe;
        importesPactadoPlaneado.PlaneadoAFechaCorte = cantidadEjecutada * componenteTarea.Importe;
        importesPactadoPlaneado.ContratadoAFechaCorte = cantidadEjecutada * componenteTarea.Importe;
        importesPactadoPlaneado.CostoDirectoPlaneado = tarea.ImporteCostoDirectoPlaneado;
        importesPactadoPlaneado.CostoDirectoContratado = tarea.ImporteCostoDirectoPlaneado;
      }

      // Every task that passed the block above also enters this one, so its executed and planned
      // amounts are replaced here. Only the contracted amount and the direct costs keep the
      // price-base values.
      if (avancesNoVacios)
      {
        var consumosTarea = this.ObtenerConsumosTarea(tarea);
        var importes = this.ObtenerImporteConsumo(consumosTarea);

        // This window is half-open (from inicio, before termino) and uses FechaReporteDate, so an
        // advance on a cut date counts only in the next period.
        // ObtenerCantidadEjecutadaEntreFechas uses the same half-open window over FechaDato.
        var avancesTareaEjecutados =
          tarea.AvanceAsignado
            .Where(a => a.FechaReporteDate >= inicio)
            .Where(a => a.FechaReporteDate < termino)
            .Where(u => u.AplicacionDeConsumo != null)
            .ToList();

        var cantidadEjecutada = avancesTareaEjecutados.Sum(u => u.AplicacionDeConsumo.CantidadAConsumir);

        // The unit amount is the sum of the task's material consumption amounts. Example:
        // materials of 120 and 80 give 200, and 3 units consumed in the period give 600 for both
        // executed and planned.
        importesPactadoPlaneado.EjecutadoAFechaCorte    = cantidadEjecutada * importes.EjecutadoAFechaCorte;
        importesPactadoPlaneado.PlaneadoAFechaCorte     = cantidadEjecutada * importes.PlaneadoAFechaCorte;
      }

      return importesPactadoPlaneado;
    }

    /// <summary>
    /// Para obtener los importes se deben tomar en cuenta los consumos de tipo material porque la regla
    /// del negocio tiene establecido que los subcontratos pueden tener importes DIFERENTES de
    /// los que están en base de precios de la oferta original en LOS SUBCONTRATOS NO PUEDE HABER
    /// MANO DE OBRA, EQUIPO O HERRAMIENTA
    /// </summary>
    /// <param name="tarea"></param>
    /// <returns></returns>
    private IList<CantidadesDeConsumo> ObtenerConsumosTarea(Tarea tarea)
    {
      ICriterio criterio = Expression.Eq(CantidadesDeConsumo.Fields.Tarea, tarea);
      criterio = criterio.And(Expression.Eq(CantidadesDeConsumo.Fields.Concepto + "." + Concepto.Fields.ClaseDeConcepto, ClaseDeConcepto.Material));

      IList<CantidadesDeConsumo> cantidadesDeConsumo = projectContext.GetObjects<CantidadesDeConsumo>(criterio);

      return cantidadesDeConsumo;
    }


    /// <summary>
    /// Para obtener los importes se deben tomar en cuenta los consumos de tipo material porque la regla
    /// del negocio tiene establecido que los subcontratos pueden tener importes diferentes de
    /// los que están en base de precios de la oferta original en LOS SUBCONTRATOS NO PUEDE HABER
    /// MANO DE OBRA, EQUIPO O HERRAMIENTA
    /// </summary>
    /// <param name="cantidadesDeConsumo"></param>
    /// <returns></returns>
    private ImportesPactadoPlaneado ObtenerImporteConsumo(IEnumerable<CantidadesDeConsumo> cantidadesDeConsumo)
    {
      ImportesPactadoPlaneado importesPactadoPlaneado = new ImportesPactadoPlaneado();

      var materiales = cantidadesDeConsumo.Where(c => c.ClaseDeConcepto == ClaseDeConcepto.Material);
      importesPactadoPlaneado.EjecutadoAFechaCorte = materiales.Sum(m => m.Importe);
      importesPactadoPlaneado.PlaneadoAFechaCorte = materiales.Sum(m => m.Importe);
      importesPactadoPlaneado.ContratadoAFechaCorte 
        = materiales.Sum(m => m.Importe);
      importesPactadoPlaneado.CostoDirectoPlaneado = materiales.Sum(m => m.Importe);
      importesPactadoPlaneado.CostoDirectoContratado = materiales.Sum(m => m.Importe);

      return importesPactadoPlaneado;
    }

    /// <summary>
    ///   Obtiene lista de salidas que estan entre las fechas especificas
    /// </summary>
    /// <param name="inicio"></param>
    /// <param name="termino"></param>
    /// <returns></returns>
    private IEnumerable<DocumentoDeBodega> ObtieneDocumentosEntreFechas(DateTime inicio, DateTime termino)
    {
      List<DocumentoDeBodega> documentos = this.ObtenerTodosLosDocumentos();
      var movimientos = this.ObtenerTodosLosMovimientos();

      var documentosEntregados =
        movimientos
          .Where(m => m.Cantidad < 0)
          .Where(m => m.DocumentoDeBodega != null)
          .Where(m => m.DocumentoDeBodega.Contrato == projectContext.GetObject<Contrato>())
          .Where(m => m.DocumentoDeBodega.FechaDocumento >= inicio)
          .Where(m => m.DocumentoDeBodega.FechaDocumento < termino)
          .Select(m => m.DocumentoDeBodega)
          .Distinct()
          .ToList();


      return documentosEntregados;
    }

    /// <summary>
    ///   Dada la lista de salidas y el diccionario de tareas se obtiene un diccionario 
    /// con las tareas y cada una las cantidades entregadas dentro de cada documento. Su
    /// existe un contrato suministro en el proyecto se poblan tambien los importes contratados.
    /// </summary>
    /// <param name="documentos"></param>
    /// <param name="tareas"></param>
    /// <returns></returns>
    public Dictionary<Tarea, ImportesPactadoPlaneado> CalculaImportesSalidaPorTarea(IEnumerable<DocumentoDeBodega> documentos, Dictionary<int, Tarea> tareas)
    {
      Dictionary<Tarea, ImportesPactadoPlaneado> diccionario = new Dictionary<Tarea, ImportesPactadoPlaneado>();

      // Documents are processed one at a time in the order given.
      documentos.ToList().ForEach(documento => ActualizaConsumoMaterialesEnTareaPorContratoTarea(documento, tareas));

      // Each task maps to its ImportesSalidas as it stands after that processing.
      tareas.ToList().ForEach(m => diccionario.Add(m.Value, m.Value.ImportesSalidas));

      return diccionario;
    }
    /// <summary>
    ///   Inicializa el diccionario con las cantidades de cada tarea en cada documento
    /// </summary>
    /// <param name="documento"></param>
    /// <param name="tareas"></param>
    /// <returns></returns>
    private Dictionary<Tarea, ImportesPactadoPlaneado> ActualizaConsumoMaterialesEnTareaPorContratoTarea(
      DocumentoDeBodega documento,
      Dictionary<int, Tarea> tareas)
    {
      Dictionary<Tarea, ImportesPactadoPlaneado> diccionario = new Dictionary<Tarea, ImportesPactadoPlaneado>();

      tareas.Where(u => u.Value.ImportesSalidas != null).ToList().ForEach(m => diccionario.Add(m.Value, m.Value.ImportesSalidas));
     
      ImportesPactadoPlaneado importesTarea
        = new ImportesPactadoPlaneado();

      ImportesPactadoPlaneado importesEjecutadoAFechaCorteAcumulado = null;

      decimal importePlaneadoContratoPorTarea = 
        this.ObtenerImportePlaneadoContratoTarea(documento);


      // Accumulated amounts per task start from MirTareasDocumentosDiccionario and are kept in
      // ImportesSalidas across documents. ToDictionary throws
      // if a task appears twice, and tasks missing from it are skipped by the loop below.
      Dictionary<Tarea, ImportesPactadoPlaneado> diccionarioEjecutadoAFechaCorte =
        this.projectContext
          .GetObjects<MirTareasDocumentosDiccionario>(Expression.Eq(MirTareasDocumentosDiccionario.Parameters.INumeroTarea, 0))
          .ToDictionary(m => (Tarea)m.Tarea,
                        m => new ImportesPactadoPlaneado
                        {
                          CostoDirectoContratado = m.CostoDirectoContratado,
                          CostoDirectoPlaneado = m.CostoDirectoPlaneado,
                          EjecutadoAFechaCorte = m.ImporteEjecutadoAFechaCorte,
                          ContratadoAFechaCorte = m.ImporteContratadoAFechaCorte,
                          PlaneadoAFechaCorte = m.ImportePlaneadoAFechaCorte,
                        });

      foreach(KeyValuePair<int, Tarea> m in tareas)
      {
        if(diccionarioEjecutadoAFechaCorte.ContainsKey(m.Value))
        {
          importesEjecutadoAFechaCorteAcumulado = m.Value.ImportesSalidas ?? diccionarioEjecutadoAFechaCorte[m.Value];

          // Material valued at Anticipo is taken off executed and planned only when
          // Configuration.ActualMovementsCOR is set or the document is EsPorContratoML.
          if (Configuration.ActualMovementsCOR || documento.EsPorContratoML)
          {
            // ToDictionary throws ArgumentException when two components of the task share a
            // Concepto.
            var dictionaryValorMaterialPorConceptoCantidadMaterial =
                      (from tt in
                       (from c1 in this.projectContext.GetObjects<ComponenteTarea>()
                        where c1.Tarea == m.Value
                        select c1).ToList()
                       where tt != null
                       select tt).ToList().ToDictionary(df => df.Concepto, df => df.Anticipo);

            // Each material movement is valued at its quantity times the Anticipo of the task
            // component for the same concept; concepts without a component add 0. Example: 10
            // units against an Anticipo of 2.5 give 25.
            decimal importeEjecutado =
              (from mvto in
                 (from mk in
                    (from g1 in documento.Movimientos.Elements.ToList()
                     where g1 != null && g1.Concepto.ClaseDeConcepto == ClaseDeConcepto.Material
                     select g1).ToList()
                  where mk != null && mk.Concepto != null
                  select mk).ToList()
               let condicionCargoAlmacen = mvto == null || !(mvto.Concepto.ClaseDeConcepto == ClaseDeConcepto.Material)
               let forClassMovements_ImporteClaseMovimientoAlmacen = condicionCargoAlmacen
                 ? 0
                 : (dictionaryValorMaterialPorConceptoCantidadMaterial.ContainsKey(mvto.Concepto)
                   ? mvto.Cantidad * dictionaryValorMaterialPorConceptoCantidadMaterial[mvto.Concepto]
                   : 0)
               select forClassMovements_ImporteClaseMovimientoAlmacen).Sum();

            // Only a positive total is subtracted, so a zero or negative total, as negative
            // movement quantities produce, leaves executed and planned unchanged.
            if (importeEjecutado > 0)
            {
              importesEjecutadoAFechaCorteAcumulado.EjecutadoAFechaCorte = importesEjecutadoAFechaCorteAcumulado.EjecutadoAFechaCorte - importeEjecutado;
              importesEjecutadoAFechaCorteAcumulado.PlaneadoAFechaCorte = importesEjecutadoAFechaCorteAcumulado.PlaneadoAFechaCorte - importeEjecutado;
            }
          }
          
          // For EsPorContratoMT documents, the whole document amount from
          // ObtenerImportePlaneadoContratoTarea is added to each task found in the accumulated
          // dictionary, without being split among them.
          if (documento.EsPorContratoMT)
          {
            importesEjecutadoAFechaCorteAcumulado.EjecutadoAFechaCorte = importesEjecutadoAFechaCorteAcumulado.EjecutadoAFechaCorte 
              + (importePlaneadoContratoPorTarea
              + importesTarea.EjecutadoAFechaCorte);

            importesEjecutadoAFechaCorteAcumulado.PlaneadoAFechaCorte = importesEjecutadoAFechaCorteAcumulado.PlaneadoAFechaCorte
              + (importePlaneadoContratoPorTarea
              + importesTarea.EjecutadoAFechaCorte);
          }

          // The contracted amount always receives the document amount, which is 0 for documents
          // other than EsPorContratoMT.
          importesEjecutadoAFechaCorteAcumulado.ContratadoAFechaCorte = importesEjecutadoAFechaCorteAcumulado.ContratadoAFechaCorte 
                                                                        + (importePlaneadoContratoPorTarea
                                                                        + importesTarea.ContratadoAFechaCorte);


          // Direct costs change only when the document amount is positive.
          if (importePlaneadoContratoPorTarea > 0)
          {
            importesEjecutadoAFechaCorteAcumulado.CostoDirectoContratado = importesEjecutadoAFechaCorteAcumulado.CostoDirectoContratado + importePlaneadoContratoPorTarea;
            importesEjecutadoAFechaCorteAcumulado.CostoDirectoPlaneado = importesEjecutadoAFechaCorteAcumulado.CostoDirectoPlaneado + importePlaneadoContratoPorTarea;
          }

          m.Value.ImportesSalidas = importesEjecutadoAFechaCorteAcumulado;
        }
      }
      return diccionario;
    }

    private List<DocumentoDeBodega> ObtenerTodosLosDocumentos()
    {
      if (documentosDeBodegaDictionary == null)
      {
        ICriterio criterio = Expression.And(Expression.IsNotNull(DocumentoDeBodega.Fields.Contrato),
          Expression.Eq(DocumentoDeBodega.Fields.Contrato, this.projectContext.GetObject<Contrato>()));

        IList<DocumentoDeBodega> documentosDeBodega = this.projectContext.GetObjects<DocumentoDeBodega>(criterio);

        // ToDictionary throws ArgumentException when two documents share an Oid.
        this.documentosDeBodegaDictionary = documentosDeBodega.ToDictionary(d => d.Oid, d => d);
        this.movimientosDeBodegaDictionary = documentosDeBodega.ToDictionary(d => d.Oid, d => d.Movimientos.Elements.ToList());
      }

      return documentosDeBodegaDictionary.Values.ToList();
    }
    private List<MovimientoDeBodega> ObtenerTodosLosMovimientos()
    {
      // This checks the documents cache, which is filled together with the movements cache, so
      // either method loads both.
      if (documentosDeBodegaDictionary == null)
      {
        ICriterio criterio = Expression.And(Expression.IsNotNull(DocumentoDeBodega.Fields.Contrato),
          Expression.Eq(DocumentoDeBodega.Fields.Contrato, this.projectContext.GetObject<Contrato>()));

        IList<DocumentoDeBodega> documentosDeBodega = this.projectContext.GetObjects<DocumentoDeBodega>(criterio);

        this.documentosDeBodegaDictionary = documentosDeBodega.ToDictionary(d => d.Oid, d => d);
        this.movimientosDeBodegaDictionary = documentosDeBodega.ToDictionary(d => d.Oid, d => d.Movimientos.Elements.ToList());
      }

      // Distinct drops a movement listed under more than one document.
      return this.movimientosDeBodegaDictionary
        .Values
        .SelectMany(m => m)
        .Distinct()
        .ToList();
    }

    /// <summary>
    /// Obtiene el importe planeado por el documento, este acumula las cantidades de planeado
    /// a fecha de corte en el documento.
    /// </summary>
    /// <param name="documento"></param>
    /// <returns></returns>
    private decimal ObtenerImportePlaneadoContratoTarea(DocumentoDeBodega documento)
    {
      var importePlaneado = 0.0m;

      // Only documents marked EsPorContratoMT carry an amount; any other document yields 0.
      // Example: movements with Importe 150 and 50 give 200.
      if (documento.EsPorContratoMT)
      {
        importePlaneado
        = documento.Movimientos
          .Elements
          .ToList()
          // Importe del concepto * cantidad del movimiento
          .Sum(m => m.Importe);
      }

      return importePlaneado;
    }

    /// <summary>
    /// Determina los totales ACUMULADOS a la fecha de corte
    /// </summary>
    /// <param name="listaValores"></param>
    /// <param name="numeroPeriodos"></param>
    /// <returns>Regresa la misma lista pero con los valores descritos</returns>
    private List<VariablesValorGanado> CalculaTotalesValorGanado(List<VariablesValorGanado> listaValores, int numeroPeriodos)
    {
      for (int i = 1; i <= numeroPeriodos; i++)
      {
        VariablesValorGanado tempVar = listaValores.Where(v => v.Numero == i).First();
        // Todos estos campos son sumas de los pendientes anteriores, siempre se actualiza el cálculo anterior
        tempVar.AVGAFechaCorteUltEjecAcumulado += (tempVar.AVGSumatoria - tempVar.AVGAFechaCorte) + tempVar.AVGAFechaCorteAcumulado;
        tempVar.AVGAFechaCorte += tempVar.AVGSumatoria + tempVar.AVGAFechaCorteAcumulado;
        tempVar.AVGSumatoria += (tempVar.AVGSumatoria - tempVar.AVGAFechaCorte) + tempVar.AVGSumatoria;

        // Estos campos son sumas de cálculos anteriores
        if (tempVar.AVGCostoDirectoPlaneado >= 0)
        {
          tempVar.AVGCostoDirectoPlaneado += tempVar.AVGCostoDirectoPlaneadoAcumulado;
          tempVar.AVGCostoDirectoContratado += tempVar.AVGCostoDirectoContratadoAcumulado;
        }
        else
        {
          tempVar.AVGCostoDirectoPlaneado += tempVar.AVGCostoDirectoPlaneadoAcumulado;
          tempVar.AVGCostoDirectoContratado = tempVar.AVGCostoDirectoContratado + tempVar.AVGCostoDirectoContratadoAcumulado;
        }

        // Algoritmo numérico que rellena el FLUJO PLANEADO LINEAL, es para rellenar los pendientes
        // tomados en el periodo del proyecto que son posteriores a la fecha de corte actual . Es un algoritmo de paisaje, encuentra los 
        // trozos de los totales y los re-agrega.
        var flujoActPairPlaneadoLineal =
          tempVar.FlujoPlaneadoLineal
            .Where(c => c.Key >= DateTime.MinValue && c.Key <= Convert.ToDateTime(tempVar.FechaCorte.ToString("d") + " " + "23:59:59"))
            .Select(a => a.Value).Sum();
        var flujoPendPlaneadoLinealAcumulado =
          tempVar.FlujoPlaneadoLinealAcumulado
            .Where(c => c.Key >= DateTime.MinValue && c.Key <= Convert.ToDateTime(tempVar.FechaCorte.ToString("d") + " " + "23:59:59"))
            .Select(a => a.Value).Sum();

        var flujoActPairPlaneadoLinealAFechaCorte =
          tempVar.FlujoPlaneadoLinealAFechaCorte
            .Where(c => c.Key >= DateTime.MinValue && c.Key <= Convert.ToDateTime(tempVar.FechaCorte.ToString("d") + " " + "23:59:59"))
            .Select(a => a.Value).Sum();

        tempVar.FlujoPlaneadoLinealAcumulado.Add(
          Convert.ToDateTime(tempVar.FechaCorte.ToString("d") + " " + "23:59:59"),
          flujoActPairPlaneadoLineal + flujoPendPlaneadoLinealAcumulado);

        tempVar.FlujoPlaneadoLinealAFechaCorte.Add(
          Convert.ToDateTime(tempVar.FechaCorte.ToString("d") + " " + "23:59:59"),
          Convert.ToDecimal(
            (flujoActPairPlaneadoLinealAFechaCorte + tempVar.FlujoPlaneadoLinealAFechaCorteAcumulado
             + flujoActPairPlaneadoLineal + flujoPendPlaneadoLinealAcumulado + ((tempVar.AVGSumatoria - tempVar.AVGAFechaCorte))
             // lo que llevamos planeado a fecha + lo que se pueda recolocar de diferencias + lo que se pueda recolocar de la obra
             + tempVar.Planeado) - tempVar.AVGAFechaCorteUltEjecAcumulado)); // lo que vamos ejecutado a fecha
      }

      return listaValores;
    }

    #region Servicios para validaciones de control de contrato (validador C6)

    private List<Tarea> ObtieneTareasEnContrato()
    {
      Contrato contrato = projectContext.GetObject<Contrato>();

      Dictionary<int, Tarea> diccionarioTareas = new Dictionary<int, Tarea>();

      // Only movement tasks (TareaDeMovimiento) of the context's contract are read, each with its
      // advances attached.
      IList<Tarea> tareas = this.projectContext.GetObjects<Tarea>(CompositeCriterion.And(Expression.Eq(Tarea.Fields.Contrato, contrato)
                                                                  , Expression.Eq(Tarea.Fields.Tipo, TipoTarea.TareaDeMovimiento)));


      // Agrega un cache para optimizar la lectura con sus avances
      tareas.ToList().ForEach(tarea =>
      {
        var avances = this.projectContext.GetObjects<Avance>(Expression.Eq(Avance.Fields.TareaF, tarea));
        tarea.AgregaAvances(new List<Avance>(avances));
        diccionarioTareas.Add(tarea.Id, tarea);
      });

      // el metodo ordena las tareas como corresponde
      var tareasGeneradas = GeneradorTareas.ObtenerTareas(diccionarioTareas);

      return tareasGeneradas;
    }

    private Dictionary<int, Tarea> ObtieneTareasContratoSuministro()
    {
      Dictionary<int, Tarea> diccionarioTareasContratoSuministro = new Dictionary<int, Tarea>();
      // This picks the first contract in the context whose description contains "SUMINISTRO" in
      // any letter case, which need not be the current contract. A null Descripcion throws, and
      // when no contract matches the dictionary stays empty.
      Contrato contrato = this.projectContext.GetObjects<Contrato>().FirstOrDefault(c => c.Descripcion.ToUpper().Contains("SUMINISTRO"));

      if (contrato != null)
      {
        IList<Tarea> tareasContrato = projectContext.GetObjects<Tarea>(Expression.Eq(Tarea.Fields.Contrato, contrato));

        tareasContrato.ToList().ForEach(tarea =>
        {
          var avances = this.projectContext.GetObjects<Avance>(Expression.Eq(Avance.Fields.TareaF, tarea));
          tarea.AgregaAvances(new List<Avance>(avances));
          diccionarioTareasContratoSuministro.Add(tarea.Id, tarea);
        });
      }

      return diccionarioTareasContratoSuministro;

    }
    /// <summary>
    ///   Determina si la tarea (ya sea componente o suma de componentes)
    /// pertenece al contrato que se ha definido
    /// </summary>
    /// <param name="tareasEnContrato"></param>
    /// <param name="tarea"></param>
    /// <returns></returns>
    private bool ExisteTareaEnContrato(List<Tarea> tareasEnContrato, Tarea tarea)
    {
      // Matching uses Tarea's == operator, so a task read by a separate query only matches if that
      // operator, or the context returning the same instance, makes the two equal.
      return tareasEnContrato.Count(c => c == tarea) > 0;
    }

    #endregion

    #region Servicios para los top

    /// <summary>
    /// Emula un pseudo avance segun el criterio de inspector ejecutivo en base a las cantidades entregadas almacen obra
    /// a fecha de corte
    /// </summary>
    /// <returns>
    /// Regresa un elemento de Importes planeado pactado que contiene los importes y los importes
    /// complementarios que se agregan al diccionario de variables valor ganado
    /// Y valores planeado ejecutado y contratado para aplicarse
    /// sobre la lista de totales que se calculan anteriormente en el calculo valor ganado
    /// </returns>
    public VariablesValorGanado ValorGanadoParaInspectorEjecutivo()
    {
      Contrato contrato = projectContext.GetObject<Contrato>();

      VariablesValorGanado variablesValorGanado = new VariablesValorGanado();
      
      IList<Tarea> tareas = projectContext.GetObjects<Tarea>(Expression.Eq(Tarea.Fields.Contrato, contrato));
      IList<Cimentacion> 
        cimentaciones = projectContext.GetObjects<Cimentacion>(Expression.Eq(Cimentacion.Fields.Contrato, contrato));
      IList<Acero> aceros = projectContext.GetObjects<Acero>(Expression.Eq(Acero.Fields.Contrato, contrato));
      IList<DocumentoDeBodega> documentos
        = projectContext.GetObjects<DocumentoDeBodega>(Expression.And(Expression.IsNotNull(DocumentoDeBodega.Fields.Contrato)
                                                                      ,Expression.Eq(DocumentoDeBodega.Fields.Contrato, contrato))); 

      Dictionary<int, Tarea> diccionarioTareas = new Dictionary<int, Tarea>();

      
      tareas.ToList().ForEach(tarea =>
      {        
        var avances = projectContext.GetObjects<Avance>(Expression.Eq(Avance.Fields.TareaF, tarea));
        tarea.AgregaAvances(new List<Avance>(avances));
        diccionarioTareas.Add(tarea.Id, tarea);
      });

      List<Tarea> tareasEnContrato = ObtieneTareasEnContrato();

      // The unit value is ImporteEjecutado divided by the task's Cantidad, and a zero quantity is
      // treated as 1 to avoid dividing by zero. Example: 5 units executed on a task of 50 units
      // with 1000 executed gives 100.
      var r1 = cimentaciones.Where(t => ExisteTareaEnContrato(tareasEnContrato, t.Tarea))
                                .Select(t => new
                                {
                                  Tarea = t.Tarea,
                                  ImporteEjecutadoAFechaCorte = t.EjecutadoAFechaCorte * t.Tarea.ImporteEjecutado / (t.Tarea.Cantidad == 0 ? 1 : t.Tarea.Cantidad),
                                  ImporteContratadoAFechaCorte = t.EjecutadoAFechaCorte * t.Tarea.ImporteEjecutado / (t.Tarea.Cantidad == 0 ? 1 : t.Tarea.Cantidad),
                                  ImportePlaneadoAFechaCorte = t.EjecutadoAFechaCorte * t.Tarea.ImporteEjecutado / (t.Tarea.Cantidad == 0 ? 1 : t.Tarea.Cantidad),
                                  CostoDirectoPlaneado = t.EjecutadoAFechaCorte * (t.Tarea.CostoDirectoPlaneado / (t.Tarea.Cantidad == 0 ? 1 : t.Tarea.Cantidad)),
                                  CostoDirectoContratado = t.EjecutadoAFechaCorte * (t.Tarea.CostoDirectoPlaneado / (t.Tarea.Cantidad == 0 ? 1 : t.Tarea.Cantidad))
                                });

      var r2 = aceros.Where(t => ExisteTareaEnContrato(tareasEnContrato, t.Tarea))
                                .Select(t => new
                                {
                                  Tarea = t.Tarea,
                                  ImporteEjecutadoAFechaCorte = t.EjecutadoAFechaCorte * t.Tarea.ImporteEjecutado / (t.Tarea.Cantidad == 0 ? 1 : t.Tarea.Cantidad),
                                  ImporteContratadoAFechaCorte = t.EjecutadoAFechaCorte * t.Tarea.ImporteEjecutado / (t.Tarea.Cantidad == 0 ? 1 : t.Tarea.Cantidad),
                                  ImportePlaneadoAFechaCorte = t.EjecutadoAFechaCorte * t.Tarea.ImporteEjecutado / (t.Tarea.Cantidad == 0 ? 1 : t.Tarea.Cantidad),
                                  CostoDirectoPlaneado = (t.EjecutadoAFechaCorte * (t.Tarea.CostoDirectoPlaneado / (t.Tarea.Cantidad == 0 ? 1 : t.Tarea.Cantidad))),
                                  CostoDirectoContratado = (t.EjecutadoAFechaCorte * (t.Tarea.CostoDirectoPlaneado / (t.Tarea.Cantidad == 0 ? 1 : t.Tarea.Cantidad)))
        });



      Dictionary<int, Tarea> diccionarioTareasContratoSuministro = this.ObtieneTareasContratoSuministro();


      // Only material movements of EsPorContratoMT documents whose task belongs to the supply
      // contract count, and a movement without ComponenteTarea throws. Example: 4 units at an
      // ImporteEjecutado of 25 give 100 for executed and planned.
      var r3 = documentos.Where(d => d.EsPorContratoMT)
                                 .SelectMany(d => d.Movimientos.Elements.ToList())
                                 .Where(m => m.Concepto.ClaseDeConcepto == ClaseDeConcepto.Material
                                             && diccionarioTareasContratoSuministro.ContainsKey(m.ComponenteTarea.Tarea.Id))
                                 .Select(m => new
                                 {
                                   Tarea = m.ComponenteTarea.Tarea,
                                   ImporteEjecutadoAFechaCorte =
                                    m.Cantidad
                                    * diccionarioTareasContratoSuministro[m.ComponenteTarea.Tarea.Id]
                                      .ImporteEjecutado,
                                   ImporteContratadoAFechaCorte =
                                    m.Cantidad
                                    * diccionarioTareasContratoSuministro[m.ComponenteTarea.Tarea.Id]
                                      .ImporteContratadoTotalParaEjecutado,
                                   ImportePlaneadoAFechaCorte =
                                    m.Cantidad
                                    * diccionarioTareasContratoSuministro[m.ComponenteTarea.Tarea.Id]
                                      .ImporteEjecutado,
                                   CostoDirectoPlaneado =
                                    m.Cantidad
                                    * diccionarioTareasContratoSuministro[m.ComponenteTarea.Tarea.Id]
                                      .ImporteContratadoTotalParaEjecutado,
                                   CostoDirectoContratado =
                                    m.Cantidad
                                    * diccionarioTareasContratoSuministro[m.ComponenteTarea.Tarea.Id]
                                      .ImporteContratadoTotalParaEjecutado
                                 });


      // r is deferred, so each Sum below runs the three queries again.
      var r = r1.Concat(r2).Concat(r3);
      
      // decimal.Round uses banker's rounding, so 2.345 becomes 2.34 and 2.355 becomes 2.36. The
      // direct costs set below are not rounded.
      variablesValorGanado.EjecutadoAFechaCorte = decimal.Round((r.Sum(v => v.ImporteEjecutadoAFechaCorte)) + variablesValorGanado.EjecutadoAFechaCorte.GetValueOrDefault(), 2);
      variablesValorGanado.ContratadoAFechaCorte = decimal.Round(r.Sum(v => v.ImporteContratadoAFechaCorte) + variablesValorGanado.ContratadoAFechaCorte.GetValueOrDefault(), 2);

      variablesValorGanado.PlaneadoAFechaCorte = decimal.Round(r.Sum(v => v.ImportePlaneadoAFechaCorte) + variablesValorGanado.PlaneadoAFechaCorte.GetValueOrDefault(), 2);
      variablesValorGanado.AVGCostoDirectoPlaneado = r.Sum(v => v.CostoDirectoPlaneado);
      variablesValorGanado.AVGCostoDirectoContratado = r.Sum(v => v.CostoDirectoContratado);

      return variablesValorGanado;
    }
    #endregion
  }

  /// <summary>
  /// This is a per-advance record built by LeeDiccionario: the report date, the consumed quantity
  /// from the applied consumption (0 without one), and the advance quantity.
  /// </summary>
  public class AVG
  {
    /// <summary>
    /// Fecha del avance
    /// </summary>
    public DateTime FechaAvance;

    /// <summary>
    /// AplicacionDeConsumo.Cantidad
    /// </summary>
    public decimal Ejecutado;

    /// <summary>
    /// Avance.Cantidad
    /// </summary>
    public decimal CostoContratado;
  }
}
