/*
 * Loads the shared configuration into one ParametersManager, recreating the config file with
 * defaults if it is missing or cannot be deserialized. It then hands that manager to a set of
 * small settings structs. Each struct reads a value by key through GetParameter, passing a
 * built-in fallback, and writes through AddOrUpdate. All of them therefore share one store, and
 * copying a struct still writes into the same manager. Save hands the accumulated values back to
 * the manager. DialogPropertysParams is left as a default struct until DialogoSettings supplies a
 * form name.
 */
using System.ComponentModel;
using CatalogoGeneral.Utils;
using JalreRex.Commons.Services;
using Opus.Commons.Services;
using System.IO;
using System;
using System.Drawing.Printing;
using JalreRex.Presentation.Reporting;
using System.Runtime.Serialization;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;

namespace Opus.Commons.Settings
{
    public class SettingsModulo1 : INotifyPropertyChanged
    {
        public DbServerDefaultSetting DbServerDefaultParams;
        public LibroDeCalculoSettings LibroDeCalculoParams;
        public PrinterPreferencesSettings PrinterPreferencesParams;
        public DialogPropertysSettings DialogPropertysParams;
        public PathFormatosSettings PathFormatosPropertysParams;
        public BusquedaDeRecursosSettings BusquedaDeRecursosParams;
        public SobrecostosSettings SobrecostosParams;
        public MiscelaneosSettings MiscelaneosParams;
        public CatalogoReferenciaSettings CatalogoReferenciaParams;
        /// <summary>
        /// The single store shared by every settings struct. It is assigned only in the
        /// constructor, so all structs built there keep pointing at it.
        /// </summary>
        public readonly ParametersManager paramsManager;

        public SettingsModulo1()
        {
            // Absolute path under the machine-wide application data folder. It is used for the
            // existence check and for rewriting the file, while the manager below is constructed
            // from the relative form of the same tail.
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Jalrerex\2021\Propuestas\Presupuesto.config");

            // On first run, writes a default-valued parameter set so that the load below has a
            // file to read.
            if (!File.Exists(path))
            {
                var paramsmanager = new ParametersManager();
                paramsmanager.SaveToFile(path);
            }

            // A corrupt file raises SerializationException. It is handled by showing a modal
            // message, deleting the file, writing defaults and constructing again. A failure on
            // that second attempt is not caught and propagates to the caller.
            try
            {
                paramsManager = new ParametersManager(@"2021\Propuestas\Presupuesto.config");
            }
            catch (SerializationException ex)
            {
                var infoForm = new JalreRex.Commons.ExceptionHandledMessageDialog("No se pudo leer el archivo de configuración del sistema. Se utilizarán los valores predeterminados.\nRevise la configuración del sistema en el menú PROYECTO/Configuración general.", ex.Message, ex.ToString());
                // ShowDialog blocks until the user closes the message. Because
                // DatabaseServicesFactoryM1 builds a new SettingsModulo1 per call, this message
                // can appear during any of those calls.
                infoForm.ShowDialog();
                File.Delete(path);

                var paramsmanager = new ParametersManager();
                paramsmanager.SaveToFile(path);

                paramsManager = new ParametersManager(@"2021\Propuestas\Presupuesto.config");
            }

            // Every struct below is built only after the try/catch. CatalogoReferenciaSettings
            // reads owner.paramsManager, so moving it above that point would give it a null store.
            DbServerDefaultParams = new DbServerDefaultSetting(paramsManager);
            CatalogoReferenciaParams = new CatalogoReferenciaSettings(this);
            SobrecostosParams = new SobrecostosSettings(paramsManager);
            LibroDeCalculoParams = new LibroDeCalculoSettings(paramsManager);
            PrinterPreferencesParams = new PrinterPreferencesSettings(paramsManager);
            PathFormatosPropertysParams = new PathFormatosSettings(paramsManager);
            BusquedaDeRecursosParams = new BusquedaDeRecursosSettings(paramsManager);
            MiscelaneosParams = new MiscelaneosSettings(paramsManager);
        }

