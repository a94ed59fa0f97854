using Castle.Windsor;
using Castle.Core;
using Castle.MicroKernel.Registration;

namespace Opus.Control.Config.Installers
{
    /// <summary>
    /// Installed by the task pane right after CommonServicesInstaller, into the same newly created
    /// container, and before the workspace session builder is created.
    /// </summary>
    public class NHibernateConfigInstaller : IWindsorInstaller
    {
        /// <summary>
        /// Mapping file names handed to NHibernateConfigInfo as MappingFiles, paired with the
        /// MappingFilesAssembly value "App", the assembly that holds the Control domain and its
        /// mappings: those it holds (004's Mappings), the user-defined fields' table first, which the
        /// pane reads. The same array instance is given to every NHibernateConfigInfo this container
        /// resolves.
        /// </summary>
        private readonly string[] mappings =
                new[] {          
                "Mappings.UserDefinedField.hbm.xml",
                "Mappings.Proyecto.hbm.xml",
                "Mappings.EntidadPagable.hbm.xml",
                "Mappings.Contratista.hbm.xml",
                "Mappings.Avance.hbm.xml",
                "Mappings.Pago.hbm.xml",
                "Mappings.OrdenDeCambio.hbm.xml",
                "Mappings.ComponenteOrdenDeCambio.hbm.xml",
                "Mappings.CuentaEDO.hbm.xml",
                "Mappings.CuentaEDC.hbm.xml",
                "Mappings.VistaTotalesCuentaEdc.hbm.xml",
                "Mappings.ComponenteRecurso.hbm.xml",
                "Mappings.VistaComponenteRecurso.hbm.xml",
                "Mappings.EntidadDesglosable.hbm.xml",
                "Mappings.Familia.hbm.xml",
                "Mappings.Calendario.hbm.xml",
                "Mappings.EquipoEnObra.hbm.xml",
                "Mappings.EstadoDeBodega.hbm.xml",
                "Mappings.DocumentoDeBodega.hbm.xml",
                "Mappings.MovimientoDeBodega.hbm.xml",
                "Mappings.OrdenDeTrabajo.hbm.xml",
                "Mappings.ComponenteTareaOrdenDeTrabajo.hbm.xml",
                "Mappings.Requisicion.hbm.xml",
                "Mappings.ComponenteRequisicion.hbm.xml",
                "Mappings.Consumo.hbm.xml",
                "Mappings.CantidadesDeConsumo.hbm.xml",                
                "Mappings.ComponenteTarea.hbm.xml",
                        };

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Install(
                    IWindsorContainer container,
                    Castle.MicroKernel.SubSystems.Configuration.IConfigurationStore store)
        {
            // Windsor matches these keys by name to NHibernateConfigInfo's constructor parameters
            // or settable properties, so renaming a member there means renaming its key here.
            // Entities and mapping files are both named from the same assembly. Transient: each
            // resolve builds a new NHibernateConfigInfo from these values. The configuration file
            // is named as in App.config; WorkSpaceDataSessionBuilder reads it.
            container.Register(
                        Component
                            .For<JalreRex.Windows.Core.Configuration.NHibernateConfigInfo>()
                            .DependsOn(Property.ForKey("NHibernateConfigPath").Eq("hibernate.cfg.xml"),
                                       Property.ForKey("EntitiesAssemblyName").Eq("App"),
                                       Property.ForKey("MappingFilesAssembly").Eq("App"),
                                       Property.ForKey("MappingFiles").Eq(this.mappings)
                                       )
                            .Named("nHibernateConfigInfo")
                            .LifeStyle.Transient);


        }
    }
}
