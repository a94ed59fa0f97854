using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Bandas, formatos y campos que los servicios que arman los reportes del sistema
    /// (ServicioManejoDeTags) leen del reporte.
    /// </summary>
    public partial class ReportTelrovikBase
    {
        /// <summary>La banda de encabezado del reporte, o null si el reporte no la tiene.</summary>
        public Band ReportHeader
        {
            get { return Bands[BandKind.ReportHeader]; }
        }

        /// <summary>La banda de pie del reporte, o null si el reporte no la tiene.</summary>
        public Band ReportFooter
        {
            get { return Bands[BandKind.ReportFooter]; }
        }

        /// <summary>El primer encabezado de grupo del reporte, o null.</summary>
        public Band HeaderDeGrupo
        {
            get { return Bands[BandKind.GroupHeader]; }
        }

        /// <summary>Lo que va antes del nombre de un campo en el texto de una expresión.</summary>
        public virtual string BindingFormat
        {
            get { return "["; }
        }

        /// <summary>Lo que va después del nombre de un campo en el texto de una expresión.</summary>
        public virtual string BindingFormat2
        {
            get { return "]"; }
        }

        /// <summary>
        /// Prefijo de los campos equivalentes (totales): se quita de los nombres de campo y se pone
        /// antes de "Total" en las expresiones. Vacío de inicio.
        /// </summary>
        public virtual Regex EquivalentFieldName
        {
            get { return equivalentFieldName; }
        }

        private readonly Regex equivalentFieldName = new Regex(string.Empty);

        /// <summary>
        /// La propiedad del renglón de datos del reporte (DataSource y DataMember) que nombra el
        /// campo; una ruta con puntos baja por las propiedades. Null si no hay tal propiedad.
        /// </summary>
        public PropertyDescriptor GetDesglosePropertyDescriptor(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName) || DataSource == null)
                return null;

            // The rows' properties: those of the data source's items, or of the list its data member
            // names (Mono's ListBindingHelper does not take a data member).
            PropertyDescriptorCollection propiedades = ListBindingHelper.GetListItemProperties(DataSource);
            if (!string.IsNullOrEmpty(DataMember))
            {
                PropertyDescriptor miembro = propiedades.Find(DataMember, true);
                propiedades = miembro == null ? null : TypeDescriptor.GetProperties(TipoDeElemento(miembro.PropertyType));
            }
            PropertyDescriptor propiedad = null;
            foreach (string parte in fieldName.Split('.'))
            {
                if (propiedades == null)
                    return null;
                propiedad = propiedades.Find(parte, true);
                if (propiedad == null)
                    return null;
                propiedades = propiedad.GetChildProperties();
            }
            return propiedad;
        }

        /// <summary>El tipo de los elementos de una lista (IEnumerable&lt;T&gt;); el tipo mismo si no es lista.</summary>
        private static System.Type TipoDeElemento(System.Type tipo)
        {
            System.Type enumerable = tipo.GetInterfaces().Concat(new[] { tipo })
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IEnumerable<>));
            return enumerable == null ? tipo : enumerable.GetGenericArguments()[0];
        }

        /// <summary>Una etiqueta nueva con la fuente del reporte.</summary>
        public XRLabel GeneraXRLabel()
        {
            return new XRLabel { Font = Font };
        }

        /// <summary>La fuente con la que se imprime el control.</summary>
        public Font GetControlFont(XRControl control)
        {
            return GetControlFont(control.Font);
        }

        /// <summary>La fuente del reporte que corresponde a la dada (la del reporte si no se da).</summary>
        public Font GetControlFont(Font font)
        {
            return font ?? Font;
        }

        /// <summary>El color del texto con el que se imprime el control.</summary>
        public Color GetControlForeColor(XRControl control)
        {
            return control.ForeColor;
        }

        /// <summary>El color del fondo con el que se imprime el control.</summary>
        public Color GetControlBackColor(XRControl control)
        {
            return control.BackColor;
        }

        /// <summary>
        /// El texto entre el primer delimitador de apertura y el siguiente de cierre; sin ellos,
        /// el texto tal cual.
        /// </summary>
        public string ObtenerTextoEntredelimitadores(string texto, TextoEntreDelimitadores delimitadores)
        {
            if (texto == null)
                return string.Empty;

            int inicio = texto.IndexOf('[');
            int fin = inicio < 0 ? -1 : texto.IndexOf(']', inicio + 1);
            return fin < 0 ? texto : texto.Substring(inicio + 1, fin - inicio - 1);
        }
    }
}