        /// <summary>
        /// Must be called before DialogPropertysParams is used. Until then its parameters field is
        /// null, and any property access throws NullReferenceException.
        /// </summary>
        public void DialogoSettings(string formName)
        {
            this.DialogPropertysParams = new DialogPropertysSettings(paramsManager, formName);
        }

        public struct DbServerDefaultSetting
        {
            private readonly ParametersManager parameters;

            /// <summary>
            /// Mutable statics that act as fallbacks when nothing is stored. They are evaluated
            /// when the type is first used, and DefaultFolderPath points into the user's Personal
            /// folder.
            /// </summary>
            public static DataServerType DefaultRepositoryType = DataServerType.LocalDB;
            public static string DefaultFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Jalrerex\Presupuesto programable\Proyectos");

            public DbServerDefaultSetting(ParametersManager parametersManager)
            {
                parameters = parametersManager;
            }

            public DataServerType DataServerType
            {
                // The enum is stored as its int value. It is read back by casting, with LocalDB as
                // the fallback.
                get { return (DataServerType)parameters.GetParameter("DataServerType", (int)DefaultRepositoryType); }
                set { parameters.AddOrUpdate("DataServerType", (int)value); }
            }
            public string FolderPath
            {
                get { return (string)parameters.GetParameter("FilePath", DefaultFolderPath); }
                set { parameters.AddOrUpdate("FilePath", value); }
            }
            public string Path
            {
                // Falls back to the LocalDB instance name, so an unset server path still names a
                // usable instance.
                get { return (string)parameters.GetParameter("DbDefaultServerPath", DatabaseServicesFactoryM1.LocalDbInstanceName); }
                set { parameters.AddOrUpdate("DbDefaultServerPath", value); }
            }
            public string UserId
            {
                // Credentials are stored encrypted and decrypted on every read. Setting a value
                // encrypts it before storing, so the config file never holds the plain value
                // written through this property.
                get { return EncryptionService.Decrypt((string)parameters.GetParameter("DbDefaultServerUserId", string.Empty)); }
                set { parameters.AddOrUpdate("DbDefaultServerUserId", EncryptionService.Encrypt(value)); }
            }
            public string Password
            {
                get { return EncryptionService.Decrypt((string)parameters.GetParameter("DbDefaultServerPassword", string.Empty)); }
                set { parameters.AddOrUpdate("DbDefaultServerPassword", EncryptionService.Encrypt(value)); }
            }
            public bool IntegratedSecurity
            {
                get { return (bool)parameters.GetParameter("DbDefaultServerIntegratedSecurity", true); }
                set { parameters.AddOrUpdate("DbDefaultServerIntegratedSecurity", value); }
            }
        }
        public struct CatalogoReferenciaSettings
        {
            private readonly SettingsModulo1 owner;
            private readonly ParametersManager parameters;

            /// <summary>
            /// Computed once at type initialisation, e.g. &lt;Personal&gt;\Jalrerex\Presupuesto
            /// programable\Proyectos\Catalogo universal 2021.mdf. ChangeExtension appends .mdf
            /// because the name has no extension.
            /// </summary>
            public static string DefaultCatalogoUniversalName = Path.ChangeExtension(Path.Combine(DbServerDefaultSetting.DefaultFolderPath, "Catalogo universal 2021"), ".mdf");

            public CatalogoReferenciaSettings(SettingsModulo1 owner)
            {
                this.owner = owner;
                // The store is taken from the owner, so the owner must already have paramsManager
                // assigned; the SettingsModulo1 constructor guarantees this by ordering.
                parameters = owner.paramsManager;
            }

