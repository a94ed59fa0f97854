/*
 * Shrinks report layouts horizontally so that banded content fits the printable page width.
 * FitReport and FitReportHeader compute that width from the page size, orientation and margins.
 * Each band then gets a scale factor from the rightmost edge of its visible, non-excluded direct
 * controls. A factor above 1 moves and narrows each non-excluded control and its descendants, and
 * can also shrink fonts. Cross-band lines placed directly in a band are resized against their end
 * band whenever the factor is not 1. The exclusion array is matched by control name at each level.
 */
using System;
using System.Drawing;
using System.Linq;
using DevExpress.XtraReports.UI;

namespace JalreRex.Commons.Services.Reporting {
    public class AjusteControlesReporteService  {        
        /// <summary>
        /// The page header is used when the report has one, otherwise the report header, and fonts
        /// are never scaled on this path.
        /// </summary>
        public void FitReportHeader(XtraReport reporte, int numPages, string[] nameControlExclusiones) {
            Band header = (reporte.Bands[BandKind.PageHeader] ?? reporte.Bands[BandKind.ReportHeader]);
            var pageWidth = GetPageWidth(reporte);
            FitControlsInBand(header, pageWidth, nameControlExclusiones, false);
            ReplicateHeaderInPages(header, pageWidth, numPages);
        }

        private void ReplicateHeaderInPages(Band header, int pageWidth, int numPages) {
        }

        public void FitReport(XtraReport report, int numPages, string[] nameControlExclusiones, bool scaleFont) {
            int pageWitdh = GetPageWidth(report);
            FitBandsInReport(report, pageWitdh, nameControlExclusiones, scaleFont);
        }

        private void FitBandsInReport(XtraReportBase report, int pageWidth, string[] nameControlExclusiones, bool scaleFont) {
            foreach (Band band in report.Bands) {
                // Margin bands are skipped. Every other band gets its own factor, measured from
                // its own controls.
                if (band.BandKind != BandKind.TopMargin
                    && band.BandKind != BandKind.BottomMargin) {
                    FitControlsInBand(band, pageWidth, nameControlExclusiones, scaleFont);
                }
            }
        }

        private void FitControlsInBand(Band band, int pageWidth, string[] nameControlExclusiones,
            bool scaleFont) {
            var factor = GetScaleFactor(band, pageWidth, nameControlExclusiones);
            FitControlsInBand(band, factor, nameControlExclusiones,  scaleFont);
        }


        /// <summary>
        /// When the rightmost edge passes the page width, 5 is taken from both values before
        /// dividing. An edge at 805 on a 605 page gives 800/600, about 1.33. An edge short of the
        /// page gives a ratio below 1, which leaves controls alone and only reaches cross-band
        /// lines. An exact fit gives 1.
        /// </summary>
        private float GetScaleFactor(Band band, int pageWidth, string[] nameControlExclusiones) {
            float rightLocation = 0f;
            var leftLocation = FarthestVisibleControlLocation(band, nameControlExclusiones);
            rightLocation = FarthestVisibleControlLocation(band, nameControlExclusiones);
            float farthestVisibleControlLocation =Math.Min(leftLocation, rightLocation);
            float factor = 1f;
            if (farthestVisibleControlLocation > pageWidth)
                factor = (farthestVisibleControlLocation-5) / (pageWidth-5);
            else if(rightLocation<pageWidth)
                factor = rightLocation / pageWidth;
            return factor;
        }

        /// <summary>
        /// The non-excluded controls of the band, when they overflow the page, and the cross-band
        /// lines that sit directly in the band are refitted here.
        /// </summary>
        private void FitControlsInBand(Band band, float factor, string[] nameControlExclusiones,  bool scaleFont) {
            // Controls move only when the factor exceeds 1, so content narrower than the page is
            // not stretched.
            foreach (XRControl control in band.Controls)
                if (factor > 1f && nameControlExclusiones.All(item => control.Name != item))
                    FitControl(control, factor, nameControlExclusiones, scaleFont);
            // Cross-band lines are handled whatever the factor, but only those placed directly in
            // this band.
            var cbLineList = band.Controls.OfType<XRCrossBandLine>().ToList();
            foreach (var cbLine in cbLineList) FitCbLine(cbLine, factor);
        }

        private float FarthestVisibleControlLocation(Band band, string[] nameControlExclusiones) {
            return FarthestVisibleControlLocationInControl(band, nameControlExclusiones);
        }

