namespace JalreRex.Commons.Services.Reporting.Custom.Servicios
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    using DevExpress.Data.Browsing;
    using DevExpress.Data.Filtering;
    using DevExpress.Data.Filtering.Helpers;
    using DevExpress.XtraReports.Native;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraReports.UI;

    using JalreRex.Commons.Data.Programacion;

    /// <summary>
    /// Servicio que genera un reporte con WBS dinámico basado en los renglones agregados
    /// </summary>
    /// <typeparam name="TEntity">El tipo de renglones del reporte que tienen WBS</typeparam>
    /// <typeparam name="TKey">El tipo del identificador del renglón</typeparam>
    /// <typeparam name="TTipoRenglon">El tipo enumerativo de los renglones</typeparam>
    public partial class ServicioReportesWBS<TEntity, TKey, TTipoRenglon>
                    where TEntity : class, IWBSReportableEntity<TEntity,TKey,TTipoRenglon>
                    where TKey: IComparable
    {
        // La instancia del reporte que se está procesando
        private XtraReportBase reportWBS;

        // La instancia del reporte que se está procesando (el que contiene el WBS)
        private ReportTelrovikBase reportHost;

        // La lista de renglones del reporte con WBS
        private IList<TEntity> renglonesPresupuesto;

        // Un delegado que obtiene la llave de ordenamiento de los renglones del reporte
        private Func<TEntity, int> keySelector;

        private string prefijoDataMember;

        private string aliasPrefijoDataMember;

        private string namePropertyAgrupador;

        private string aliasNamePropertyAgrupador;

        /// <summary>
        /// This is filled by GenerarWBS and read by the calculated-field builders, so it must be
        /// set before CreaBandasDeAgrupadores.
        /// </summary>
        private IDictionary<int, int> anchosNiveles;

        /// <summary>
        /// When true, no copied bands are made, and only the template pair groups at the deepest
        /// level.
        /// </summary>
        private bool onlyParent;

        /// <summary>
        /// Indica cuál es el tipo de agrupadores dentro de la lista de renglones
        /// </summary>
        private TTipoRenglon tipoAgrupador;

        /// <summary>
        /// This may be null. It is called once for every configured band, with that band's level.
        /// </summary>
        private AfterFormatReportDelegate afterFormatReportDelegate;


        /// <summary>
        /// Regresa una instancia de este servicio
        /// </summary>
        /// <param name="reportHost">El reporte host, se usa tanto para extraer el reporte que contendrá el WBS, así como para el ordenamiento y datasource del WBS</param>
        /// <param name="prefijoDataMember">El prefijo del dataMember de los agrupadores (casi siempre es "Agrupador")</param>
        /// <param name="aliasPrefijoDataMember">El alias del prefijo del dataMember del agrupador (contiene ya sea "ReportView" o "SpreadsheetView"</param>
        /// <param name="namePropertyAgrupador">El ancla para identificar botones o campos dentro del reporte que están relacionados con el Agrupador</param>
        /// <param name="aliasNamePropertyAgrupador">Es el alias del ancla, y es usado para ver si es un botón que está relacionado con el Agrupador, y por tanto se hace cill en el AfterFormatReport</param>
        /// <param name="renglonesPresupuesto">La lista de renglones que el WBS procesará</param>
        /// <param name="keySelector">El lambda que se usa para ordenar los renglones</param>
        /// <param name="tipoAgrupador">El tipo de enum de los renglones por el cuál se filtrarán los agrupadores del reporte</param>
        /// <param name="onlyParent">Indica si el WBS solo aparecerá en los renglones padres o también en los hijos</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public ServicioReportesWBS(ReportTelrovikBase reportHost, string prefijoDataMember, string aliasPrefijoDataMember, string namePropertyAgrupador, string aliasNamePropertyAgrupador, IList<TEntity> renglonesPresupuesto, Func<TEntity, int> keySelector, TTipoRenglon tipoAgrupador, bool onlyParent = false) : this(reportHost, reportHost, prefijoDataMember, aliasPrefijoDataMember, namePropertyAgrupador, aliasNamePropertyAgrupador, renglonesPresupuesto, keySelector, tipoAgrupador, onlyParent)
        {
        }

        /// <summary>
        /// Regresa una instancia de este servicio
        /// </summary>
        /// <param name="reportHost">El reporte host que contiene la configuración a utilizar durante la generación del Reporte WBS y ordenamiento de la grilla de renglones</param>
        /// <param name="reportWBS">El reporte que se convertirá a WBS</param>
        /// <param name="prefijoDataMember">El prefijo del dataMember de los agrupadores (casi siempre es "Agrupador")</param>
        /// <param name="aliasPrefijoDataMember">El alias del prefijo del dataMember del agrupador (contiene ya sea "ReportView" o "SpreadsheetView"</param>
        /// <param name="namePropertyAgrupador">El ancla para identificar botones o campos dentro del reporte que están relacionados con el Agrupador</param>
        /// <param name="aliasNamePropertyAgrupador">Es el alias del ancla, y es usado para ver si es un botón que está relacionado con el Agrupador, y por tanto se hace cill en el AfterFormatReport</param>
        /// <param name="renglonesPresupuesto">La lista de renglones que el WBS procesará</param>
        /// <param name="keySelector">El lambda que se usa para ordenar los renglones</param>
        /// <param name="tipoAgrupador">El tipo de enum de los renglones por el cuál se filtrarán los agrupadores del reporte</param>
        /// <param name="onlyParent">Indica si el WBS solo aparecerá en los renglones padres o también en los hijos</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ServicioReportesWBS(ReportTelrovikBase reportHost, XtraReportBase reportWBS, string prefijoDataMember, string aliasPrefijoDataMember, string namePropertyAgrupador, string aliasNamePropertyAgrupador, IList<TEntity> renglonesPresupuesto, Func<TEntity, int> keySelector, TTipoRenglon tipoAgrupador, bool onlyParent)
        {
            this.reportHost = reportHost;
            this.reportWBS = reportWBS;
            this.prefijoDataMember = prefijoDataMember;
            this.aliasPrefijoDataMember = aliasPrefijoDataMember;
            this.namePropertyAgrupador = namePropertyAgrupador;
            this.aliasNamePropertyAgrupador = aliasNamePropertyAgrupador;
            this.renglonesPresupuesto = renglonesPresupuesto;
            this.tipoAgrupador = tipoAgrupador;
            this.keySelector = keySelector;
            this.onlyParent = onlyParent;
        }

        /// <summary>
        /// Método que procesa el reporte
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void ProcesaReporteConWBS()
        {
            // Passing null means no callback runs for each band.
            ProcesaReporteConWBS(null);
        }

        /// <summary>
        /// Método que procesa el reporte
        /// </summary>
        /// <param name="afterFormatReportDelegate"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void ProcesaReporteConWBS(AfterFormatReportDelegate afterFormatReportDelegate)
        {
            // An empty list leaves the report unchanged. This also avoids Min throwing on an empty
            // sequence in GenerarWBS.
            if (renglonesPresupuesto.Count == 0)
            {
                return;
            }

            // Crea los wds
            GenerarWBS();

            // This may be null. Each band is then configured without a caller callback.
            this.afterFormatReportDelegate = afterFormatReportDelegate;

            // Crear la función utilizada por los agrupadores
            AgrupadorDeWBSFunction.ListaAgrupadores = renglonesPresupuesto.Where(HasGroups).ToList<IWBSReportableEntity>();

            // Crear las bandas de agrupadores si están disponibles en el reporte
            CreaBandasDeAgrupadores();
        }

        /// <summary>
        /// Genera el WBS de los renglones del reporte
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GenerarWBS()
        {
            // Obtenene un diccionario indicando cuál es el ancho en componentes del WBS por cada nivel
            anchosNiveles = ObtenerAnchoNiveles(renglonesPresupuesto);

            // Ahora se crean los renglones WBS
            GenerarWBS(renglonesPresupuesto, keySelector, tipoAgrupador, anchosNiveles);
        }

        /// <summary>
        /// Genera el WBS de los renglones del reporte
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GenerarWBS(IList<TEntity> renglonesPresupuesto, Func<TEntity, int> keySelector, TTipoRenglon tipoAgrupador)
        {
            // Min in the overload called below throws on an empty sequence, so an empty list must
            // return here.
            if (renglonesPresupuesto.Count == 0)
            {
                return;
            }

            // Obtenene un diccionario indicando cuál es el ancho en componentes del WBS por cada nivel
            IDictionary<int, int> anchosNiveles = ObtenerAnchoNiveles(renglonesPresupuesto);

            // Ahora se crean los renglones WBS
            GenerarWBS(renglonesPresupuesto, keySelector, tipoAgrupador, anchosNiveles);
        }

        /// <summary>
        /// Genera el WBS de los renglones del reporte
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void GenerarWBS(IList<TEntity> renglonesPresupuesto, Func<TEntity, int> keySelector, TTipoRenglon tipoAgrupador, IDictionary<int, int> anchosNiveles)
        {
            // Only rows at the lowest level present are numbered here, and that level may be
            // negative.
            var minNivel = renglonesPresupuesto.Min(r => r.Nivel);
            var agrupadores = renglonesPresupuesto.Where(r => r.Nivel == minNivel).OrderBy(keySelector).ToList();
            var cont = 0;
            foreach (var r in agrupadores)
            {
                cont++;
                // The code is the 1-based position among top-level rows in keySelector order,
                // left-padded to the digit count of the widest sibling group at that level. For
                // example, a maximum of 12 siblings gives width 2, so the codes run "01" to "12".
                // Every key is present because the widths come from this same list.
                r.WBS = cont.ToString().PadLeft(anchosNiveles[r.Nivel].ToString().Length, '0');
                // Ordena los componentes y les asigna su wbs
                CreaWbsEnHijos(renglonesPresupuesto, r, keySelector, tipoAgrupador, anchosNiveles);
            }
        }

        /// <summary>
        /// Método que obtiene un diccionario con el ancho que deberá tener cada nivel en el WBS
        /// </summary>
        /// <param name="renglonesPresupuesto"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static IDictionary<int, int> ObtenerAnchoNiveles(IList<TEntity> renglonesPresupuesto)
        {
            // For each level, this takes the largest number of rows that share one parent. For
            // example, if at level 2 parent A has 3 children and parent B has 14, then anchos[2] =
            // 14. Only the digit count of this value is used later.
            IDictionary<int, int> anchos = renglonesPresupuesto.GroupBy(r => new { Nivel = r.Nivel, Padre = r.RenglonPadre }).Select(g => new { level = g.Key.Nivel, c = g.Count() }).GroupBy(n => n.level).Select(gs => new { level = gs.Key, max = gs.Max(c => c.c) }).ToDictionary(k => k.level, k => k.max);
            return anchos;
        }
        
        /// <summary>
        /// Crea las bandas de los agrupadores y asigna los valores necesarios
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreaBandasDeAgrupadores()
        {
            // The report is left untouched unless it already has a group header band.
            if (!reportWBS.Bands.Contains(reportWBS.Bands[BandKind.GroupHeader]))
            {
                // El reporte no tiene la banda de agrupadores
                return;
            }

            // Las bandas de donde copiarán las demás
            GroupHeaderBand headerBand = (GroupHeaderBand)reportWBS.Bands.Cast<Band>().SingleOrDefault(b => string.Compare(b.Name, "EncabezadoDeAgrupador", true) == 0);

            // SingleOrDefault throws when two bands share this name ignoring case. The cast throws
            // when the band is not a GroupHeaderBand.
            if (headerBand == null)
            {
                throw new Exception("El reporte debe tener una banda llamada EncabezadoDeAgrupador");
            }

            // La banda de pie de agrupador
            GroupFooterBand footerBand = (GroupFooterBand)reportWBS.Bands.Cast<Band>().SingleOrDefault(b => string.Compare(b.Name, "PieDeAgrupador", true) == 0);

            if (footerBand == null)
            {
                throw new Exception("El reporte debe tener una banda llamada PieDeAgrupador");
            }

            int level = headerBand.Level;

            // Se obtienen los niveles de todos los renglones que aparecerán como agrupadores en el reporte
            var niveles = renglonesPresupuesto.Where(HasGroupsNumber).Select(r => r.Nivel).ToArray();
            // No row qualifies as a grouping row, so both template bands are hidden instead of
            // grouping on empty codes.
            if (!niveles.Any())
            {
                // Tristemente no hay renglones agrupadores s en el reporte, no sé por qué. En este caso haremos que de plano no aparezcan los encabezados de agrupador
                // ni los piese de agrupadors, y ya.
                headerBand.Visible = false;
                footerBand.Visible = false;

                return;
            }

            // The range comes from grouping rows only, not from every row in the list.
            int maxNivel = niveles.Max();
            int minNivel = niveles.Min();

            // El siguiente for no se ejecuta si el parametro onlyParent esta en true
            if (!onlyParent)
            {
                // Agrega en orden descendente las bandas de grupo a nivel WBS
                for (int levelAux = maxNivel - 1; levelAux >= minNivel; levelAux--)
                {
                    // The WBSn and Agrupadorn fields must exist before the copied controls are
                    // rebound to "Agrupadorn." in SetPropertiesToGroupHeaderBand.
                    CrearCamposCalculadosAgrupador(levelAux);

                    // Primero va el header
                    GroupHeaderBand banda = new GroupHeaderBand();

                    CopyPropertiesDeBand(headerBand, banda, levelAux);

                    // In XtraReports a higher Level puts a group band further from the detail. For
                    // example, with template level 0, maxNivel 3 and minNivel 1, outline level 2
                    // gets Level 1 and outline level 1 gets Level 2. The shallowest outline level
                    // is therefore outermost, and the template stays innermost for maxNivel.
                    banda.Level = level + maxNivel - levelAux;
                    reportWBS.Bands.Add(banda);

                    // Tag expressions are rebuilt on the copies first. Then SetPropertiesTo…Band
                    // rewrites any agrupador path those new bindings contain.
                    ProcesaCamposConExpresiones(banda);
                    // Ahora se setean las propiedades de cada banda (como la condición de visibilidad del agrupador en el header)
                    SetPropertiesToGroupHeaderBand(banda, levelAux);
                    this.afterFormatReportDelegate?.Invoke(banda, levelAux);

                    // Luego va el footer
                    GroupFooterBand footBand = new GroupFooterBand();
                    CopyPropertiesDeBand(footerBand, footBand, levelAux);

                    // The footer shares its header's Level so that each pair closes the same
                    // group.
                    footBand.Level = banda.Level;
                    reportWBS.Bands.Add(footBand);

                    ProcesaCamposConExpresiones(footBand);
                    SetPropertiesToGroupFooterBand(footBand, levelAux);
                    this.afterFormatReportDelegate?.Invoke(footBand, levelAux);
                }
            }           

            // The template bands are reused for the deepest level instead of being copied. When
            // onlyParent is true, they are the only group bands.
            CrearCamposCalculadosAgrupador(maxNivel);
            // Ahora se setean las propiedades de cada banda (como la condición de visibilidad del agrupador en el header)
            SetPropertiesToGroupHeaderBand(headerBand, maxNivel);
            this.afterFormatReportDelegate?.Invoke(headerBand, maxNivel);

            // Y hay que setear las propiedades que tendrá el footer de agrupador
            SetPropertiesToGroupFooterBand(footerBand, maxNivel);
            this.afterFormatReportDelegate?.Invoke(footerBand, maxNivel);
        }

        /// <summary>
        /// Se prepara la copia de bandas de agrupadores
        /// </summary>
        /// <param name="banda"></param>
        /// <param name="nivel"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetPropertiesToGroupHeaderBand(GroupHeaderBand banda, int nivel)
        {
            // This overwrites the name given by CopyPropertiesDeBand. bandaGrupo_BeforePrint reads
            // the level back from this exact form.
            banda.Name = string.Format("AGRUPADORHEADER_{0}", nivel < 0 ? string.Format("MENOS{0}", Math.Abs(nivel)) : nivel.ToString());

            // Se une por el campo calculado donde se vincula el WBS con el agrupador
            CalculatedField campoWbs = CrearCampoCalculadoNivelWBS(nivel);

            // Rows break whenever the level's WBS prefix changes. Sort order None keeps the row
            // order of the data source.
            banda.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField(campoWbs.Name, XRColumnSortOrder.None) });

            // Ahora se prepara el ocultar o mostrar cada agrupador en cada elemento
            if (nivel >= 0)
            {
                banda.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.bandaGrupo_BeforePrint);
            }
            else
            {
                // Bands for negative levels are never printed.
                banda.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.Banda_BeforePrint);
            }

            // Ahora que ya se copiaron todos los novísimos controles con el nuevo dataMember y el mismo bindingname, hay que revisar si alguno de ellos contiene la sección 
            // SeccionWbs1 o demás, y por tanto no fueron traducidos de esa manera. Lo que hay que hacer es revisar ese nuevo control y reemplazar el campo de SeccionWBS por
            // el nuevo, que calcula un diferente segmento de cada columna
            RevisaBindingsDeAgrupadorEnControl(banda, nivel);
        }

        /// <summary>
        /// Se prepara la copia de bandas de agrupadores
        /// </summary>
        /// <param name="banda"></param>
        /// <param name="nivel"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetPropertiesToGroupFooterBand(GroupFooterBand banda, int nivel)
        {
            banda.Name = string.Format("AGRUPADORFOOTER_{0}", nivel < 0 ? string.Format("MENOS{0}", Math.Abs(nivel)) : nivel.ToString());

            // Ahora se prepara el ocultar o mostrar cada agrupador en cada elemento
            if (nivel >= 0)
            {
                banda.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.bandaGrupo_BeforePrint);
            }
            else
            {
                banda.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.Banda_BeforePrint);
            }

            // Ahora que ya se copiaron todos los novísimos controles con el nuevo dataMember y el mismo bindingname, hay que revisar si alguno de ellos contiene la sección 
            // SeccionWbs1 o demás, y por tanto no fueron traducidos de esa manera. Lo que hay que hacer es revisar ese nuevo control y reemplazar el campo de SeccionWBS por
            // el nuevo, que calcula un diferente segmento de cada columna
            RevisaBindingsDeAgrupadorEnControl(banda, nivel);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void bandaGrupo_BeforePrint(object sender, PrintEventArgs e)
        {
            // The handler is attached to both header and footer bands, and both derive from
            // GroupBand.
            var bd = sender as GroupBand;

            var nc = bd.Name;
            // The level is parsed from the text after the first "_" of the name set in
            // SetPropertiesTo…Band. Names with "MENOS" would not parse, but only negative levels
            // get them, and those bands use Banda_BeforePrint instead.
            var nivel = Convert.ToInt32(nc.Substring(nc.IndexOf("_") + 1));

            var element = bd.Report.GetCurrentRow();
            var context = (this.reportHost.DataContext as DevExpress.Data.Browsing.DataContextBase);
            var props = context.GetItemProperties(element, String.Empty);
            var expronivel = CriteriaOperator.Parse(string.Format("{0}Nivel", prefijoDataMember));
            var evaluator = new ExpressionEvaluator(props, expronivel);
            // This unboxing cast requires the evaluated Nivel to be exactly Int32. Any other boxed
            // numeric type throws InvalidCastException.
            Int32 nivelactual = (Int32)evaluator.Evaluate(element);
            // A band prints only for rows deeper than the band's level. The row at that level or
            // above it hides the band.
            if (nivel >= nivelactual)
            {
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Banda_BeforePrint(object sender, PrintEventArgs e)
        {
            // This cancels unconditionally, whatever the current row holds.
            e.Cancel = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private CalculatedField CrearCampoCalculadoNivelWBS(int level)
        {
            CalculatedField campoWbs = new CalculatedField();

            campoWbs.DataMember = this.reportWBS.DataMember;

            // The prefix length is the sum of the digit widths of every level up to and including
            // this one, negative levels included. For example, widths {1:5, 2:14, 3:120} give
            // 1+2+3 chars, so level 2 takes 3 chars. Min with Len keeps Substring within shorter
            // codes.
            campoWbs.Expression = string.Format("Substring([{1}WBSAgrupador], 0, Min({0}, Len({1}WBSAgrupador)))", anchosNiveles.Where(p => p.Key <= level).Sum(p => p.Value.ToString().Length), prefijoDataMember);
            campoWbs.FieldType = DevExpress.XtraReports.UI.FieldType.String;
            // SetPropertiesToGroupHeaderBand runs once per level, so the level suffix keeps these
            // names unique. The expression is the same as that of "WBS" + level.
            campoWbs.Name = ServicioReportesWBSConstantes.SECCIONWBSPREFIX + (level < 0 ? string.Format("MENOS{0}", Math.Abs(level)) : level.ToString()); ;

            // The field goes to the host's collection even when reportWBS is a separate report.
            // Its DataMember is taken from reportWBS so the expression resolves against that
            // report's rows.
            this.reportHost.CalculatedFields.Add(campoWbs);

            return campoWbs;
        }

        /// <summary>
        /// Crea los campos calculados necesarios para poder a su vez crear la sección del WBS y los agrupadores
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CrearCamposCalculadosAgrupador(int level)
        {
            CalculatedField campoWbs = new CalculatedField();

            campoWbs.DataMember = reportWBS.DataMember;
            campoWbs.Name = "WBS" + (level < 0 ? string.Format("MENOS{0}", Math.Abs(level)) : level.ToString());
            campoWbs.Expression = string.Format("Substring([{1}WBSAgrupador], 0, Min({0}, Len({1}WBSAgrupador)))", anchosNiveles.Where(p => p.Key <= level).Sum(p => p.Value.ToString().Length), prefijoDataMember);
            campoWbs.FieldType = DevExpress.XtraReports.UI.FieldType.String;

            this.reportHost.CalculatedFields.Add(campoWbs);

            CalculatedField awbs = new CalculatedField();
            awbs.DataMember = reportWBS.DataMember;
            awbs.Name = "Agrupador" + (level < 0 ? string.Format("MENOS{0}", Math.Abs(level)) : level.ToString());
            // This wraps the level's WBS prefix in the custom function. Bindings rewritten to
            // "Agrupadorn." resolve through this field.
            awbs.Expression = string.Format("AgrupadorDeWBS([WBS{0}])", level < 0 ? string.Format("MENOS{0}", Math.Abs(level)) : level.ToString());

            this.reportHost.CalculatedFields.Add(awbs);
        }
        
        /// <summary>
        /// Valida si uno de los campos calculados tiene el campo de agrupador, y en caso de que así sea, lo modifica para usar el nuevo campo 
        /// calculado Agrupadorconnivel
        /// </summary>
        /// <param name="control"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RevisaBindingsDeAgrupadorEnControl(XRControl control, int nivel)
        {

            // Text with brackets is handled as embedded fields, and its DataBindings are then not
            // examined. The agrupador path under the alias is replaced with this level's Agrupador
            // field.
            if (control.Text.Contains("[") && control.Text.Contains("]"))
            {
                PlainTextMailMergeFieldInfosCalculator calculator = PlainTextMailMergeFieldInfosCalculator.Instance;
                var fieldInfos = calculator.CalcMailMergeFieldInfos(control.Text);
                Collection<string> strings = new Collection<string>();
                foreach (var info in fieldInfos)
                {
                    info.DisplayName = info.TrimmedFieldName.Replace(string.Format("{0}{1}.", this.aliasPrefijoDataMember, this.aliasNamePropertyAgrupador), string.Format("Agrupador{0}.", nivel < 0 ? string.Format("MENOS{0}", Math.Abs(nivel)) : nivel.ToString()));
                    strings.Add(calculator.PrepareString(info.ToString()));
                }
                // Stripping "DataMember." leaves field paths relative to the report's own data
                // member.
                control.Text = EmbeddedFieldsHelper.AssembleStringFromEmbeddedFields(control.Text, fieldInfos, strings);
                if (!string.IsNullOrEmpty(this.reportWBS.DataMember))
                {
                    control.Text = control.Text.Replace(String.Format("{0}.", this.reportWBS.DataMember), "");
                }
            }
            else if (control.DataBindings.Count > 0)
            {
                // ToArray takes a snapshot because bindings are removed and added inside the loop.
                // Changing the live collection during foreach would throw.
                foreach (XRBinding bind in control.DataBindings.Cast<XRBinding>().ToArray())
                {
                    if (bind.DataMember.IndexOf(string.Format("{0}.", namePropertyAgrupador)) > -1)
                    {
                        // El campo calculado está mapeando por medio del membro de datos relacionado con el agrupador, lo que sería incorrecto
                        // y se debe cambiar por un nuevo campo calculado
                        control.DataBindings.Remove(bind);
                        var dataMember = bind.DataMember.Replace(string.Format("{0}{1}.", prefijoDataMember, namePropertyAgrupador), string.Format("Agrupador{0}.", nivel < 0 ? string.Format("MENOS{0}", Math.Abs(nivel)) : nivel.ToString()));
                        // The replacement keeps the original property, source and format string,
                        // and changes only the data member.
                        XRBinding binding = new XRBinding(bind.PropertyName, bind.DataSource, dataMember, bind.FormatString);
                        control.DataBindings.Add(binding);
                    }
                    else if (bind.DataMember.IndexOf('.') >= 0)
                    {
                        var nombreDataMember = bind.DataMember.Substring(0, bind.DataMember.LastIndexOf('.'));
                        var nombreCampo = bind.DataMember.Substring(bind.DataMember.LastIndexOf('.') + 1);
                        // Matching ignores case under the invariant culture. SingleOrDefault
                        // throws if two calculated fields match.
                        CalculatedField campoCalculado = reportHost.CalculatedFields.Cast<CalculatedField>().SingleOrDefault(c => string.Compare(c.DataMember, nombreDataMember, true, System.Globalization.CultureInfo.InvariantCulture) == 0 && string.Compare(c.Name, nombreCampo, true, System.Globalization.CultureInfo.InvariantCulture) == 0);
                        if (campoCalculado != null && campoCalculado.Expression.IndexOf(string.Format("{0}.", this.namePropertyAgrupador)) > -1)
                        {
                            // El campo calculado está mapeando por medio del membro de datos relacionado con el agrupador, lo que sería incorrecto
                            // y se debe cambiar por un nuevo campo calculado
                            CalculatedField campo = new CalculatedField(campoCalculado.DataSource, campoCalculado.DataMember);
                            campo.Expression = campoCalculado.Expression.Replace(string.Format("{0}{1}.", prefijoDataMember, namePropertyAgrupador), string.Format("Agrupador{0}.", nivel < 0 ? string.Format("MENOS{0}", Math.Abs(nivel)) : nivel.ToString()));
                            // The clone gets a per-level name, so each band binds its own copy and
                            // the original field stays as it was for the template.
                            campo.Name = string.Format("{0}_{1}", campoCalculado.Name, nivel < 0 ? string.Format("MENOS{0}", Math.Abs(nivel)) : nivel.ToString());
                            this.reportHost.CalculatedFields.Add(campo);
                            control.DataBindings.Remove(bind);
                            control.DataBindings.Add(new XRBinding(bind.PropertyName, null, nombreDataMember + "." + campo.Name, bind.FormatString));
                        }
                    }
                }
            }

            // Recursion into children runs after this control's own text and bindings are handled.
            foreach (XRControl ctrl in control.Controls)
            {
                RevisaBindingsDeAgrupadorEnControl(ctrl, nivel);
            }
        }

        /// <summary>
        /// Copia las propiedades de una banda a otra
        /// </summary>
        /// <param name="sourceBand">La banda original</param>
        /// <param name="targetBand">La banda hacia la cual se copiarán las propiedades de la banda original</param>
        /// <param name="nivel">El nivel de WBS que lleva la banda que se está copiando</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CopyPropertiesDeBand(Band sourceBand, Band targetBand, int nivel)
        {
            this.reportHost.ServicioTraduccionBaseAReporte.CopyProperties(sourceBand, targetBand, true);
            // The level suffix keeps the names of copied controls distinct across levels.
            targetBand.Name = string.Format("{0}_{1}", sourceBand.Name, nivel < 0 ? string.Format("MENOS{0}", Math.Abs(nivel)) : nivel.ToString());

            CopiaControles(sourceBand, targetBand, nivel);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CopyPropertiesDeTabla(XRTable source, XRTable target, int nivel)
        {
            this.reportHost.ServicioTraduccionBaseAReporte.CopyProperties(source, target, true);
            target.Name = string.Format("{0}_{1}", source.Name, nivel < 0 ? string.Format("MENOS{0}", Math.Abs(nivel)) : nivel.ToString());
            // BeginInit and EndInit bracket the rebuild of rows and cells. AdjustSize runs before
            // EndInit.
            target.BeginInit();
            // Tenemos que copiar todos los controles que hay dentro de la tabla
            foreach (XRTableRow row in source.Rows)
            {
                XRTableRow nuevaRow = new XRTableRow();
                // The row is added to the target table before its size and cells are set.
                target.Rows.Add(nuevaRow);
                nuevaRow.WidthF = row.WidthF;
                nuevaRow.HeightF = row.HeightF;
                foreach (XRTableCell cell in row.Cells)
                {
                    XRTableCell nuevaCell = new XRTableCell();
                    nuevaRow.Cells.Add(nuevaCell);

                    this.reportHost.ServicioTraduccionBaseAReporte.CopyProperties(cell, nuevaCell, true);
                    nuevaCell.Name = string.Format("{0}_{1}", cell.Name, nivel < 0 ? string.Format("MENOS{0}", Math.Abs(nivel)) : nivel.ToString());

                    CopiaControles(cell, nuevaCell, nivel);
                }
            }

            target.AdjustSize();
            target.EndInit();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CopiaControles(XRControl sourceControl, XRControl targetControl, int nivel)
        {
            foreach (XRControl c in sourceControl.Controls)
            {
                // Controls whose name contains "LabelSummary" are not copied. Such labels
                // therefore appear only on the template bands.
                if (!c.Name.Contains("LabelSummary"))
                {
                    // Se omiten controles con el nombre ya definido, para que no interfieran con la funcionalidad y se agregan a la lista para su copia
                    XRControl newControl = (XRControl)c.GetType().GetConstructor(new Type[] { }).Invoke(null);

                    // The new control is attached before its properties are copied.
                    targetControl.Controls.Add(newControl);

                    // Only tables have their child rows and cells walked here. Other controls go
                    // through CopyProperties alone.
                    if (c is XRTable)
                    {
                        CopyPropertiesDeTabla((XRTable)c, (XRTable)newControl, nivel);
                    }
                    else
                    {
                        this.reportHost.ServicioTraduccionBaseAReporte.CopyProperties(c, newControl, true);
                        newControl.Name = string.Format("{0}_{1}", c.Name, nivel < 0 ? string.Format("MENOS{0}", Math.Abs(nivel)) : nivel.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Función que copia los campos que tienen expresiones en su campo Tag a una banda especificada
        /// </summary>
        /// <param name="band"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcesaCamposConExpresiones(Band band)
        {
            // ToList takes a snapshot because the bindings of each label change inside the loop.
            // Only labels with a non-empty string Tag are touched.
            foreach (XRLabel lb in band.AllControls<XRLabel>().ToList())
            {
                if (lb.Tag is string && !string.IsNullOrEmpty((string)lb.Tag))
                {
                    string formatStringText = "";
                    XRBinding xRBinding;
                    // The format string is captured before Clear, from the Text binding or else
                    // from the summary. The rebuilt binding keeps that format.
                    if ((xRBinding = lb.DataBindings["Text"]) != null)
                    {
                        formatStringText = xRBinding.FormatString;
                    }
                    else if (lb.Summary != null)
                    {
                        formatStringText = lb.Summary.FormatString;
                    }
                    // Limpiamos los binding del XRLabel
                    lb.DataBindings.Clear();
                    this.reportHost.ServicioTraduccionBaseAReporte.CreateBindingForExpression(lb, (string)lb.Tag, formatStringText);
                }
            }
        }

        /// <summary>
        /// Revisa si un renglón es un agrupador o tiene un nivel negativo
        /// </summary>
        /// <param name="r">El renglón que se evalúa si tiene un agrupador o no</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool HasGroups(TEntity r)
        {
            // A row counts as a grouping row if its Tipo matches tipoAgrupador or its level is
            // below zero.
            return r.Tipo.Equals(tipoAgrupador) || Convert.ToInt32(r.Nivel) < 0;
        }

        /// <summary>
        /// Revisa si los agrupadores de un renglón coinciden con el agrupador buscado
        /// </summary>
        /// <param name="r">El renglón que se evaluará</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool HasGroupsNumber(TEntity r)
        {
            // The rule is the same as in HasGroups. This one selects the levels that get bands.
            return r.Tipo.Equals(tipoAgrupador) || Convert.ToInt32(r.Nivel) < 0;
        }
    }
}