            public string ServerName
            {
                get { return parameters.GetParameter("CatalogoReferenciaServerName", DatabaseServicesFactoryM1.LocalDbInstanceName).ToString(); }
                set { parameters.AddOrUpdate("CatalogoReferenciaServerName", value); }
            }
            public string DatabaseName
            {
                // Fallback is the LocalDB .mdf path above, so with nothing stored the reference
                // catalogue is treated as a file database.
                get { return parameters.GetParameter("CatalogoReferenciaDBName", DefaultCatalogoUniversalName).ToString(); }
                set { parameters.AddOrUpdate("CatalogoReferenciaDBName", value); }
            }
            public string UserId
            {
                get { return EncryptionService.Decrypt((string)parameters.GetParameter("CatalogoReferenciaUserId", string.Empty)); }
                set { parameters.AddOrUpdate("CatalogoReferenciaUserId", EncryptionService.Encrypt(value)); }
            }
            public string Password
            {
                get { return EncryptionService.Decrypt((string)parameters.GetParameter("CatalogoReferenciaPassword", string.Empty)); }
                set { parameters.AddOrUpdate("CatalogoReferenciaPassword", EncryptionService.Encrypt(value)); }
            }
            public bool IntegratedSecurity
            {
                get { return (bool)parameters.GetParameter("CatalogoReferenciaIntegratedSecurity", true); }
                set { parameters.AddOrUpdate("CatalogoReferenciaIntegratedSecurity", value); }
            }
            public bool EnviarInsumos
            {
                get { return (bool)parameters.GetParameter("CatalogoReferenciaAceptaInsumos", false); }
                set { parameters.AddOrUpdate("CatalogoReferenciaAceptaInsumos", value); }
            }
            public bool UsarCatalogo
            {
                get { return (bool)parameters.GetParameter("CatalogoReferenciaUsarCatalogo", true); }
                set { parameters.AddOrUpdate("CatalogoReferenciaUsarCatalogo", value); }
            }
        }
        public struct SobrecostosSettings
        {
            private readonly ParametersManager parameters;


            public SobrecostosSettings(ParametersManager parametersManager)
            {
                parameters = parametersManager;
            }

            public string PlantillaSobrecostos
            {
                // The default path is computed on each read and passed as the fallback. It is
                // built by string concatenation onto the Personal folder rather than by
                // Path.Combine.
                get { return parameters.GetParameter("PlantillaSobrecostos", GetPlantillaPathDefault()).ToString(); }
                set { parameters.AddOrUpdate("PlantillaSobrecostos", value); }
            }

            string GetPlantillaPathDefault()
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Jalrerex\Presupuesto programable\Formatos y reportes\01 Estandar\Sobrecostos estandar.sob.xls";
            }
        }
        public struct DialogPropertysSettings
        {
            private readonly ParametersManager parameters;
            /// <summary>
            /// Form name used as the key prefix for every property of this struct, and set by
            /// DialogoSettings.
            /// </summary>
            public string dialog;

            public DialogPropertysSettings(ParametersManager parametersManager, string dialogName)
            {
                parameters = parametersManager;
                this.dialog = dialogName;
            }

            public int Medidas_W
            {
                // With dialog "dlgBuscar" the key becomes "dlgBuscar_Medidas_W", so each form
                // keeps its own size and position. All four values fall back to 0 when nothing is
                // stored.
                get { return (int)parameters.GetParameter(string.Concat(dialog, "_Medidas_W"), 0); }
                set { parameters.AddOrUpdate(string.Concat(dialog, "_Medidas_W"), value); }
            }
            public int Medidas_H
            {
                get { return (int)parameters.GetParameter(string.Concat(dialog, "_Medidas_H"), 0); }
                set { parameters.AddOrUpdate(string.Concat(dialog, "_Medidas_H"), value); }

            }
            public int Ubicacion_X
            {
                get { return (int)parameters.GetParameter(string.Concat(dialog, "_Ubicacion_X"), 0); }
                set { parameters.AddOrUpdate(string.Concat(dialog, "_Ubicacion_X"), value); }

            }
            public int Ubicacion_Y
            {
                get { return (int)parameters.GetParameter(string.Concat(dialog, "_Ubicacion_Y"), 0); }
                set { parameters.AddOrUpdate(string.Concat(dialog, "_Ubicacion_Y"), value); }
            }
        }

