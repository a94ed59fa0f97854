/*
 * Builds new proposal projects already filled with default settings. CrearProyectoPropuestaBasica
 * creates the ProyectoPropuesta and sets its equipment factors, currencies, indirect-cost options
 * and resource natures. CrearProyectoPropuestaCompleto starts from that basic project, then adds
 * calculation, overhead and labor settings, the root row of the concept table, default overheads
 * on the budget sheet, and new contract, agreement and price-footer objects. The private
 * initializers only write into configuration objects the project already exposes, without null
 * checks, so they need those objects to exist once the ProyectoPropuesta constructor returns. The
 * remaining public methods are separate helpers for spreadsheet templates, a default work
 * calendar, default indirects and a default FASAR category.
 */
using System;
using System.Collections.Generic;
using Opus.BusinessDomain.Properties;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;


namespace Opus.BusinessDomain.Propuesta
{
    /// <summary>
    /// Holds no state, so one instance can build any number of projects and each call returns new
    /// objects.
    /// </summary>
    public class ProyectoPropuestaFactory
    {
        public ProyectoPropuesta CrearProyectoPropuestaCompleto()
        {
            // Starting from the basic project means currencies, equipment factors, indirect
            // options and resource natures are already in place before the remaining defaults are
            // applied.
            ProyectoPropuesta proyectoPropuesta = CrearProyectoPropuestaBasica();

            InicializaConfiguracionDeCalculos(proyectoPropuesta);
            InicializaConfiguracionDeSobrecostos(proyectoPropuesta);
            InicializaConfiguracionDeManoDeObra(proyectoPropuesta);
            InicializaTablaDeConceptos(proyectoPropuesta);

            // Only the budget sheet is passed here, and defaults are added only if the sheet holds
            // no overheads yet.
            InicializaSobrecostos(proyectoPropuesta.HojaDePresupuesto);

            // These three assignments replace whatever instances the project held before with new,
            // empty ones.
            proyectoPropuesta.Contrato = new Contrato();
            proyectoPropuesta.Convenio = new Convenio();
            proyectoPropuesta.ConfiguracionPieDePrecios = new ConfiguracionPieDePrecios();

            return proyectoPropuesta;
        }

        /// <summary>
        /// A new MantenimientoIndirectosService is created on each call, so the result is not
        /// attached to any project.
        /// </summary>
        public Opus.BusinessDomain.Indirectos.Indirecto CrearInidrectosBase()
        {
            return new Indirectos.MantenimientoIndirectosService().ObtenerIndirectosDefault();

        }

        /// <summary>
        /// Gives a project with equipment, currency, indirect-cost and resource-nature defaults,
        /// but without calculation settings, overheads or a concept table;
        /// CrearProyectoPropuestaCompleto builds on it.
        /// </summary>
        public ProyectoPropuesta CrearProyectoPropuestaBasica()
        {
            ProyectoPropuesta proyectoPropuesta = new ProyectoPropuesta();

            InicializaConfiguracionDeEquipo(proyectoPropuesta);
            InicializaConfiguracionDeMoneda(proyectoPropuesta);
            InicializaConfiguracionDeIndirectos(proyectoPropuesta);
            InicializaNaturalezas(proyectoPropuesta);

            return proyectoPropuesta;
        }

        /// <summary>
        /// Fills the sheet's overheads with the defaults for that same sheet.
        /// </summary>
        private void InicializaSobrecostos(Presupuesto.HojaDePresupuesto hojaDePresupuesto)
        {
            // Any existing overhead makes this return with no change, so a sheet that already has
            // overheads never receives the defaults on top of them.
            if (hojaDePresupuesto.Sobrecostos.Count > 0)
				return;

            IList<Opus.BusinessDomain.Presupuesto.Sobrecostos.Sobrecosto> defaultIndirectos
                 = new Presupuesto.Sobrecostos.SobrecostosDefault().ObtenerSobrecostosDefault(hojaDePresupuesto);

            // Defaults are appended one by one in the order SobrecostosDefault returns them.
            foreach (Opus.BusinessDomain.Presupuesto.Sobrecostos.Sobrecosto sobrecosto in defaultIndirectos)
                hojaDePresupuesto.Sobrecostos.Add(sobrecosto);
        }

