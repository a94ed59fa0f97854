/*
 * Contract for containers of nested views, where each container links to a parent and a child and
 * one container can be marked active. The self-referencing constraint forces parent, child and
 * found containers to be the same concrete type, and that type must be disposable and have a
 * parameterless constructor. Other members find the root, the active container or a container by
 * name, count the containers, and adjust their layout.
 */
namespace JalreRex.Windows.Views
{
    using System;

    /// <summary>
    /// Define el contrato de los contenedores de vistas anidadas.
    /// </summary>
    /// <typeparam name="TViewContainer">Tipo del contenedor.</typeparam>
    public interface INestedViewContainer<TViewContainer> where TViewContainer : INestedViewContainer<TViewContainer>, IDisposable, new()
    {
        TViewContainer ParentContainer
        {
            get;
            set;
        }

        TViewContainer ChildContainer
        {
            get;
            set;
        }

        bool IsActiveContainer
        {
            get;
            set;
        }

        void AddChild(TViewContainer container, TViewContainer childContainer);

        void CloseChild();

        void CloseContainer();

        bool IsRootContainer();

        TViewContainer GetRootContainer();

        TViewContainer SetActiveContainer();

        int ContainerCount();

        TViewContainer FindContainer(string name);

        void AdjustAllContainers(TViewContainer container);

        void AdjustContainer();
    }
}
