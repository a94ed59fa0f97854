/*
 * Keeps the live controllers in the base container's Items dictionary, keyed by controller Id, and
 * decides which of them has its commands enabled. CreateController resolves a controller through
 * ServiceLocator, gives it the project context, initialises it, subscribes to its Disposing event
 * and then disables commands on every stored controller, the new one included.
 * SetSelectedController later enables commands on one controller and disables them on all the
 * others. A disposing controller is removed through the event handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Commons;
using JalreRex.Gui.ViewPresentation;
using Jalrerex.Container;
using ContainerException = Jalrerex.Container.ContainerException;

namespace JalreRex.Gui
{
    public class ControllerContainer : Jalrerex.Container.Container<IController>
    {
        #region IController

        public IController CreateController(string key, int level, ProjectContext projectContext)
        {
            var controller = ServiceLocator.GetService<IController>(key);

            controller.ProjectContext = projectContext;
            controller.InitComponents(level);

            controller.Disposing += ControllerDisposing;

            // Dictionary.Add throws if a controller with the same Id is already stored.
            GetItems().Add(controller.Id, controller);

            // This runs after the Add, so the new controller is disabled too; commands stay off
            // until a controller is selected.
            DisableCommands(GetItems());
            return controller;
        }

        public Dictionary<string, IController> GetItems()
        {
            return Items;
        }
        private void ControllerDisposing(object sender, DisposingControllerEventsArg e)
        {
            GetItems().Remove(e.ControllerId);
            // Removes the entry first, then enables commands on the controller that raised the
            // event.
            EnableCommands((IController)sender);
        }

        #endregion

        public IEnumerable<IController> GetItems(Func<ViewDescriptorInfoStruct, bool> func)
        {
            // A null filter returns every controller.
            return GetItems().Where(k => func == null || func(k.Value.ViewDescriptor)).Select(k => k.Value);
        }

        public void Clear()
        {
            // The keys are copied with ToList because removing entries while enumerating the live
            // Keys collection would throw.
            foreach (var key in GetItems().Keys.ToList())
            {
                GetItems()[key].Dispose();
                GetItems().Remove(key);
            }
        }

        #region Sobreescribe metodos de la clase base (container)
        public override IController GetItem(string id)
        {
            try
            {
                // A ContainerException from the base lookup is turned into a null result.
                return base.GetItem(id);
            }
            catch (ContainerException ex)
            {
                return null;
            }
        }
        #endregion

        #region Controllers enable/disable commands

        public void SetSelectedController(string key)
        {
            // Single throws if no controller has this key.
            var selectedController = GetItems().Where(c => c.Key == key).Select(k => k.Value).Single();
            SetSelectedController(selectedController);
        }

        public void SetSelectedController(IController selectedController)
        {
            // This query is lazy and is only evaluated inside DisableCommands, after the selected
            // controller's commands have been enabled.
            var nonSelected = GetItems().Where(c => c.Key != selectedController.Id);

            EnableCommands(selectedController);
            DisableCommands(nonSelected);
        }

        public IController GetSelectedController()
        {
            // First throws when no controller has an active view; if several are active, the first
            // one in dictionary enumeration order is returned.
            return GetItems().Where(c => c.Value.ViewDescriptor.ActiveState).Select(k => k.Value).ToList().First();
        }

        private static void DisableCommands(IEnumerable<KeyValuePair<string, IController>> controllers)
        {
            foreach (var controller in controllers)
            {
                controller.Value.DisableCommands();
            }
        }
        private static void EnableCommands(IController selected)
        {
            // A null controller is ignored.
            selected?.EnableCommands();
        }
        #endregion
    }
}