        /// <summary>
        /// Stores each embedded spreadsheet resource on the project as a Base64 string. Neither
        /// creation method calls this, so a caller that needs the templates must invoke it
        /// separately.
        /// </summary>
        public void CargarFormatosExcel(ProyectoPropuesta proyectoPropuesta)
        {
            proyectoPropuesta.DocFinanciamientoHorizontal = System.Convert.ToBase64String(Resources.SpreadSheetFinanciamiento);
            proyectoPropuesta.DocFinanciamientoVertical = System.Convert.ToBase64String(Resources.SpreadSheetFinanciamiento2);
            proyectoPropuesta.DocUtilidad = System.Convert.ToBase64String(Resources.SpreadSheetUtilidad);
            proyectoPropuesta.DocFSRIndirectos = System.Convert.ToBase64String(Resources.FSRIndirectos);
            proyectoPropuesta.DocCad = System.Convert.ToBase64String(Resources.TelrovikCad);
            proyectoPropuesta.DocCargosAdicionales = System.Convert.ToBase64String(Resources.SpreadSheetCargosAdicionales);
        }

        /// <summary>
        /// Fills the given calendar and returns that same instance. Both shifts are built on
        /// today's date: 9:00 to 14:00 and 15:00 to 18:00, so 5 + 3 = 8 hours, which matches the
        /// 8-hour HorasTrabajables set below.
        /// </summary>
        public Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.Calendario CrearCalendarioDefault(Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.Calendario calendario)
        {
            DateTime horaInicioMatutino = DateTime.Today.Date.AddHours(9);
            DateTime horaFinMatutino = DateTime.Today.Date.AddHours(14);
            DateTime horaInicioVespertino = DateTime.Today.Date.AddHours(15);
            DateTime horaFinVespertino = DateTime.Today.Date.AddHours(18);
            (DateTime, DateTime) horarioMatutino = (horaInicioMatutino, horaFinMatutino);
            (DateTime, DateTime) horarioVespertino = (horaInicioVespertino, horaFinVespertino);

            // Weekdays get both shifts; Saturday and Sunday are added with no hours.
            calendario = EstablecerHorariosDiaSemana(calendario, horarioMatutino, horarioVespertino);
            // The work start is set to 8:00 today.
            calendario.HoraInicioLabores = DateTime.Today.Date.AddHours(8);
            calendario.HorasTrabajables = new TimeSpan(8, 0, 0);

            return calendario;
        }

        /// <summary>
        /// Sets the tax name to IVA at 16% and fixes a numeric value for each quantity category. It
        /// also turns off CantidadesEnAgrupadores and RendimientosEnHP on the budget sheet.
        /// </summary>
        private void InicializaConfiguracionDeCalculos(ProyectoPropuesta proyectoPropuesta)
        {
            proyectoPropuesta.ConfiguracionDeCalculos.NombreImpuesto = "IVA";
            proyectoPropuesta.ConfiguracionDeCalculos.PorcentajeImpuesto = 16.0m;
            proyectoPropuesta.ConfiguracionDeCalculos.Costos = 2;
            proyectoPropuesta.ConfiguracionDeCalculos.FactoresCoeficientesEquipoCH = 6;
            proyectoPropuesta.ConfiguracionDeCalculos.CantidadesEnMatrices = 6;
            proyectoPropuesta.ConfiguracionDeCalculos.Porcentajes = 2;
            proyectoPropuesta.ConfiguracionDeCalculos.CantidadesEnPresupuesto = 2;
            proyectoPropuesta.ConfiguracionDeCalculos.CantidadesFASAR = 5;
            proyectoPropuesta.ConfiguracionDeCalculos.FactoresSobrecostos = 4;
            proyectoPropuesta.HojaDePresupuesto.CantidadesEnAgrupadores = false;
            proyectoPropuesta.HojaDePresupuesto.RendimientosEnHP = false;
        }