        public struct BusquedaDeRecursosSettings
        {
            private readonly ParametersManager parameters;

            public BusquedaDeRecursosSettings(ParametersManager parametersManager)
            {
                parameters = parametersManager;
            }
            public int VersionConfigGridRecursos
            {
                get { return (int)parameters.GetParameter("VersionConfigGridRecursos", 0); }
                set { parameters.AddOrUpdate("VersionConfigGridRecursos", value); }
            }
            public string ConfigGridRecursos
            {
                get { return (string)parameters.GetParameter("ConfigGridRecursos", string.Empty); }
                set { parameters.AddOrUpdate("ConfigGridRecursos", value); }
            }
            public int BusquedaPalabraEn
            {
                get { return (int)parameters.GetParameter("BusquedaPalabraEn", 0); }
                set { parameters.AddOrUpdate("BusquedaPalabraEn", value); }
            }
            public int BusquedaTodasLasPalabras
            {
                get { return (int)parameters.GetParameter("BusquedaTodasLasPalabras", 0); }
                set { parameters.AddOrUpdate("BusquedaTodasLasPalabras", value); }
            }
            public int CampoDeBusqueda
            {
                get { return (int)parameters.GetParameter("CampoDeBusqueda", 0); }
                set { parameters.AddOrUpdate("CampoDeBusqueda", value); }
            }
            public bool MuestraOpcionesDeBusqueda
            {
                get { return (bool)parameters.GetParameter("MuestraOpcionesDeBusqueda", false); }
                set { parameters.AddOrUpdate("MuestraOpcionesDeBusqueda", value); }
            }
            public string ProjectSessionIdsChecked
            {
                // Fallback is a comma-separated list of two session ids; the stored value keeps
                // the same single-string form.
                get { return (string)parameters.GetParameter("ProjectSessionIdsChecked", "CatalogoParticular,ECOSTOS"); }
                set { parameters.AddOrUpdate("ProjectSessionIdsChecked", value); }
            }
        }

        public struct LibroDeCalculoSettings
        {
            private readonly ParametersManager parameters;
            public LibroDeCalculoSettings(ParametersManager parametersManager)
            {
                parameters = parametersManager;
            }

            public int EditorDefault
            {
                get { return (int)parameters.GetParameter("LibroDeCalculoSettingsEditorDefault", 0); }
                set { parameters.AddOrUpdate("LibroDeCalculoSettingsEditorDefault", value); }
            }
        }
        public struct PrinterPreferencesSettings
        {
            private readonly ParametersManager parameters;
            private readonly PrinterSettings psettings;

            public PrinterPreferencesSettings(ParametersManager parametersManager)
            {
                parameters = parametersManager;
                // A PrinterSettings is created per struct, and the default printer's name and
                // paper size come from it as fallbacks.
                psettings = new PrinterSettings();
            }

