namespace JalreRex.Domain
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Clase con notificación de los cambios de una entidad.
    /// </summary>
    public class NotifyEntity : Entity, INotifyPropertyChanged
    {
        /// <summary>
        /// Evento para notificar cambios en la entidad.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedEvent;

        /// <summary>
        /// Evento para notificar cambios en la entidad.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Delegate.Combine returns the current list unchanged when value is null, so
                // adding a null handler has no effect. Handlers run in the order they were added.
                this.propertyChangedEvent = (PropertyChangedEventHandler)Delegate.Combine(this.propertyChangedEvent, value);
            }

            remove
            {
                // Removing a handler that was never added leaves the list as it was. When the last
                // handler is removed the field goes back to null.
                this.propertyChangedEvent = (PropertyChangedEventHandler)Delegate.Remove(this.propertyChangedEvent, value);
            }
        }

        /// <summary>
        /// Método que lanza el evento para notificar cambios en la entidad.
        /// </summary>
        /// <param name="eventArgs"> <see cref="PropertyChangedEventArgs"/> con el nombre de la propiedad.</param>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The field is null while nobody is subscribed, so it is checked before the call.
            // Handlers run synchronously on the caller's thread. An exception in one handler stops
            // the ones after it.
            if (this.propertyChangedEvent != null)
            {
                this.propertyChangedEvent(this, eventArgs);
            }
        }

        /// <summary>
        /// Método que lanza el evento para notificar el cambio de la propiedad indicada.
        /// </summary>
        /// <param name="propertyName">Nombre de la propiedad que cambió.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
    }
}
