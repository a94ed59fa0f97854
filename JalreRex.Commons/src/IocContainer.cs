/*
 * Holds one process-wide Castle Windsor container behind a singleton that the static constructor
 * creates. GetContainer builds the container lazily from XML configuration through XmlInterpreter,
 * unless SetContainer has already supplied one.
 */
using Castle.Windsor;
using Castle.Windsor.Configuration.Interpreters;

namespace JalreRex.Commons
{
    public sealed class IocContainer
    {
        private IWindsorContainer container;
        private static readonly IocContainer instance;

        /// <summary>
        /// Private constructor, so Instance is the only object of this class.
        /// </summary>
        IocContainer()
        {
        }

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
            get { return instance; }
        }

        public IWindsorContainer GetContainer()
        {
            return Container;
        }

        /// <summary>
        /// Passing null makes the next GetContainer build a new XML-configured container.
        /// </summary>
        public void SetContainer(IWindsorContainer container)
        {
            this.container = container;
        }

        static IocContainer()
        {
            instance=new IocContainer();
        }
    }
}