            public string PrinterName
            {
                get { return (string)parameters.GetParameter("PrinterName", psettings.PrinterName); }
                set { parameters.AddOrUpdate("PrinterName", value); }
            }
            public string PaperSize
            {
                get { return (string)parameters.GetParameter("PaperSize", "Letter"); }
                set { parameters.AddOrUpdate("PaperSize", value); }
            }
            public PaperKind PaperKind
            {
                // Stored as int and cast back to PaperKind, with Letter as the fallback, matching
                // the PaperSize string fallback above.
                get { return (PaperKind)parameters.GetParameter("PaperKind", (int)PaperKind.Letter); }
                set { parameters.AddOrUpdate("PaperKind", (int)value); }
            }
            public int PageHeight
            {
                // The default page height comes from the default printer's paper. PaperSize
                // reports it in hundredths of an inch, and it is converted to tenths of a
                // millimetre by the helper below.
                get { return (int)parameters.GetParameter("PageHeight", ConvertCenOfInchesToDmOfMilimeters(psettings.DefaultPageSettings.PaperSize.Height)); }
                set { parameters.AddOrUpdate("PageHeight", value); }
            }
            public int PageWidth
            {
                get { return (int)parameters.GetParameter("PageWidth", ConvertCenOfInchesToDmOfMilimeters(psettings.DefaultPageSettings.PaperSize.Width)); }
                set { parameters.AddOrUpdate("PageWidth", value); }
            }
            public bool Landscape
            {
                get { return (bool)parameters.GetParameter("Landscape", false); }
                set { parameters.AddOrUpdate("Landscape", value); }
            }
            public int Left
            {
                // Margins fall back to 150 on every side. No unit conversion is applied to these
                // values.
                get { return (int)parameters.GetParameter("Left", 150); }
                set { parameters.AddOrUpdate("Left", value); }
            }
            public int Top
            {
                get { return (int)parameters.GetParameter("Top", 150); }
                set { parameters.AddOrUpdate("Top", value); }
            }
            public int Right
            {
                get { return (int)parameters.GetParameter("Right", 150); }
                set { parameters.AddOrUpdate("Right", value); }
            }
            public int Bottom
            {
                get { return (int)parameters.GetParameter("Bottom", 150); }
                set { parameters.AddOrUpdate("Bottom", value); }
            }

            public TipoEscalamiento TipoEscalamiento
            {
                // Stored as int; falls back to scaling per page, with ScalingPages defaulting to
                // 1.
                get { return (TipoEscalamiento)parameters.GetParameter("TipoEscalamiento", (int)TipoEscalamiento.EscalarPorPagina); }
                set { parameters.AddOrUpdate("TipoEscalamiento", (int)value); }
            }
            public int ScalingPages
            {
                get { return (int)parameters.GetParameter("ScalingPages", 1); }
                set { parameters.AddOrUpdate("ScalingPages", value); }
            }

            /// <summary>
            /// Multiplies by 2.54 and truncates. For example, 1100 hundredths of an inch (11 in)
            /// gives 2794 tenths of a millimetre, and 850 gives 2159.
            /// </summary>
            int ConvertCenOfInchesToDmOfMilimeters(int censOfinches)
            {
                return Convert.ToInt32(Math.Truncate(censOfinches * 2.54));
            }
        }
        public struct PathFormatosSettings
        {
            private readonly ParametersManager parameters;

            public PathFormatosSettings(ParametersManager parametersManager)
            {
                parameters = parametersManager;
            }

            public string PlantillaPiePrecios
            {
                get { return parameters.GetParameter("PlantillaPiePrecios", GetPlantillaPathDefault()).ToString(); }
                set { parameters.AddOrUpdate("PlantillaPiePrecios", value); }
            }

            string GetPlantillaPathDefault()
            {
                // Fallback is the formats folder itself, not a specific file, unlike the
                // sobrecostos template default.
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Jalrerex\Presupuesto programable\Formatos y reportes";
            }
        }

        public struct MiscelaneosSettings
        {
            private readonly ParametersManager parameters;

            public MiscelaneosSettings(ParametersManager parametersManager)
            {
                parameters = parametersManager;
            }

            public bool NoVolverAMostrarImportarDesdeServer
            {
                get { return (bool)parameters.GetParameter("NoVolverAMostrarImportarDesdeServer", false); }
                set { parameters.AddOrUpdate("NoVolverAMostrarImportarDesdeServer", value); }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local before the null check means a handler removed on
            // another thread between the check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Hands everything written through the structs' setters to the shared manager's Save.
        /// </summary>
        public void Save()
        {
            paramsManager.Save();
        }
    }
}