        /// <summary>
        /// Takes indirect percentages from the indirect-cost calculation and names the template
        /// files for each overhead sheet. Financing and material financing share the same file
        /// name.
        /// </summary>
        private void InicializaConfiguracionDeSobrecostos(ProyectoPropuesta proyectoPropuesta)
        {
            proyectoPropuesta.ConfiguracionDeSobrecostos.OrigenPorcentajesIndirectos = OrigenPorcentajesIndirectos.CalculoDeIndirectos;
            proyectoPropuesta.ConfiguracionDeSobrecostos.FormatoCA = "tmpCargosAdicionales.xls";
            proyectoPropuesta.ConfiguracionDeSobrecostos.FormatoFinancMat = "tmpFinanciamiento.xls";
            proyectoPropuesta.ConfiguracionDeSobrecostos.FormatoFinanciamiento = "tmpFinanciamiento.xls";
            proyectoPropuesta.ConfiguracionDeSobrecostos.FormatoUtilidad = "tmpUtilidad.xls";
            proyectoPropuesta.ConfiguracionDeSobrecostos.FormatoSobrecostos = "tmpSobrecostos.xls";
            proyectoPropuesta.ConfiguracionDeSobrecostos.FormatoSobrecostosMat = "tmpSobrecostosMat.xls";
            // Profit and material explosion start at zero, with materials not in use.
            proyectoPropuesta.ConfiguracionDeSobrecostos.UtilidadPropuesta = 0.00m;
            proyectoPropuesta.ConfiguracionDeSobrecostos.UtilizaMateriales = false;
            proyectoPropuesta.ConfiguracionDeSobrecostos.MaterialesExplosion = 0.00m;
            proyectoPropuesta.ConfiguracionDeSobrecostos.TipoCalculo = 1;
            // 4 - 1 is stored as 3.
            proyectoPropuesta.ConfiguracionDeSobrecostos.PeriodoPrimeraEstimacion = 4 - 1;
            // Both financing dates start as today, with date syncing turned on.
            proyectoPropuesta.ConfiguracionDeSobrecostos.FechaInicioFinanciamiento = System.DateTime.Today;
            proyectoPropuesta.ConfiguracionDeSobrecostos.FechaFinFinanciamiento = System.DateTime.Today;
            proyectoPropuesta.ConfiguracionDeSobrecostos.SincronizarFechasFinanciamiento = true;
            // ISR is set to 34 and PTU to 10. Advances are monthly, and the SFP percentage is 0.5.
            proyectoPropuesta.ConfiguracionDeSobrecostos.ISR = 34;
            proyectoPropuesta.ConfiguracionDeSobrecostos.PTU = 10;
            proyectoPropuesta.ConfiguracionDeSobrecostos.Anticipos = "Mensual";
            proyectoPropuesta.ConfiguracionDeSobrecostos.PorcentajeSFP = 0.5m;
        }

        /// <summary>
        /// CrearMoneda always sets an exchange rate of 1.00, so all three currencies start at 1.
        /// For example, ConvertToBase(100) on the USD currency returns 100 until its rate is
        /// changed.
        /// </summary>
        private void InicializaConfiguracionDeMoneda(ProyectoPropuesta proyectoPropuesta)
        {
            // MonedaBase and Moneda1 are two separate MXN instances, not one shared object, so
            // changing one does not change the other. Their ParentConfiguracion is not set here.
            proyectoPropuesta.ConfiguracionDeMoneda.MonedaBase = Moneda.CrearMonedaPredeterminada();
            proyectoPropuesta.ConfiguracionDeMoneda.Moneda1 = Moneda.CrearMonedaPredeterminada();
            proyectoPropuesta.ConfiguracionDeMoneda.Moneda2 = Moneda.CrearMoneda("USD");
        }

