/*
 * Registers in a Castle Windsor container the data-access services the task pane needs once it has
 * project parameters: a sessions container, an NHibernate data session provider, a culture format
 * and a user-defined fields repository. The pane installs it into a fresh container before
 * NHibernateConfigInstaller, then resolves the sessions container to add the project's session
 * provider under its project id.
 */
using Castle.MicroKernel.Registration;

namespace AddinReporteadorControl2022
{
    public class CommonServicesInstaller : IWindsorInstaller
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Install(
                    Castle.Windsor.IWindsorContainer container,
                    Castle.MicroKernel.SubSystems.Configuration.IConfigurationStore store)
        {
            // No lifestyle is given, so Windsor's default singleton applies, and every resolve
            // returns the same instance that holds the added session provider.
            container.Register(
                        Component
                            .For<JalreRex.Dao.ISessionsContainer>()
                            .ImplementedBy<JalreRex.Dao.SessionsContainer>()
                            .Named("sessionContainer"));
            // Transient: each resolve builds a new provider.
            container.Register(
                        Component
                            .For<JalreRex.Dao.IDataSessionProvider>()
                            .ImplementedBy<JalreRex.Dao.NHibernateDataSessionProvider>()
                            .Named("dataSessionProvider")
                            .LifeStyle.Transient
                            );
            container.Register(
                        Component
                            .For<JalreRex.Commons.Localization.ICultureFormat>()
                            .ImplementedBy<JalreRex.Gui.ConfiguracionIdioma.CultureFormat>()
                            .Named("CultureFormat"));
            // Transient, like the session provider.
            container.Register(
                        Component
                            .For<JalreRex.Data.Services.UserDefinedFields.IUserDefinedFieldsRepository>()
                            .ImplementedBy<Opus.Control.Domain.Implementation.UserDefinedFieldsRepository>()
                            .Named("userDefinedFieldsRepository")
                            .LifeStyle.Transient
                            );            
        }
    }
}
