// Stand-in for DevExpress XtraEditors.Registrator: EditorRegistrationInfo, the registry of custom editors;
// an editor whose EditorTypeName is registered takes its settings from the registered type.
using System;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Registrator
{
    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();

        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();

        /// <summary>A new settings object of the editor registered under a name, or null.</summary>
        internal RepositoryItem CreateRepositoryItem(string editorTypeName)
        {
            EditorClassInfo info = Editors[editorTypeName];
            return info == null ? null : (RepositoryItem)Activator.CreateInstance(info.PropertiesType);
        }
    }
}
