namespace JalreRex.Windows.Application
{
    using System;
    using JalreRex.Windows.Actions;

    /// <summary>
    /// Avisa a toda la aplicación de los eventos de los elementos de la interfaz: el nombre del evento,
    /// el elemento que lo origina, el elemento afectado y, si la hay, la acción.
    /// </summary>
    public static class ApplicationEventsManager
    {
        public static event Action<string, object, object, IAction> EventNotification;

        public static void FireEventNotification(string eventName, object source, object target)
        {
            FireEventNotification(eventName, source, target, null);
        }

        public static void FireEventNotification(string eventName, object source, object target, IAction action)
        {
            if (EventNotification != null) { EventNotification(eventName, source, target, action); }
        }
    }
}
