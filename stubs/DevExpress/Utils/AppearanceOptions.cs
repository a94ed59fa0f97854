// Stand-in for DevExpress Utils: AppearanceOptions, which parts of an appearance are in use.
namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }

        public bool UseForeColor { get; set; }

        public bool UseFont { get; set; }

        public bool UseTextOptions { get; set; }

        public void Assign(AppearanceOptions source)
        {
            UseBackColor = source.UseBackColor;
            UseForeColor = source.UseForeColor;
            UseFont = source.UseFont;
            UseTextOptions = source.UseTextOptions;
        }
    }
}
