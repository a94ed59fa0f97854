// Stand-in for SpreadsheetGear: a sheet's print settings; margins in points.
using NPOI.SS.UserModel;

namespace SpreadsheetGear
{
    public class PageSetup
    {
        readonly ISheet sheet;

        internal PageSetup(ISheet sheet)
        {
            this.sheet = sheet;
        }

        public double TopMargin { get => Get(MarginType.TopMargin); set => Set(MarginType.TopMargin, value); }

        public double BottomMargin { get => Get(MarginType.BottomMargin); set => Set(MarginType.BottomMargin, value); }

        public double LeftMargin { get => Get(MarginType.LeftMargin); set => Set(MarginType.LeftMargin, value); }

        public double RightMargin { get => Get(MarginType.RightMargin); set => Set(MarginType.RightMargin, value); }

        public PageOrientation Orientation
        {
            get => sheet.PrintSetup.Landscape ? PageOrientation.Landscape : PageOrientation.Portrait;
            set => sheet.PrintSetup.Landscape = value == PageOrientation.Landscape;
        }

        public PaperSize PaperSize
        {
            get => (PaperSize)sheet.PrintSetup.PaperSize;
            set => sheet.PrintSetup.PaperSize = (short)value;
        }

        double Get(MarginType margin)
        {
            return sheet.GetMargin(margin) * 72;
        }

        void Set(MarginType margin, double points)
        {
            sheet.SetMargin(margin, points / 72);
        }
    }
}
