/*
 * Holds one dependency link of a Gantt task: the index of the task it depends on, the dependency
 * type, a lag and the Pen used to draw it. Each setter raises PropertyChanged with the property's
 * name, which lets a BindingList holding the link report an ItemChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Opus.Gantt
{
    public class Predecessor : INotifyPropertyChanged
    {
        /// <summary>
        /// Internal, so code outside this assembly creates links through PredecessorCollection.Add.
        /// </summary>
        internal Predecessor(int index, DependencyType dependencyType, double lag, Pen pen)
        {
            this.index = index;
            this.dependencyType = dependencyType;
            this.lag = lag;
            this.pen = pen;
        }

        public virtual int Index
        {
            get { return this.index; }
            // These setters call OnPropertyChanged, so bound views are told of edits
            // made through them.
            set { this.index = value; this.OnPropertyChanged("Index"); }
        }

        public virtual DependencyType DependencyType
        {
            get { return this.dependencyType; }
            // The event fires even when the new value equals the old one.
            set { this.dependencyType = value; this.OnPropertyChanged("DependencyType"); }
        }

        public virtual double Lag
        {
            get { return this.lag; }
            set { this.lag = value; this.OnPropertyChanged("Lag"); }
        }

        public virtual Pen Pen
        {
            get { return this.pen; }
            set { this.pen = value; this.OnPropertyChanged("Pen"); }
        }

        int index;
        DependencyType dependencyType;
        double lag;
        Pen pen;

        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying to a local means a subscriber that leaves between the null check and the
            // call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
