/*
 * Holds controllers in the inherited dependecies dictionary, keyed by string. CreateController
 * resolves a controller through GetDependecy, hooks its Disposing event, and initializes it with a
 * level and project context before handing it out. The lookup methods all read that same
 * dictionary, so what they return depends on what the container has registered at the time of the
 * call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Jalrerex.Container;
using JalreRex.Gui.ViewPresentation;

namespace JalreRex.Gui
{
    public class ControllerContainer : Container<IController>
    {
        public IController CreateController(string key, int level, ProjectContext projectContext)
        {
            // Both checks run only in Debug builds; in a release build a null or empty key goes
            // straight to GetDependecy.
            Debug.Assert(key != null, "key != null");
            Debug.Assert(key != String.Empty, "key != String.Empty");
            var controller = this.GetDependecy<IController>(key);
            // Hooked before Initialize, so a Disposing raised during initialization already
            // reaches ControllerDisposing.
            controller.Disposing += this.ControllerDisposing;
            controller.Initialize(level, projectContext);
            return controller;
        }

        public Dictionary<String, IController> GetItems()
        {
            // Returns the live dictionary, not a copy, so changes a caller makes alter the
            // container itself.
            return this.dependecies;
        }

        public IEnumerable<IController> GetItems(Func<ViewDescriptorInfoStruct, bool> func)
        {
            // Deferred: func runs on each controller's ViewDescriptor only when the result is
            // enumerated, against the dictionary as it is at that moment.
            var controllers = this.dependecies.Where(k => func(k.Value.ViewDescriptor));
            return controllers.Select(k => k.Value);
        }

        public void Clear()
        {
            this.dependecies.Clear();
        }

        public override IController GetItem(String id)
        {
            // Exact, case-sensitive key match; gives null instead of throwing when no key matches.
            return this.dependecies.Where(k => k.Key == id).Select(k => k.Value).FirstOrDefault();
        }

        public void SetSelectedController(String key)
        {
            var result = this.dependecies.Where(k => true).Where(i => true).Select(k => k.Value);
            this.SetSelectedController(result.FirstOrDefault());
        }

        public void SetSelectedController(IController selectedController)
        {
        }

        public IController GetSelectedController()
        {
            return this.dependecies.Where(k => true).Select(v => v.Value).FirstOrDefault();
        }

        private void ControllerDisposing(object sender, DisposingControllerEventsArg e)
        {
            if (e.Controller == this.GetSelectedController())
            {
            }
        }

        private static void DisableCommands(IEnumerable<KeyValuePair<String, IController>> controllers)
        {
            foreach (var controller in controllers)
            {
                controller.Value.ControllerCommands.ExecuteCommands(false);
            }
        }

        private static void EnableCommands(IController selected)
        {
            selected.ControllerCommands.ExecuteCommands(true);
        }
    }
}
