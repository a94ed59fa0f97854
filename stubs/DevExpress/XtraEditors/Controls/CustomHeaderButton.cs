// Stand-in for DevExpress XtraEditors.Controls: CustomHeaderButton, a button in a group's caption.
namespace DevExpress.XtraEditors.Controls
{
    public class CustomHeaderButton : EditorButton
    {
        public CustomHeaderButton(ButtonPredefines kind)
            : base(kind)
        {
        }
    }
}
