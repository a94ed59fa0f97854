/*
 * Mediator holding a list of INotifiableController instances, with methods to subscribe a
 * controller, remove it and send to one.
 */
using System.Collections.Generic;

namespace JalreRex.Gui {
    public class UpdateViewsMediator {

        private List<INotifiableController> notifiableControllers;

        public void Send(INotifiableController controller) {
        }

        public void SuscribeNotifier(INotifiableController controller) {
        }

        public void RemoveNotifier(INotifiableController controller) {

        }


    }
}