        /// <summary>
        /// Only direct children are measured, not nested ones. With none left after filtering, the
        /// result is 0.
        /// </summary>
        public static float FarthestVisibleControlLocationInControl(XRControl parentControl, string[] nameControlExclusiones) {
            var controlLocations = parentControl.Controls.Cast<XRControl>()
                .Where(c => c.Visible).Where(c => nameControlExclusiones.All(item => c.Name != item)).Select(c => (c.WidthF + c.LeftF)).ToList();
            return controlLocations.Any() ? controlLocations.Max() : 0f;
            }

        /// <summary>
        /// The line's width is cut by the amount the end band's right edge would shrink. For an end
        /// band at left 0 and width 650 with factor 1.3, the target is 500, so a 600-wide line
        /// becomes 450 and its start moves to the band's left. The border is set to 2 even when the
        /// factor is 1.
        /// </summary>
        private void FitCbLine(XRCrossBandLine cbLine, float factor) {
            var parent = (XRControl)cbLine.EndBand;
            var relativeSB = CalculateParentAbsoluteLeft(parent) + parent.WidthF;//Ubicación de la linea dentro de la pagina, depende de su padre.
            var relativeInici = cbLine.LeftF - parent.LeftF;
            cbLine.BorderWidth = 2;
            switch (factor) {
                case 1f:
                    break;
                default:
                    var ampladaDesitjada = (relativeSB / factor);
                    var diferencia = ampladaDesitjada - parent.WidthF;
                    cbLine.WidthF = cbLine.WidthF + diferencia;
                    cbLine.EndPointF = new PointF(cbLine.WidthF, cbLine.EndPointF.Y);
                    cbLine.LeftF = parent.LeftF;
                    break;
            }
        }

        /// <summary>
        /// A control with no parent returns its own LeftF; otherwise the LeftF values up its parent
        /// chain are summed.
        /// </summary>
        private float CalculateParentAbsoluteLeft(XRControl control) {
            if (control.Parent == null)
                return control.LeftF;
            else
                return CalculateAbsoluteLeftF(control);
        }

        private float CalculateAbsoluteLeftF(XRControl control) {
            if (((XRControl)control.Parent).Parent == null)
                return ((XRControl)control.Parent).LeftF + control.LeftF;
            else
                return ((XRControl)control.Parent).LeftF + CalculateAbsoluteLeftF(((XRControl)control.Parent));
        }

        private void FitControl(XRControl control, float factor, string[] nameControlExclusiones, bool scaleFont) {
            switch (factor) {
                case 1f:
                    break;
                default:
                    // Width is divided by the factor and rounded up through decimal, so a width of
                    // 101 with factor 2 becomes 51.
                    if (control.GetType() != typeof(XRCrossBandLine) && control.GetType() != typeof(Band)) {
                        // Left edges are compressed toward x = 82 rather than 0: a control at 282
                        // with factor 2 lands at 182, and one at 82 stays put.
                        int it = 82; //Empreso la X
                        control.LeftF = it + ((control.LeftF - it) * (1 / factor)); //borde izquierdo

                        //Escalem només el width
                        control.Width = (int)Math.Ceiling((decimal)(control.WidthF) * (decimal)(1 / (decimal)factor));

                        #region Font
                        // The font is rebuilt from its family and size only, so 10pt with factor
                        // 1.25 becomes 8pt. Shapes, rich text, pictures, tables, page info, charts
                        // and subreports keep their fonts.
                        if (scaleFont && control.GetType() != typeof(XRShape) && control.GetType() != typeof(DevExpress.XtraReports.UI.XRRichText) && control.GetType() != typeof(XRPictureBox) && control.GetType() != typeof(XRTable) &&
                            control.GetType() != typeof(DevExpress.XtraReports.UI.XRPageInfo) && control.GetType() != typeof(DevExpress.XtraReports.UI.XRChart) && control.GetType() != typeof(DevExpress.XtraReports.UI.XRSubreport))
                            control.Font = new Font(control.Font.FontFamily, control.Font.Size / factor);
                        #endregion
                    }


                    // Children are recursed into even when the parent itself was skipped by type.
                    // An excluded child keeps its whole subtree unchanged.
                    if (control.Controls != null) {
                        foreach (XRControl child in control.Controls)
                            if (nameControlExclusiones.All(item => child.Name != item)) {
                                FitControl(child, factor, nameControlExclusiones, scaleFont);
                            }
                    }
                    break;
            }
        }
        /// <summary>
        /// Landscape reports use PageHeight as the width. Margins are then subtracted, so 1100 with
        /// margins of 100 and 100 leaves 900.
        /// </summary>
        private int GetPageWidth(XtraReport reporte) {
            int pageWidth = reporte.PageWidth;
            if (reporte.Landscape) {
                pageWidth = reporte.PageHeight;
            }
            pageWidth = pageWidth - reporte.Margins.Left - reporte.Margins.Right;
            return pageWidth;
        }
    }
}
