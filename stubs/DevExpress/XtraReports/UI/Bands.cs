// Stand-in for DevExpress XtraReports (not served by any registry): the bands of a report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraReports.UI
{
    public enum BandKind
    {
        None, TopMargin, ReportHeader, PageHeader, GroupHeader, Detail, DetailReport, GroupFooter,
        PageFooter, ReportFooter, BottomMargin, SubBand
    }

    public enum PageBreak { None, BeforeBand, BeforeBandExceptFirstEntry, AfterBand, AfterBandExceptLastEntry }

    public abstract class Band : XRControl
    {
        protected Band()
        {
            SubBands = new SubBandCollection(this);
        }

        public abstract BandKind BandKind { get; }
        public PageBreak PageBreak { get; set; }
        public SubBandCollection SubBands { get; }
        public bool Expanded { get; set; } = true;
        public override float WidthF { get => Report is XtraReport r ? r.PageWidth - r.Margins.Left - r.Margins.Right : base.WidthF; set => base.WidthF = value; }
        /// <summary>The report the band is in; a report is its own.</summary>
        public override XtraReportBase Report => this as XtraReport ?? Parent as XtraReportBase;
    }

    public class SubBand : Band
    {
        public override BandKind BandKind => BandKind.SubBand;
        public override XtraReportBase Report => (Parent as Band)?.Report;
    }

    public class SubBandCollection : CollectionBase
    {
        private readonly Band owner;

        public SubBandCollection(Band owner) { this.owner = owner; }

        public SubBand this[int index] => (SubBand)List[index];

        public SubBand this[string name] => InnerList.Cast<SubBand>().FirstOrDefault(b => b.Name == name);

        public int Add(SubBand band) => List.Add(band);

        public void AddRange(SubBand[] bands) { foreach (var b in bands) Add(b); }

        public void Remove(SubBand band) => List.Remove(band);

        public bool Contains(SubBand band) => List.Contains(band);

        protected override void OnInsertComplete(int index, object value) => ((SubBand)value).Parent = owner;
    }

    public class HierarchyPrintOptions
    {
        public float Indent { get; set; }
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public string ChildListFieldName { get; set; }
    }

    public class DetailBand : Band
    {
        public override BandKind BandKind => BandKind.Detail;
        public GroupFieldCollection SortFields { get; } = new GroupFieldCollection();
        public HierarchyPrintOptions HierarchyPrintOptions { get; } = new HierarchyPrintOptions();
        public bool KeepTogetherWithDetailReports { get; set; }
    }

    public abstract class GroupBand : Band
    {
        public int Level { get; set; }
        /// <summary>
        /// RepeatEveryPage has no effect in this stub, since the engine never reads it. XtraReports
        /// prints the group header again at the top of each page the group continues on.
        /// </summary>
        public bool RepeatEveryPage { get; set; }
    }

    public class GroupHeaderBand : GroupBand
    {
        public override BandKind BandKind => BandKind.GroupHeader;
        public GroupFieldCollection GroupFields { get; } = new GroupFieldCollection();
    }

    public class GroupFooterBand : GroupBand
    {
        public override BandKind BandKind => BandKind.GroupFooter;
        /// <summary>
        /// PrintAtBottom has no effect here, and the same holds for the report footer's.
        /// XtraReports moves such a footer to the bottom of its page.
        /// </summary>
        public bool PrintAtBottom { get; set; }
    }

    public abstract class PageBand : Band
    {
    }

    public class PageHeaderBand : PageBand
    {
        public override BandKind BandKind => BandKind.PageHeader;
    }

    public class PageFooterBand : PageBand
    {
        public override BandKind BandKind => BandKind.PageFooter;
    }

    public abstract class MarginBand : Band
    {
    }

    public class TopMarginBand : MarginBand
    {
        public override BandKind BandKind => BandKind.TopMargin;
    }

    public class BottomMarginBand : MarginBand
    {
        public override BandKind BandKind => BandKind.BottomMargin;
    }

    public class ReportHeaderBand : Band
    {
        public override BandKind BandKind => BandKind.ReportHeader;
    }

    public class ReportFooterBand : Band
    {
        public override BandKind BandKind => BandKind.ReportFooter;
        public bool PrintAtBottom { get; set; }
    }

    public class BandCollection : CollectionBase
    {
        private readonly XtraReportBase owner;

        public BandCollection(XtraReportBase owner) { this.owner = owner; }

        public Band this[int index] => (Band)List[index];

        public Band this[string name] => InnerList.Cast<Band>().FirstOrDefault(b => b.Name == name);

        public Band this[BandKind kind] => GetBandByType(kind);

        /// <summary>Adds a band once; a report holds one band of each kind, except groups and detail reports.</summary>
        public int Add(Band band)
        {
            if (List.Contains(band)) return List.IndexOf(band);
            if (!(band is GroupBand) && !(band is DetailReportBand))
            {
                var same = GetBandByType(band.BandKind);
                if (same != null) List.Remove(same);
            }
            if (band.Parent is XtraReportBase old && old != owner) old.Bands.Remove(band);
            return List.Add(band);
        }

        public void AddRange(Band[] bands) { foreach (var b in bands) Add(b); }

        public void Remove(Band band) => List.Remove(band);

        public bool Contains(Band band) => List.Contains(band);

        public int IndexOf(Band band) => List.IndexOf(band);

        public Band GetBandByType(Type type) => InnerList.Cast<Band>().FirstOrDefault(b => type.IsInstanceOfType(b));

        private Band GetBandByType(BandKind kind) => InnerList.Cast<Band>().FirstOrDefault(b => b.BandKind == kind);

        public IEnumerable<Band> AsEnumerable() => InnerList.Cast<Band>();

        protected override void OnInsertComplete(int index, object value) => ((Band)value).Parent = owner;

        protected override void OnRemoveComplete(int index, object value)
        {
            if (((Band)value).Parent == owner) ((Band)value).Parent = null;
        }
    }
}
