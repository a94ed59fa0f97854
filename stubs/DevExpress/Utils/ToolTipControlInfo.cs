// Stand-in for DevExpress Utils: ToolTipControlInfo, the object a tool tip is shown for and its text.
namespace DevExpress.Utils
{
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public object Object { get; }

        public string Text { get; }
    }
}
