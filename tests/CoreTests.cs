/*
 * Checks core business objects and services in isolation: estimate totals and tax, a catalogue
 * contact's name, custom properties read through the type descriptor, working days of a calendar,
 * and the security classes. Estimate tests first install a Windsor container holding an
 * ICultureFormat with two currency decimals as the global IocContainer. Tests on contracts or
 * contacts load EncryptionService.Key and IV from the application settings first. Each test sets
 * up this shared static state itself. The non-public security types are reached by reflection over
 * the assembly of M1SecurityHelper.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using Castle.Windsor;
using CatalogoGeneral.Utils;
using JalreRex.Commons.Data;
using JalreRex.Commons.Localization;
using JalreRex.Commons.Services.Security;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services;
using Jalrerex.Container;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Xunit;

namespace Tests
{
    public class CoreTests
    {
        [Fact]
        public void EstimateTotalSubtractsDeductionsAndPendingSubtractsWhatWasPaid()
        {
            var container = new WindsorContainer();
            // Two currency digits: 1000.004 - 100.001 - 50 = 850.003, and the assertion expects
            // 850.00, in line with rounding to the digits registered here.
            container.Register(Castle.MicroKernel.Registration.Component.For<ICultureFormat>().Instance(new JalreRex.Gui.ConfiguracionIdioma.CultureFormat { CurrencyDecimalDigits = 2 }));
            IocContainer.Instance.SetContainer(container);

            var estimacion = new EstimacionPorPagar { Monto = 1000.004m, DescuentoMonto = 100.001m, MontoFondoGarantia = 50m };

            Assert.Equal(850.00m, estimacion.TotalAPagar);
            // Nothing has been paid yet, so the pending amount equals the total to pay.
            Assert.Equal(850.00m, estimacion.MontoPendiente);
        }

        /// <summary>
        /// Tax line by line (the default) on an estimate of 1,000.00 less a discount of 100.00, at the contract's 16%:
        /// the 160.00 on the estimate less the 16.00 on the discount, as 16% of the 900.00 to pay.
        /// </summary>
        [Fact]
        public void EstimateTaxLineByLineTakesOffTheDiscountsTax()
        {
            var container = new WindsorContainer();
            container.Register(Castle.MicroKernel.Registration.Component.For<ICultureFormat>().Instance(new JalreRex.Gui.ConfiguracionIdioma.CultureFormat { CurrencyDecimalDigits = 2 }));
            IocContainer.Instance.SetContainer(container);

            // The keys are loaded from configuration before the contract and its project are
            // built.
            EncryptionService.Key = ConfigurationManager.AppSettings["EncryptionServiceKey"];
            EncryptionService.IV = ConfigurationManager.AppSettings["EncryptionServiceIV"];
            // The 16% rate comes from the contract, which the estimate reads through its Contrato
            // property.
            var contrato = new Contrato { Proyecto = new CProyecto(), ImpuestoPorcentaje = 16m };
            var estimacion = new EstimacionPorPagar { Contrato = contrato, Monto = 1000m, DescuentoMonto = 100m };

            Assert.Equal(144.00m, estimacion.ImpuestoMonto);
            // 1044.00 is the 900.00 to pay plus the 144.00 tax.
            Assert.Equal(1044.00m, estimacion.TotalAPagarConImpuesto);
        }

        [Fact]
        public void ACatalogueContactsNameReadsBackAsItWasSet()
        {
            // The encryption key and IV come from configuration before the contact is created and
            // its name set.
            EncryptionService.Key = ConfigurationManager.AppSettings["EncryptionServiceKey"];
            EncryptionService.IV = ConfigurationManager.AppSettings["EncryptionServiceIV"];
            var contacto = new Opus.Control.CatalogoGeneral.Domain.ContactoCatalogo { Nombre = "Juan Pérez" };

            Assert.Equal("Juan Pérez", contacto.Nombre);
        }

        [Fact]
        public void CustomPropertyIsReadAndWrittenThroughTheTypeDescriptor()
        {
            var tipo = new CustomTypeInfo();
            tipo.CreateCustomProperty("Avance", typeof(decimal), "Tarea", "Avance", null, true, null);
            var obra = new Obra(tipo);

            // TypeDescriptor finds Avance because Obra is a BaseBusinessObject built over the
            // custom type info. A value written through the descriptor lands in the object's
            // custom property store, which the third assertion reads.
            PropertyDescriptor avance = TypeDescriptor.GetProperties(obra)["Avance"];
            avance.SetValue(obra, 12.5m);

            Assert.Equal(typeof(decimal), avance.PropertyType);
            Assert.Equal(12.5m, avance.GetValue(obra));
            Assert.Equal(12.5m, ((ICustomPropertyStore)obra).GetCustomPropertiesValues()["Avance"]);
        }

        [Fact]
        public void WorkingDaysBetweenTwoDatesLeaveOutTheCalendarsRestDay()
        {
            var calendario = new Calendario { HorasTrabajables = TimeSpan.FromHours(8), HoraInicioLabores = new DateTime(2024, 1, 1, 8, 0, 0) };
            // The calendar lists Sunday among its weekday schedules, and the count below leaves
            // Sunday out as the rest day.
            calendario.HorariosDiaDeLaSemana.Add(new DiaDeTrabajo { DiaDeSemana = DayOfWeek.Sunday });
            var fechas = new FechasProgramaService(8, ScheduleService.CreateScheduleWithCalendar(calendario));

            // Monday 1 January 2024 08:00 to Monday 8 January 08:00: six working days, Sunday off.
            Assert.Equal(6m, fechas.ObtieneDiasTrabajables(new DateTime(2024, 1, 1, 8, 0, 0), new DateTime(2024, 1, 8, 8, 0, 0)));
        }

        [Fact]
        public void AnAccountIsNoAdministratorWhenThePoliciesDoNotHoldIt()
        {
            // An empty policy byte array holds no account, so the name is not an administrator.
            Assert.False(new M1SecurityHelper().IsM1Administrator("Administrador", "otra", new byte[0]));
        }

        [Fact]
        public void SecurityRefusesAnAccountWhileNoPoliciesHoldIt()
        {
            // SecurityFactory is non-public, so it is looked up by name and created with nonPublic
            // set to true.
            Type tipo = typeof(M1SecurityHelper).Assembly.GetType("JalreRex.Commons.Services.Security.Schema.SecurityFactory");
            object seguridad = Activator.CreateInstance(tipo, true);

            Assert.False((bool)tipo.GetMethod("AuthenticateUser", new[] { typeof(string), typeof(string) }).Invoke(seguridad, new object[] { "Administrador", "otra" }));
            // Both overloads, with and without the extra flag, refuse the account.
            Assert.False((bool)tipo.GetMethod("AuthenticateUser", new[] { typeof(string), typeof(string), typeof(bool) }).Invoke(seguridad, new object[] { "Administrador", "otra", true }));
        }

        [Fact]
        public void SecurityFindsTheRelationOfTheGivenDocumentType()
        {
            var ensamblado = typeof(M1SecurityHelper).Assembly;
            Type ayudante = ensamblado.GetType("JalreRex.Commons.Services.Security.Schema.SecurityMaintenanceHelper");
            Type relacion = ensamblado.GetType("JalreRex.Commons.Services.Security.Schema.SecurityRelation");
            Type tipoDocumento = ensamblado.GetType("JalreRex.Commons.Services.Security.Configuration.DocumentType");
            object helper = Activator.CreateInstance(ayudante, true);
            // The helper's relation list is filled with Obra and then Plantilla, so index 1 is the
            // Plantilla relation, which the search must return as the same object.
            var relaciones = (System.Collections.IList)ayudante.GetProperty("SecurityRelations").GetValue(helper);
            foreach (string nombre in new[] { "Obra", "Plantilla" })
            {
                object r = Activator.CreateInstance(relacion, true);
                relacion.GetProperty("DocumentType").SetValue(r, Activator.CreateInstance(tipoDocumento, nombre));
                relaciones.Add(r);
            }

            Assert.Same(relaciones[1], ayudante.GetMethod("SearchByDocumentType").Invoke(helper, new object[] { "Plantilla" }));
        }

        /// <summary>
        /// Gives BaseBusinessObject a constructible subclass over a CustomTypeInfo for the
        /// descriptor test.
        /// </summary>
        private class Obra : BaseBusinessObject
        {
            public Obra(CustomTypeInfo customTypeInfo) : base(customTypeInfo)
            {
            }
        }
    }
}
