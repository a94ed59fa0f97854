/*
 * Keeps a tree view's presentation as a list of row presentations keyed by level, plus toolbar
 * command values by bar item name. Both public constructors seed rows for levels 0, 1 and 2. Each
 * added row first receives an equality condition on the Concepto field against its Values, and is
 * then appended to Rows. Cloning uses the inherited Copy with a fresh instance built from the same
 * view and presentation names.
 */
using Jalrerex.Commons.Services.Utility.UndoService;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;


namespace JalreRex.Presentation
{
    [NotUndoableClass]
    public class TreeControlPresentation : ControlPresentation
    {
        public TreeControlPresentation(string viewName) : base (viewName)
        {
            this.AddDefaultRows();
        }

        public TreeControlPresentation(string viewName, string presentationName) : base(viewName, presentationName)
        {
            this.AddDefaultRows();
        }

        /// <summary>
        /// Unlike the public constructors, this one adds no default rows, so Rows stays null until
        /// it is assigned.
        /// </summary>
        [JsonConstructor]
        protected TreeControlPresentation()
        {
        }

        private IList<RowPresentation> rows;

        public virtual IList<RowPresentation> Rows
        {
            get { return rows; }
            protected set { rows = value; }
        }

        public override IList<RowPresentation> RowPresentations => Rows;

        /// <summary>
        /// The values of the view's toolbar commands (scale, bar theme...), by bar item name.
        /// </summary>
        public virtual IDictionary<string, object> ConfiguracionComandos { get; set; } = new Dictionary<string, object>();

        /// <summary>
        /// There is no duplicate check, so a second row for an existing level is appended.
        /// GetPresentationForLevel then still returns the earlier row.
        /// </summary>
        public virtual RowPresentation AddRowPresentation(int level)
        {
            RowPresentation rowPresentation =
            rowPresentation = new RowPresentation(this, level);
            rowPresentation.Level = level;
            rowPresentation.Visible = true;
         
            this.AddRowPresentation(rowPresentation);
            this.rows.Add(rowPresentation);

            return rowPresentation;
        }

        /// <summary>
        /// EvictToCopy runs on the row before it leaves Rows. A row that is not in the list leaves
        /// Rows unchanged.
        /// </summary>
        public virtual void RemoveRowPresentation(RowPresentation rowPresentation)
        {
            rowPresentation.EvictToCopy();
            this.rows.Remove(rowPresentation);
        }

        public override object Clone()
        {
            return this.Copy<TreeControlPresentation>();
        }

        /// <summary>
        /// Goes through the public constructor, so the clone target starts with its own three
        /// default rows.
        /// </summary>
        protected override ControlPresentation CreateControlPresentationForClone()
        {
            return new TreeControlPresentation(this.ViewName, this.PresentationName);
        }

        protected internal override void EvictToCopy()
        {
            base.EvictToCopy();
        }

        /// <summary>
        /// Returns the first row at that level, or null when no row matches.
        /// </summary>
        public virtual RowPresentation GetPresentationForLevel(int level)
        {
            RowPresentation rowPresentation =
            this.Rows.FirstOrDefault(r => r.Level == level);

            return rowPresentation;
        }

        protected virtual void AddRowPresentation(RowPresentation rowPresentation)
        {
            var format = new ConditionFormat.BasicCondition();
            format.TargetField = "Concepto";
            format.Value = rowPresentation.Values;

            rowPresentation.BasicConditionFormats.Add(format);
        }

        /// <summary>
        /// Must run before AddRowPresentation(int), because it creates the list that method appends
        /// to. It then seeds levels 0, 1 and 2 in that order.
        /// </summary>
        private void AddDefaultRows()
        {
            this.rows = new List<RowPresentation>();
            this.AddRowPresentation(0);
            this.AddRowPresentation(1);
            this.AddRowPresentation(2);
        }
    }
}
