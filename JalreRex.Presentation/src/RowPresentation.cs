/*
 * Holds one row's display format: caption, tree level, font, text and background colours,
 * visibility, values and basic condition formats. It links back to its owning control presentation
 * and uses an integer Oid as its stored identity. Clone and EvictToCopy both zero the Oid, so a
 * copy carries no stored identity. Label and BackgroundColor expose Caption and BackColor again
 * under other names, the latter as an ARGB int.
 */
namespace JalreRex.Presentation
{
	#region using directives

	using System;
	using System.Collections.Generic;
	using System.Drawing;

	using JalreRex.Presentation.Reporting;

	using NHibernate;
	using NHibernate.Proxy;

	using Jalrerex.Commons.Services.Utility;
    using Newtonsoft.Json;

    #endregion

    /// <summary>
    /// Descripción breve de RowPresentation.
    /// </summary>
    [Jalrerex.Commons.Services.Utility.UndoService.NotUndoableClass]
    public class RowPresentation : ICloneable
    {
        #region Members

		private int oid;
        private ControlPresentation controlPresentation;
        private string caption;
        private int level;
        private Font font;
        private Color color;
        private Color backColor;
        private bool visible;
        private object values;
        /// <summary>
        /// Starts as an empty list, so a new row has no null condition list unless the setter
        /// assigns one.
        /// </summary>
        private IList<ConditionFormat.BasicCondition> basicConditionFormats = new List<ConditionFormat.BasicCondition>();

        #endregion Members

        #region Constructors

		/// <summary>
		/// Parameterless constructor used by Json.NET deserialization and by Clone.
		/// </summary>
		[JsonConstructor]
		protected RowPresentation()
        {
        }

        /// <summary>
        /// A row format with no control presentation: text colour, background and font.
        /// </summary>
        public RowPresentation(Color color, Color backColor, Font font)
        {
            // Leaves controlPresentation null, level 0 and visible false.
            this.color = color;
            this.backColor = backColor;
            this.font = font;
        }

        public RowPresentation(TreeControlPresentation controlPresentation, int level)
        {
			this.controlPresentation = controlPresentation;
            Level = level;
        }

        #endregion Constructors

      

        #region Properties

		/// <summary>
		/// Excluded from JSON, so serialized rows carry no database identity.
		/// </summary>
		[JsonIgnore]
		public virtual int Oid
		{
			get { return oid; }
			set { oid = value; }
		}

		public virtual ControlPresentation ControlPresentation
		{
			get { return controlPresentation; }
			set { controlPresentation = value; }
		}
        
        public virtual string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        public virtual int Level
        {
            get { return level; }
            set { level = value; }
        }

		public virtual Font Font
		{
			get { return font; }
			set { font = value; }
		}

		/// <summary>
		/// Whether the row's font is bold.
		/// </summary>
		public virtual bool Bold
		{
			// A null font counts as not bold.
			get { return Font != null && Font.Bold; }
		}

		public virtual Color Color
		{
			get { return color; }
			set { color = value; }
		}

		public virtual Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}

		/// <summary>La etiqueta del renglón (Caption).</summary>
		public virtual string Label
		{
			get { return Caption; }
			set { Caption = value; }
		}

		/// <summary>El color de fondo como número ARGB (BackColor).</summary>
		public virtual int BackgroundColor
		{
			// Stores the colour as a signed ARGB int: opaque red (0xFFFF0000) is -65536, and
			// setting -65536 gives opaque red back.
			get { return BackColor.ToArgb(); }
			set { BackColor = Color.FromArgb(value); }
		}

		public virtual bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		public virtual object Values
		{
			get { return values; }
			set { values = value; }
		}

		public virtual IList<ConditionFormat.BasicCondition> BasicConditionFormats
		{
			get { return basicConditionFormats; }
			set { basicConditionFormats = value; }
		}
        #endregion Properties

        #region ICloneable
        /// <summary>
        /// Retorna una copia de la fila Presentación
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
			// Shallow copy: font, values and controlPresentation are shared with the original, and
			// oid is zeroed. The copy keeps the empty condition-format list from the field
			// initializer.
			RowPresentation presentation = new RowPresentation();

			presentation.oid = 0;
			presentation.controlPresentation = controlPresentation;
            presentation.caption = caption;
            presentation.level = level;
            presentation.font = font;
            presentation.color = color;
            presentation.backColor = backColor;
            presentation.visible = visible;
            presentation.values = values;
            return presentation;
        }

        #endregion ICloneable

        #region Métodos Públicos
        #region Cambiar Presentación
        public virtual void ChangePresentation(Font newFont, Color newColor, Color newBackColor)
        {
            Font = newFont;
            Color = newColor;
            BackColor = newBackColor;
        }
        #endregion Cambiar Presentation

        /// <summary>
        /// Desvincula la fila de su identidad persistida para poder copiarla.
        /// </summary>
        protected internal virtual void EvictToCopy()
        {
            // Clears only the identity, and does so in place, whereas Clone leaves the original
            // untouched.
            oid = 0;
        }
        #endregion Métodos Públicos
    }
}
