using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Shape;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Data.Programacion;
using System;
using System.Drawing;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Esta Clase es el control XRControl que dibuja una barra del Gantt
    /// </summary>
    public class GanttBarControl : XRControl
    {
        /// <summary>
        /// Es la periodicidad .
        /// </summary>
        private Periodicidad periodicidad;
        /// <summary>
        /// Es el alto de la barra en mm/100.. 
        /// </summary>
        private float altoBarra;
        /// <summary>
        /// Es el control de la celda que indica el ancho de un periodo.
        /// </summary>
        private XRControl celdaDeAnchoPeriodo;
        /// <summary>
        /// Es la fecha de inicio del periodo del gantt.
        /// </summary>
        private DateTime fechaInicioGantt;
        /// <summary>
        /// Es la fecha de fin del gantt.
        /// </summary>
        private DateTime fechaFinGantt;
        /// <summary>
        /// Determina si está programada o no la tarea.
        /// </summary>
        private bool estaProgramada;
        /// <summary>
        /// Es la fecha de inicio de la barra.
        /// </summary>
        private DateTime fechaInicioBarra;
        /// <summary>
        /// Es la fecha de fin de la barra.
        /// </summary>
        private DateTime fechaFinBarra;
        /// <summary>
        /// Es el color de la barra.
        /// </summary>
        private Color color;
        /// <summary>
        /// Es el redondeo de la barra.
        /// </summary>
        private int redondeoBarra;
        /// <summary>
        /// Determina si el grafico se debe visualizar en escala de grises o en color.
        /// </summary>
        private bool monocromatico;
        /// <summary>
        /// Es la instancia del objeto de la lógica de negocio que calcula  los parametros de la barra del gantt.
        /// </summary>
        private ServicioBarrasGantt servicioBarrasGantt;


        /// <summary>
        /// Crea y refresca datos iniciales de la clase GanttBarControl.
        /// </summary>
        public GanttBarControl()
        {
            AltoBarra = 6; //Este es el valor de referencia del alto de las líneas...
            Color = Color.Black;
        }
        /// <summary>
        /// Es a periodicidad del gráfico.
        /// </summary>
        public Periodicidad Periodicidad
        {
            get { return periodicidad; }
            set { periodicidad = value; }
        }
        /// <summary>
        /// Es el alto de la barra en milímetros/100.
        /// </summary>
        public float AltoBarra
        {
            get { return altoBarra; }
            set { altoBarra = value; }
        }
        /// <summary>
        /// Es el control de la celda que indica el ancho de un periodo .
        /// </summary>
        public XRControl CeldaDeAnchoPeriodo
        {
            get { return celdaDeAnchoPeriodo; }
            set { celdaDeAnchoPeriodo = value; }
        }
        /// <summary>
        /// Es la fecha de inicio del gantt.
        /// </summary>
        public DateTime FechaInicioGantt
        {
            get { return fechaInicioGantt; }
            set { fechaInicioGantt = value; }
        }
        /// <summary>
        /// Es la fecha de fin del gantt.
        /// </summary>
        public DateTime FechaFinGantt
        {
            get { return fechaFinGantt; }
            set { fechaFinGantt = value; }
        }
        /// <summary>
        /// Indica si la tarea está programada o no.
        /// </summary>
        public bool EstaProgramada
        {
            get { return estaProgramada; }
            set { estaProgramada = value; }
        }
        /// <summary>
        /// Es la fecha de inicio de la barra.
        /// </summary>
        public DateTime FechaInicioBarra
        {
            get { return fechaInicioBarra; }
            set { fechaInicioBarra = value; }
        }
        /// <summary>
        /// Es la fecha de fin de la barra.
        /// </summary>
        public DateTime FechaFinBarra
        {
            get { return fechaFinBarra; }
            set { fechaFinBarra = value; }
        }
        /// <summary>
        /// Es el color de la barra.
        /// </summary>
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }
        /// <summary>
        /// Es el ángulo de Redondeo de la barra.
        /// </summary>
        public int RedondeoBarra
        {
            get { return redondeoBarra; }
            set { redondeoBarra = value; }
        }
        /// <summary>
        /// Determina si el grafico se debe visualizar en escala de grises o en color.
        /// </summary>
        public bool Monocromatico
        {
            get { return monocromatico; }
            set { monocromatico = value; }
        }
        /// <summary>
        /// Creates and returns the brick used in the OnBrickCreated method to visualize the band.
        /// </summary>
        /// <param name="childrenBricks"> An array of the bricks created for all child controls of the current control.This value is null if the current control has no child controls .</param>
        /// <returns>A XRControlBrick descendant.</returns>
        protected override VisualBrick CreateBrick(VisualBrick[] childrenBricks)
        {
            // The bar is drawn as a shape brick so that PutStateToBrick can give it a rectangle
            // shape, fill, position and size.
            return new ShapeBrick(this);
        }
        /// <summary>
        /// If required, puts the control state to a brick generated for it. 
        /// Note.
        /// If you create a custom  XRControl descendant that introduces new properties, these properties are processed automatically, if you ovedrride the PutStateToBrick and PutStateToBrick methods.
        /// </summary>
        /// <param name="brick">The brick to which to transfer the control state.</param>
        /// <param name="ps">The PrintingSystemBase that owns the report to which the control belongs. The PrintingSystemBase object holds info on the report processing, links and their custom HotSpot jobs.</param>
        protected override void PutStateToBrick(VisualBrick brick, PrintingSystemBase ps)
        {

            // The base state is applied first so the position, size and colors set below override
            // it.
            base.PutStateToBrick(brick, ps);
            ShapeBrick shapeBrick = (ShapeBrick)brick;
            long periodoInicio;
            long periodoFin;
            double desplazamientoInicio;
            double desplazamientoFin;
            // The service is only built when a bar is drawn, so CeldaDeAnchoPeriodo must be set
            // before printing any scheduled task; unscheduled tasks and bars the service rejects
            // fall through to the zero size at the end.
            if (EstaProgramada && ServicioBarrasGantt.CalculaBarra(FechaInicioBarra, FechaFinBarra, out periodoInicio, out periodoFin, out desplazamientoInicio, out desplazamientoFin))
            {
                shapeBrick.Shape = new ShapeRectangle();
                ((ShapeRectangle)shapeBrick.Shape).Fillet = RedondeoBarra;
                shapeBrick.ForeColor = Color;
                // A transparent bar would otherwise draw no outline at all, so its border is given
                // a visible color.
                if (Color == Color.Transparent)
                {
                    shapeBrick.ForeColor = Color.Navy;
                }

                shapeBrick.FillColor = Color;
                // In monochrome output the transparent bar keeps a black border instead of the
                // colored one.
                if (Monocromatico && Color == Color.Transparent)
                {
                    shapeBrick.ForeColor = Color.Black;
                }

                // Sizes are converted from the control's Dpi to 300 dpi, the unit the brick
                // location and size are given in here.
                float altoBarraConvertido = GraphicsUnitConverter.Convert(AltoBarra, Dpi, 300f);
                float altoMaximo = GraphicsUnitConverter.Convert(CeldaDeAnchoPeriodo.HeightF * 0.8f, Dpi, 300f);
                // The bar never exceeds 80% of the period cell height; with a cell 10 high the bar
                // is at most 8, even if AltoBarra is larger.
                float alto = Math.Min(altoBarraConvertido, altoMaximo);
                float posicionVertical;
                // The vertical place of the bar follows the vertical part of the period cell's
                // text alignment: top, middle, or bottom for anything else.
                if (CeldaDeAnchoPeriodo.TextAlignment == TextAlignment.TopCenter || CeldaDeAnchoPeriodo.TextAlignment == TextAlignment.TopJustify || CeldaDeAnchoPeriodo.TextAlignment == TextAlignment.TopLeft || CeldaDeAnchoPeriodo.TextAlignment == TextAlignment.TopRight)
                {
                    // Arriba de la celda
                    posicionVertical = 0f;
                }
                else if (CeldaDeAnchoPeriodo.TextAlignment == TextAlignment.MiddleCenter || CeldaDeAnchoPeriodo.TextAlignment == TextAlignment.MiddleJustify || CeldaDeAnchoPeriodo.TextAlignment == TextAlignment.MiddleLeft || CeldaDeAnchoPeriodo.TextAlignment == TextAlignment.MiddleRight)
                {
                    // Centrado verticalmente
                    posicionVertical = (GraphicsUnitConverter.Convert(CeldaDeAnchoPeriodo.HeightF, Dpi, 300f) - alto) / 2f;
                }
                else
                {
                    // Abajo de la celda
                    posicionVertical = GraphicsUnitConverter.Convert(CeldaDeAnchoPeriodo.HeightF, Dpi, 300f) - alto;
                }

                // Periods are counted from 1, so period 3 starts two cell widths in; with width 50
                // and start offset 10 the left edge is 2*50+10 = 110 before conversion.
                shapeBrick.Location = new PointF(GraphicsUnitConverter.Convert((float)(periodoInicio - 1L) * CeldaDeAnchoPeriodo.WidthF + (float)desplazamientoInicio, Dpi, 300f), posicionVertical);
                // Width is the right edge minus the left edge; the right edge is the end of period
                // periodoFin less desplazamientoFin. With periodoFin 4, width 50 and end offset 5,
                // the right edge is 195 and, with the left edge of 110, the width is 85.
                shapeBrick.Size = new SizeF(GraphicsUnitConverter.Convert((float)periodoFin * CeldaDeAnchoPeriodo.WidthF - (float)desplazamientoFin - ((float)(periodoInicio - 1L) * CeldaDeAnchoPeriodo.WidthF + (float)desplazamientoInicio), Dpi, 300f), alto);

                return;
            }

            // A zero size hides the brick when the task is not scheduled or no bar is calculated.
            shapeBrick.Size = new SizeF(0f, 0f);
        }
        /// <summary>
        /// ES el objeto de la lógica que calcula lso parametros de la barra del gantt.
        /// </summary>
        private ServicioBarrasGantt ServicioBarrasGantt
        {
            // The service is created once, with the values present at the first call, and kept
            // afterwards; changing the Gantt dates, periodicity or cell width later does not reach
            // it.
            get
            {
                if (servicioBarrasGantt == null)
                {
                    servicioBarrasGantt = new ServicioBarrasGantt(FechaInicioGantt, FechaFinGantt, Periodicidad, CeldaDeAnchoPeriodo.WidthF);
                }

                return servicioBarrasGantt;
            }
        }
    }
}
