namespace JalreRex.Commons.Services.Reporting.Custom.Properties
{
    using System.Reflection;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JalreRex.Commons.Services.Reporting.Custom.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return resourceCulture;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap Copy16
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("copiar_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorCopiar16
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorCopiar16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorCopiar24
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorCopiar24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorCortar16
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorCortar16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorCortar24
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorCortar24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorDiseñar16
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorDiseñar16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorDiseñar24
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorDiseñar24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorEliminar16
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorEliminar16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorEliminar24
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorEliminar24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorExportarExcel16
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorExportarExcel16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorExportarExcel24
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorExportarExcel24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorExportarPdf16
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorExportarPdf16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorExportarPdf24
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorExportarPdf24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorImprimir16
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorImprimir16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorImprimir24
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorImprimir24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorNuevaCarpeta16
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorNuevaCarpeta16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorNuevaCarpeta24
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorNuevaCarpeta24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorNuevoReporte16
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorNuevoReporte16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorNuevoReporte24
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorNuevoReporte24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorOpciones16
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorOpciones16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorOpciones24
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorOpciones24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorPegar16
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorPegar16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorPegar24
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorPegar24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorRenombrar16
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorRenombrar16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorRenombrar24
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorRenombrar24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorSeleccionarCarpeta16
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorSeleccionarCarpeta16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorSeleccionarCarpeta24
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorSeleccionarCarpeta24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorVistaPrevia16
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorVistaPrevia16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorVistaPrevia161
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorVistaPrevia161", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ReporteadorVistaPrevia24
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReporteadorVistaPrevia24", resourceCulture)));
            }
        }
    }
}