        private void InicializaConfiguracionDeEquipo(ProyectoPropuesta proyectoPropuesta)
        {
            // Only the factor values are used; the keys of the default factor map are ignored.
            foreach (KeyValuePair<BusinessDomain.Recursos.EquipoCostoHorario.TipoDeFactorEquipoCH, BusinessDomain.Recursos.EquipoCostoHorario.FactorEquipoCH> pair in
                 new BusinessDomain.Recursos.EquipoCostoHorario.FactoresDeCostoHorarioFactory().ObtenerFactoresPredeterminados())
            {
                // Each setting copies the factor's on-hold and idle percentages and links back to
                // the equipment configuration through ParentConfiguracion.
                var configFactor = new ConfiguracionFactorEquipoCH(pair.Value)
                {
                    PorcentajeEnEspera = pair.Value.PorcentajeEnEspera,
                    PorcentajeInactivo = pair.Value.PorcentajeInactivo,
                    ParentConfiguracion = proyectoPropuesta.ConfiguracionDeEquipo
                };

                proyectoPropuesta.ConfiguracionDeEquipo.PorcentajesEquipoCH.Add(configFactor);
            }

            proyectoPropuesta.ConfiguracionDeEquipo.TipoDeCalculoCargosFijos = BusinessDomain.Recursos.EquipoCostoHorario.TipoDeCalculoCargosFijos.Estandar;
            // Each Rango gives a lower and upper bound. For example, annual interest runs from 6
            // to 50 and hours worked per year from 800 to 2400.
            proyectoPropuesta.ConfiguracionDeEquipo.LimitesDeFactorDeMantenimiento = new Rango<decimal>(0.2m, 2.0m);
            proyectoPropuesta.ConfiguracionDeEquipo.LimitesDePorcentajesDeRescate = new Rango<decimal>(0.0m, 10m);
            proyectoPropuesta.ConfiguracionDeEquipo.LimitesDePrimaDeSegurosAnual = new Rango<decimal>(0.0m, 4m);
            proyectoPropuesta.ConfiguracionDeEquipo.LimitesDeTasaDeInteresAnual = new Rango<decimal>(6.0m, 50m);
            proyectoPropuesta.ConfiguracionDeEquipo.LimitesDeTiempoTrabajadoPorAnio = new Rango<decimal>(800m, 2400m);
            proyectoPropuesta.ConfiguracionDeEquipo.LimitesDeVidaEconomica = new Rango<decimal>(1600m, 33600m);
            // Financial information is turned on, while interest rate and insurance premium are
            // not applied to equipment.
            proyectoPropuesta.ConfiguracionDeEquipo.UsarInformacionFinanciera = true;
            proyectoPropuesta.ConfiguracionDeEquipo.UtilizarTasaDeInteresEnEquipos = false;
            proyectoPropuesta.ConfiguracionDeEquipo.UtilizarPrimaDeSeguroEnEquipos = false;
            
        }
        
        
        /// <summary>
        /// Labor defaults: the Predeterminado.xls FSR sheet, an 8-hour workday, a DF minimum wage
        /// of 70.10 and a 3% payroll percentage.
        /// </summary>
        private void InicializaConfiguracionDeManoDeObra(ProyectoPropuesta proyectoPropuesta)
        {
            proyectoPropuesta.ConfiguracionDeManoDeObra.HojaFsr = "Predeterminado.xls";
            proyectoPropuesta.ConfiguracionDeManoDeObra.JornadaDeTrabajo = 8;
            proyectoPropuesta.ConfiguracionDeManoDeObra.SalarioMinimoDF = 70.10m;
            // The year is taken from the clock when the project is created, so it changes with the
            // creation date.
            proyectoPropuesta.ConfiguracionDeManoDeObra.Anio = System.DateTime.Today.Year;
            proyectoPropuesta.ConfiguracionDeManoDeObra.PorcentajeSobreNomina = 3m;
        }

        /// <summary>
        /// Indirect costs use the same FSR sheet as labor, apply the labor settings, base staff
        /// amounts on base salary, compute the central office as a percentage over monthly periods,
        /// and include office staff.
        /// </summary>
        private void InicializaConfiguracionDeIndirectos(ProyectoPropuesta proyectoPropuesta)
        {
            proyectoPropuesta.ConfiguracionDeGastosIndirectos.HojaFsr = "Predeterminado.xls";
            proyectoPropuesta.ConfiguracionDeGastosIndirectos.AplicarConfiguracionManoObra = true;
            proyectoPropuesta.ConfiguracionDeGastosIndirectos.TipoDeAplicacionImportePersonal = TipoDeAplicacionImportePersonal.SalarioBase;
            proyectoPropuesta.ConfiguracionDeGastosIndirectos.TipoDeDeCalculoOficinaCentral = TipoDeCalculoOficinaCentral.Porcentaje;
            proyectoPropuesta.ConfiguracionDeGastosIndirectos.TipoDePeriodo = TipoDePeriodo.Mensual;
            proyectoPropuesta.ConfiguracionDeGastosIndirectos.IncluirPersonalOficina = true;
        }

