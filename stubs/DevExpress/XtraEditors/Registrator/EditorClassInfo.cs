// Stand-in for DevExpress XtraEditors.Registrator: EditorClassInfo, a registered editor type and its settings type.
using System;
using System.Drawing;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors.Registrator
{
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image)
        {
            Name = name;
            PropertiesType = propertiesType;
        }

        public string Name { get; }

        public Type PropertiesType { get; }
    }
}
