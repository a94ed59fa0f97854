/*
 * Supporting types for a Gantt chart control: event-argument carriers, scale title and time-scale
 * descriptors, three observable collections with lookup caches, scroll bar and panel subclasses
 * linked to a GanttChartView, and a hit-test result. Each collection derives from BindingList and
 * drops its cached projection on every ListChanged, so the next ToList or ToDictionary call
 * rebuilds it from the current items. Items raise PropertyChanged from their setters, which
 * BindingList turns into ItemChanged notifications, so editing an item also clears its
 * collection's cache. The scroll bars and panel hold a GanttChartView reference that assembly code
 * sets through InternalGanttChartView and outside code can only read.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Timers;

namespace Opus.Gantt
{
    #region PosicionGanttEventArgs

    /// <summary>
    /// Carries an activity name, a date and a text; every value stays settable after construction,
    /// so handlers may read or overwrite them.
    /// </summary>
    public class PosicionGanttEventArgs : EventArgs
    {
        private String actividad;
        private DateTime fecha;
        private String texto;

        public PosicionGanttEventArgs()
        {

        }
        /// <summary>
        /// Stores the three values as given with no validation, so null strings reach Actividad and
        /// Texto unchanged.
        /// </summary>
        public PosicionGanttEventArgs(String actividad, DateTime fecha, String texto)
        {
            this.actividad = actividad;
            this.fecha = fecha;
            this.texto = texto;
        }

        public String Actividad { get { return actividad; } set { actividad = value; } }
        public DateTime Fecha { get { return fecha; } set { fecha = value; } }
        public String Texto { get { return texto; } set { texto = value; } }
    }

    #endregion
    #region CambioCantidadEventArgs

    public class CambioCantidadEventArgs : EventArgs
    {
        private String actividad;
        private DateTime fecha;
        private String texto;

        public CambioCantidadEventArgs()
        {

        }
        public CambioCantidadEventArgs(DateTime startDrawedDate, DateTime endDrawedDate)
        {
            
        }
        public String Actividad { get { return actividad; } set { actividad = value; } }
        public DateTime Fecha { get { return fecha; } set { fecha = value; } }
        public String Texto { get { return texto; } set { texto = value; } }

      
    }

    #endregion
    #region TituloEscalaGantt

    /// <summary>
    /// Serializable marks all three fields for serialization, including tipo and index.
    /// </summary>
    [Serializable()]
    public class TituloEscalaGantt
    {
        private string texto;
        private TipoDeEscalaTiempoGantt tipo;
        private Int32 index;

        public String Texto { get { return texto; } set { texto = value; } }

        public TipoDeEscalaTiempoGantt Tipo { get { return tipo; } set { tipo = value; } }

        public override string ToString()
        {
            return texto;
        }

        public Int32 Index { get { return index; } set { index = value; } }

        /// <summary>
        /// Two titles are equal when tipo matches under object.Equals, index is identical and texto
        /// matches by ordinal String.Equals, which also treats two null texts as equal; a null or
        /// differently typed argument yields false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            TituloEscalaGantt other = obj as TituloEscalaGantt;
            if (other == null)
                return false;
            return Equals(this.tipo, other.tipo) && this.index == other.index && String.Equals(this.texto, other.texto);
        }

        /// <summary>
        /// A constant hash keeps equal titles hashing alike, as Equals requires, and puts every
        /// instance in the same bucket of a hashed collection.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return 0;
        }
    }

    /// <summary>
    /// Being a struct, its default value has Color.Empty and a null Fuente until both are assigned.
    /// </summary>
    public struct EstiloTituloEscalaGantt
    {
        private Color color;
        private FontFamily fuente;

        public Color Color { get { return color; } set { color = value; } }
        public FontFamily Fuente { get { return fuente; } set { fuente = value; } }
    }

    #endregion
    #region EscalaTiempoGantt

    public class EscalaTiempoGantt
    {
        private string texto;
        private PeriodoDeEscalaTiempoGantt periodoMayor;
        private PeriodoDeEscalaTiempoGantt periodoMenor;
        private Int32 index;

        public String Texto { get { return texto; } set { texto = value; } }

        public PeriodoDeEscalaTiempoGantt PeriodoMayor { get { return periodoMayor; } set { periodoMayor = value; } }

        public PeriodoDeEscalaTiempoGantt PeriodoMenor { get { return periodoMenor; } set { periodoMenor = value; } }

        public Int32 Index { get { return index; } set { index = value; } }

        /// <summary>
        /// Reports the runtime type name and index rather than texto; for example, Index 2 on this
        /// class gives "EscalaTiempoGantt (Index=2)".
        /// </summary>
        public override string ToString()
        {
            const string formatActivityData = "{0} (Index={1})";
            return string.Format(formatActivityData, this.GetType().Name, index);
        }
    }

    #endregion
    #region ResourceCollection
    public class ResourceCollection : BindingList<Resource>
    {
        /// <summary>
        /// Resource names in list order, built lazily by ToList; null means it must be rebuilt on
        /// the next call.
        /// </summary>
        private List<String> cachedList;

        public ResourceCollection()
        {
            // Subscribing here means every add, remove, reset or item property change clears the
            // cache.
            this.ListChanged += new ListChangedEventHandler(ResourceCollection_ListChanged);
        }

        void ResourceCollection_ListChanged(object sender, ListChangedEventArgs e)
        {
            cachedList = null;
        }
        
        /// <summary>
        /// Code outside the assembly creates Resource objects through this overload, because the
        /// Resource constructor is internal.
        /// </summary>
        public virtual void Add(String name, Decimal allocationUnits)
        {
            this.Add(new Resource(name, allocationUnits));
        }

        public virtual void Add(String displayString)
        {
           
        }

        /// <summary>
        /// Linear scan returning the first resource whose Name matches by ordinal, case-sensitive
        /// comparison, or null; with duplicate names, the later ones are never returned.
        /// </summary>
        public virtual Resource Find(String name)
        {
            foreach (Resource resource in this)
            {
                if (resource.Name == name)
                    return resource;
            }
            return null;
        }

        public Boolean Contains(String name)
        {
            return Find(name) != null;
        }

        /// <summary>
        /// Removes only the first match and does nothing when none exists; the removal raises
        /// ListChanged, which clears the cache.
        /// </summary>
        public virtual void Remove(String name)
        {
            Resource resource = Find(name);
            if (resource != null)
                this.Remove(resource);
        }

        /// <summary>
        /// Returns the cached instance itself, so calls without intervening changes share one list;
        /// for example, items "A" and "B" give ["A","B"], and after B is renamed to C the
        /// ItemChanged event clears the cache and the next call gives ["A","C"].
        /// </summary>
        public virtual List<String> ToList()
        {
            if (cachedList == null)
            {
                cachedList = new List<String>();
                foreach (Resource resource in this)
                    cachedList.Add(resource.Name);
            }
            return cachedList;
        }
    }
    #endregion
    #region Resource

    public class Resource : INotifyPropertyChanged
    {
        private String name;
        private Decimal allocationUnits;

        /// <summary>
        /// Assigns fields directly, so no PropertyChanged fires during construction.
        /// </summary>
        internal Resource(String name, Decimal allocationUnits)
        {
            this.name = name;
            this.allocationUnits = allocationUnits;
        }

        public virtual String Name
        {
            get { return name; }
            // The event is raised after assignment, so handlers read the new value; it fires even
            // when the value is unchanged.
            set { name = value; OnPropertyChanged("Name"); }
        }
        public virtual Decimal AllocationUnits
        {
            get { return allocationUnits; }
            set { allocationUnits = value; OnPropertyChanged("AllocationUnits"); }
        }
        /// <summary>
        /// Returns the bare name, without allocation units.
        /// </summary>
        public virtual String DisplayString
        {
            get { return name; }
        }
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the delegate into a local keeps the null check and the call on the same
        /// reference, even if a handler unsubscribes in between.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    #endregion
    #region InterruptionCollection
    public class InterruptionCollection : BindingList<Interruption>
    {
        /// <summary>
        /// Maps each position to its duration in ascending key order; null until ToDictionary
        /// builds it.
        /// </summary>
        private SortedDictionary<Double, Double> cachedDictionary;

        public InterruptionCollection()
        {
            this.ListChanged += new ListChangedEventHandler(InterruptionCollection_ListChanged);
        }

        void InterruptionCollection_ListChanged(object sender, ListChangedEventArgs e)
        {
            cachedDictionary = null;
        }
        
        public virtual void Add(Double position, Double duration)
        {
            this.Add(new Interruption(position, duration));
        }

        /// <summary>
        /// Uses exact double equality, so a position stored as 0.3 is not found by passing 0.1 +
        /// 0.2.
        /// </summary>
        public virtual Interruption Find(Double position)
        {
            foreach (Interruption interruption in this)
            {
                if (interruption.Position == position)
                    return interruption;
            }
            return null;
        }

        public Boolean Contains(Double position)
        {
            return Find(position) != null;
        }

        /// <summary>
        /// Removes only the first interruption at that exact position; the resulting ListChanged
        /// clears the dictionary cache.
        /// </summary>
        public virtual void Remove(Double position)
        {
            Interruption interruption = Find(position);
            if (interruption != null)
                this.Remove(interruption);
        }

        /// <summary>
        /// Later items overwrite earlier ones with the same position; for example, (5,2), (1,4),
        /// (5,3) build {1:4, 5:3}. The cached instance is returned until the list changes.
        /// </summary>
        public virtual SortedDictionary<Double, Double> ToDictionary()
        {
            if (cachedDictionary == null)
            {
                cachedDictionary = new SortedDictionary<Double, Double>();
                foreach (Interruption interruption in this)
                    cachedDictionary[interruption.Position] = interruption.Duration;
            }
            return cachedDictionary;
        }
    }
    #endregion
    #region Interruption

    public class Interruption : INotifyPropertyChanged
    {
        private Double position;
        private Double duration;

        /// <summary>
        /// Internal, so code outside the assembly creates interruptions through
        /// InterruptionCollection.Add.
        /// </summary>
        internal Interruption(Double position, Double duration)
        {
            this.position = position;
            this.duration = duration;
        }

        public virtual Double Position
        {
            get { return position; }
            // Changing Position raises PropertyChanged, so the owning collection's sorted cache is
            // rebuilt on its next ToDictionary call.
            set { position = value; OnPropertyChanged("Position"); }
        }
        public virtual Double Duration
        {
            get { return duration; }
            set { duration = value; OnPropertyChanged("Duration"); }
        }
        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    #endregion
    #region MarkerCollection
    public class MarkerCollection : BindingList<Marker>
    {
        /// <summary>
        /// Maps each marker position to its image index in ascending key order; null until built.
        /// </summary>
        private SortedDictionary<Double, Int32> cachedDictionary;

        public MarkerCollection()
        {
            this.ListChanged += new ListChangedEventHandler(MarkerCollection_ListChanged);
        }

        void MarkerCollection_ListChanged(object sender, ListChangedEventArgs e)
        {
            cachedDictionary = null;
        }
        
        public virtual void Add(Double position, Int32 imageIndex)
        {
            this.Add(new Marker(position, imageIndex));
        }

        /// <summary>
        /// Exact double comparison, first match only, null when nothing matches.
        /// </summary>
        public virtual Marker Find(Double position)
        {
            foreach (Marker marker in this)
            {
                if (marker.Position == position)
                    return marker;
            }
            return null;
        }

        public Boolean Contains(Double position)
        {
            return Find(position) != null;
        }

        public virtual void Remove(Double position)
        {
            Marker marker = Find(position);
            if (marker != null)
                this.Remove(marker);
        }

        /// <summary>
        /// Same rebuild rule as the interruption cache: duplicate positions keep the last item's
        /// image index, so (2,0) followed by (2,7) yields {2:7}.
        /// </summary>
        public virtual SortedDictionary<Double, Int32> ToDictionary()
        {
            if (cachedDictionary == null)
            {
                cachedDictionary = new SortedDictionary<Double, Int32>();
                foreach (Marker marker in this)
                    cachedDictionary[marker.Position] = marker.ImageIndex;
            }
            return cachedDictionary;
        }
    }
    #endregion
    #region Marker

    public class Marker : INotifyPropertyChanged
    {
        private Double position;
        private Int32 imageIndex;

        /// <summary>
        /// Internal, so code outside the assembly creates markers through MarkerCollection.Add.
        /// </summary>
        internal Marker(Double position, Int32 imageIndex)
        {
            this.position = position;
            this.imageIndex = imageIndex;
        }

        public virtual Double Position
        {
            get { return position; }
            set { position = value; OnPropertyChanged("Position"); }
        }
        public virtual Int32 ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; OnPropertyChanged("ImageIndex"); }
        }
        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    #endregion
    #region GanttChartCurrentDateScrollBar
    /// <summary>
    /// ToolboxItem(false) keeps this horizontal scroll bar out of the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class GanttChartCurrentDateScrollBar : HScrollBar
    {
        // Attributes
        private GanttChartView ganttChartView;

        public GanttChartCurrentDateScrollBar()
        {
           
        }

        /// <summary>
        /// The getter always answers No, so the control ignores any inherited right-to-left setting
        /// and never stores an assigned value.
        /// </summary>
        public override RightToLeft RightToLeft
        {
            get
            {
                return RightToLeft.No;
            }
            set
            {
              
            }
        }

        #region Propiedades Públicas
        /// <summary>
        /// Hidden from the property grid and read-only for outside code.
        /// </summary>
        [Browsable(false)]
        public GanttChartView GanttChartView
        {
            get
            {
                return this.ganttChartView;
            }
        }

        /// <summary>
        /// Lets assembly code attach the view whose dates the bar maps to.
        /// </summary>
        internal GanttChartView InternalGanttChartView
        {
            get
            {
                return this.ganttChartView;
            }
            set
            {
                this.ganttChartView = value;
            }
        }

        /// <summary>
        /// Each read returns the local system time; the Hidden attribute keeps the designer from
        /// writing this property into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual DateTime CurrentDate
        {
            get
            {
                return DateTime.Now;
            }
            set
            {
               
            }
        }

        /// <summary>
        /// Converts the bar's Minimum into a date through the view's DateHour; reading it before a
        /// view is attached throws a NullReferenceException.
        /// </summary>
        [Browsable(false)]
        public DateTime InitialDate
        {
            get
            {
                return ganttChartView.DateHour(this.Minimum);
            }
        }

        #endregion
        #region Métodos Protegidos
        /// <summary>
        /// Nulling components after disposing lets a second Dispose call skip it before passing
        /// control to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Componentes
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
        }

        #endregion
    }
    #endregion
    #region GanttChartVerticalScrollBar
    /// <summary>
    /// A vertical scroll bar, also hidden from the toolbox, that holds the same kind of view link
    /// as the horizontal one.
    /// </summary>
    [ToolboxItem(false)]
    public class GanttChartVerticalScrollBar : VScrollBar
    {
        // Attributes
        private GanttChartView ganttChartView;

        public GanttChartVerticalScrollBar()
        {
           
        }

        #region Propiedades Públicas
        [Browsable(false)]
        public GanttChartView GanttChartView
        {
            get
            {
                return this.ganttChartView;
            }
        }

        /// <summary>
        /// Lets assembly code attach the view that this bar belongs to.
        /// </summary>
        internal GanttChartView InternalGanttChartView
        {
            get
            {
                return this.ganttChartView;
            }
            set
            {
                this.ganttChartView = value;
            }
        }
        #endregion
        #region Métodos Protegidos
        /// <summary>
        /// Disposes the component container once and then defers to VScrollBar.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Componentes
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
   }

        #endregion
    }
    #endregion
    #region GanttChartPanel
    /// <summary>
    /// A panel hidden from the toolbox that carries a link to its GanttChartView.
    /// </summary>
    [ToolboxItem(false)]
    public class GanttChartPanel : Panel
    {
        // Attributes
        private GanttChartView ganttChartView;

        public GanttChartPanel()
        {
          
        }

       
        #region Propiedades Públicas
        [Browsable(false)]
        public GanttChartView GanttChartView
        {
            get
            {
                return this.ganttChartView;
            }
        }

        internal GanttChartView InternalGanttChartView
        {
            get
            {
                return this.ganttChartView;
            }
            set
            {
                this.ganttChartView = value;
            }
        }
        #endregion
        #region Métodos Protegidos
        /// <summary>
        /// Same disposal order as the scroll bars: the container first, then the base Panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Componentes
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
      {
        }
      #endregion
    }
    #endregion
    #region HitTestInfo

    /// <summary>
    /// Fields are internal so assembly code can fill them, while the public properties give outside
    /// code read-only access; the internal constructor keeps creation inside the assembly.
    /// </summary>
    public class HitTestInfo
    {
        // Fields
        internal int rowIndex;
        internal double workPosition;
        /// <summary>
        /// The two nullable fields can be left without a value, whereas the non-nullable ones read
        /// 0 or DateTime.MinValue if never assigned.
        /// </summary>
        internal int? workHourPosition;
        internal DateTime dateTime;
        internal DateTime? dateHour;
        internal GanttChartHitTestType type;

        // Methods
        internal HitTestInfo()
        {
        }

        //Properties
        public int RowIndex
        {
            get
            {
                return rowIndex;
            }
        }

        public double WorkPosition
        {
            get
            {
                return workPosition;
            }
        }

        public int? WorkHourPosition
        {
            get
            {
                return workHourPosition;
            }
        }

        public DateTime DateTime
        {
            get
            {
                return dateTime;
            }
        }

        public DateTime? DateHour
        {
            get
            {
                return dateHour;
            }
        }

        public GanttChartHitTestType Type
        {
            get
            {
                return type;
            }
        }
    }
    #endregion
}