        /// <summary>
        /// Adds eight resource natures, one for each resource type listed. Only TipoRecurso and
        /// Alias differ between them. Every nature gets the same formulas: the national-currency
        /// cost plus INDICE1 to INDICE3, and the foreign-currency cost plus INDICE4 to INDICE6.
        /// </summary>
        private void InicializaNaturalezas(ProyectoPropuesta proyectoPropuesta)
        {
            proyectoPropuesta.AgregaNaturalezaDeRecurso(new BusinessDomain.Recursos.NaturalezaDeRecurso
            {
                TipoRecurso = BusinessDomain.Recursos.TipoDeRecurso.Material,
                Alias = "Materiales",
                FormulaParaCostoUnitarioMn = "COSTOMONEDANACIONAL+INDICE1+INDICE2+INDICE3",
                FormulaParaCostoUnitarioMe = "COSTOMONEDAEXTRANJERA+INDICE4+INDICE5+INDICE6"
            });
            proyectoPropuesta.AgregaNaturalezaDeRecurso(new BusinessDomain.Recursos.NaturalezaDeRecurso
            {
                TipoRecurso = BusinessDomain.Recursos.TipoDeRecurso.ManoDeObra,
                Alias = "Mano de Obra",
                FormulaParaCostoUnitarioMn = "COSTOMONEDANACIONAL+INDICE1+INDICE2+INDICE3",
                FormulaParaCostoUnitarioMe = "COSTOMONEDAEXTRANJERA+INDICE4+INDICE5+INDICE6"
            });
            proyectoPropuesta.AgregaNaturalezaDeRecurso(new BusinessDomain.Recursos.NaturalezaDeRecurso
            {
                TipoRecurso = BusinessDomain.Recursos.TipoDeRecurso.Herramienta,
                Alias = "Herramienta",
                FormulaParaCostoUnitarioMn = "COSTOMONEDANACIONAL+INDICE1+INDICE2+INDICE3",
                FormulaParaCostoUnitarioMe = "COSTOMONEDAEXTRANJERA+INDICE4+INDICE5+INDICE6"
            });
            proyectoPropuesta.AgregaNaturalezaDeRecurso(new BusinessDomain.Recursos.NaturalezaDeRecurso
            {
                TipoRecurso = BusinessDomain.Recursos.TipoDeRecurso.Equipo,
                Alias = "Equipo",
                FormulaParaCostoUnitarioMn = "COSTOMONEDANACIONAL+INDICE1+INDICE2+INDICE3",
                FormulaParaCostoUnitarioMe = "COSTOMONEDAEXTRANJERA+INDICE4+INDICE5+INDICE6"
            });
            proyectoPropuesta.AgregaNaturalezaDeRecurso(new BusinessDomain.Recursos.NaturalezaDeRecurso
            {
                TipoRecurso = BusinessDomain.Recursos.TipoDeRecurso.Auxiliar,
                Alias = "Auxiliares",
                FormulaParaCostoUnitarioMn = "COSTOMONEDANACIONAL+INDICE1+INDICE2+INDICE3",
                FormulaParaCostoUnitarioMe = "COSTOMONEDAEXTRANJERA+INDICE4+INDICE5+INDICE6"
            });
            proyectoPropuesta.AgregaNaturalezaDeRecurso(new BusinessDomain.Recursos.NaturalezaDeRecurso
            {
                TipoRecurso = BusinessDomain.Recursos.TipoDeRecurso.Concepto,
                Alias = "Matrices",
                FormulaParaCostoUnitarioMn = "COSTOMONEDANACIONAL+INDICE1+INDICE2+INDICE3",
                FormulaParaCostoUnitarioMe = "COSTOMONEDAEXTRANJERA+INDICE4+INDICE5+INDICE6"
            });
            proyectoPropuesta.AgregaNaturalezaDeRecurso(new BusinessDomain.Recursos.NaturalezaDeRecurso
            {
                TipoRecurso = BusinessDomain.Recursos.TipoDeRecurso.Flete,
                Alias = "Fletes",
                FormulaParaCostoUnitarioMn = "COSTOMONEDANACIONAL+INDICE1+INDICE2+INDICE3",
                FormulaParaCostoUnitarioMe = "COSTOMONEDAEXTRANJERA+INDICE4+INDICE5+INDICE6"
            });
            proyectoPropuesta.AgregaNaturalezaDeRecurso(new BusinessDomain.Recursos.NaturalezaDeRecurso
            {
                TipoRecurso = BusinessDomain.Recursos.TipoDeRecurso.Contrato,
                Alias = "Trabajos",
                FormulaParaCostoUnitarioMn = "COSTOMONEDANACIONAL+INDICE1+INDICE2+INDICE3",
                FormulaParaCostoUnitarioMe = "COSTOMONEDAEXTRANJERA+INDICE4+INDICE5+INDICE6"
            });


        }

