// Stand-in for DevExpress XtraEditors: RepositoryItem, the settings an editor (or a grid's in-place
// editor) is built from. An editor applies them when Changed is raised.
using System;
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;
        private int initCount;

        public string Name { get; set; }

        public bool AutoHeight { get; set; } = true;

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnChanged(); }
        }

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public FormatInfo EditFormat { get; } = new FormatInfo();

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public BorderStyles BorderStyle { get; set; }

        public bool AllowFocused { get; set; } = true;

        public bool UseParentBackground { get; set; }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public bool Enabled { get; set; } = true;

        public event EventHandler Changed;

        /// <summary>The name the editor of these settings is registered under.</summary>
        public virtual string EditorTypeName => GetType().Name.Replace("RepositoryItem", string.Empty);

        public bool IsDesignMode => DesignMode;

        public virtual BaseEditViewInfo CreateViewInfo()
        {
            return new BaseEditViewInfo(this);
        }

        public void BeginUpdate()
        {
            BeginInit();
        }

        public void EndUpdate()
        {
            EndInit();
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
            {
                OnChanged();
            }
        }

        /// <summary>
        /// This stub copies only ReadOnly and AutoHeight; DevExpress copies all the settings of the
        /// item.
        /// </summary>
        public virtual void Assign(RepositoryItem item)
        {
            readOnly = item.readOnly;
            AutoHeight = item.AutoHeight;
            OnChanged();
        }

        /// <summary>The text the editor shows for a value, through DisplayFormat.</summary>
        public virtual string DisplayText(object value)
        {
            return DisplayFormat.GetDisplayText(value);
        }

        protected void OnChanged()
        {
            if (initCount == 0)
            {
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
