/*
 * Holds one process-wide Castle Windsor container behind the Instance singleton. The first call to
 * GetContainer builds it from XML configuration through XmlInterpreter, unless SetContainer has
 * supplied one before that.
 */
using Castle.Windsor.Configuration.Interpreters;
using Castle.Windsor;

namespace Jalrerex.Container
{
    public sealed class IocContainer
    {
        private IWindsorContainer container;
        private static readonly IocContainer instance = new IocContainer();

        private IocContainer() { }

        private IWindsorContainer Container
        {
            get
            {
                if (container == null)
                {
                    container = new WindsorContainer(new XmlInterpreter());
                }
                return container;
            }
        }

        public static IocContainer Instance
        {
            get
            {
                return instance;
            }
        }

        public IWindsorContainer GetContainer()
        {
            return Container;
        }

        /// <summary>
        /// Replaces the held container, and passing null makes the next GetContainer call build a
        /// fresh one from XML.
        /// </summary>
        public void SetContainer(IWindsorContainer container)
        {
            this.container = container;
        }
    }
}