        /// <summary>
        /// Creates the root row of the concept table, keyed TOC and linked to the project's own
        /// TablaDeConceptos.
        /// </summary>
        private void InicializaTablaDeConceptos(ProyectoPropuesta proyectoPropuesta)
        {
            BusinessDomain.CatalogoUniversal.RenglonDeToc renglonToc = new BusinessDomain.CatalogoUniversal.RenglonDeToc
            {
                ClaveToc = "TOC",
                Clave = "Tabla de conceptos",
                TablaDeConceptos = proyectoPropuesta.TablaDeConceptos,
                TipoRenglon = BusinessDomain.CatalogoUniversal.TipoDeRenglonToc.Raiz
            };

            // The row is inserted through TablaDeConceptosInsertValidator rather than added
            // directly to the table.
            BusinessDomain.Services.TablaDeConceptosInsertValidator insertValidator
                = new BusinessDomain.Services.TablaDeConceptosInsertValidator(proyectoPropuesta.TablaDeConceptos);
            // The parent is null because this row is the root.
            insertValidator.InsertarRenglonToc(null, renglonToc, false);
        }

        /// <summary>
        /// Days are added in order from Monday to Sunday. They are appended to whatever
        /// HorariosDiaDeLaSemana already holds.
        /// </summary>
        private Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.Calendario EstablecerHorariosDiaSemana(Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.Calendario calendario, (DateTime, DateTime) horarioMatutino, (DateTime, DateTime) horarioVespertino)
        {
            var diaLunes = AgregarHorarios(calendario, DayOfWeek.Monday, horarioMatutino, horarioVespertino);
            var diaMartes = AgregarHorarios(calendario, DayOfWeek.Tuesday, horarioMatutino, horarioVespertino);
            var diaMiercoles = AgregarHorarios(calendario, DayOfWeek.Wednesday, horarioMatutino, horarioVespertino);
            var diaJueves = AgregarHorarios(calendario, DayOfWeek.Thursday, horarioMatutino, horarioVespertino);
            var diaViernes = AgregarHorarios(calendario, DayOfWeek.Friday, horarioMatutino, horarioVespertino);
            // Weekend days are created without calling AgregarHorarioDeTrabajo, so they have no
            // work hours.
            var diaSabado = new DiaDeTrabajo(calendario, DayOfWeek.Saturday);
            var diaDomingo = new DiaDeTrabajo(calendario, DayOfWeek.Sunday);

            calendario.HorariosDiaDeLaSemana.Add(diaLunes);
            calendario.HorariosDiaDeLaSemana.Add(diaMartes);
            calendario.HorariosDiaDeLaSemana.Add(diaMiercoles);
            calendario.HorariosDiaDeLaSemana.Add(diaJueves);
            calendario.HorariosDiaDeLaSemana.Add(diaViernes);
            calendario.HorariosDiaDeLaSemana.Add(diaSabado);
            calendario.HorariosDiaDeLaSemana.Add(diaDomingo);

            return calendario;
        }
        /// <summary>
        /// Builds a workday for diaSemana with the morning shift first and the afternoon shift
        /// second. The day is returned without being added to the calendar;
        /// EstablecerHorariosDiaSemana adds it.
        /// </summary>
        private DiaDeTrabajo AgregarHorarios(Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.Calendario calendario, DayOfWeek diaSemana, (DateTime, DateTime) horarioMatutino, (DateTime, DateTime) horarioVespertino)
        {
            DiaDeTrabajo diaLunes = new DiaDeTrabajo(calendario, diaSemana);
            diaLunes.AgregarHorarioDeTrabajo(horarioMatutino);
            diaLunes.AgregarHorarioDeTrabajo(horarioVespertino);
            return diaLunes;
        }

        /// <summary>
        /// Returns a new default FASAR category for an 8-hour day on each call, with its workbook
        /// bytes taken from the FSRExcel resource.
        /// </summary>
        public BusinessDomain.Recursos.FSR.CategoriaFasar ObtenerCategoriaFasarPredeterminada()
        {
            return new BusinessDomain.Recursos.FSR.CategoriaFasar
            {
                Nombre = "JOR8HR",
                Descripcion = "Jornada de 8 horas",
                LibroFasar = Resources.FSRExcel,
                Predeterminado = true
            };
        }

    }
}
