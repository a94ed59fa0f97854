/*
 * Event data that carries the Id of a disposing controller, which the container uses to remove it.
 */
using System;

namespace JalreRex.Gui
{
    public class DisposingControllerEventsArg : EventArgs
    {
        public string ControllerId { get; set; }
        public DisposingControllerEventsArg(string id)
        {
            ControllerId = id;
        }
    }
}
