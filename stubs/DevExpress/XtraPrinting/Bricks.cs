// Stand-in for DevExpress XtraPrinting (not served by any registry): the laid-out document.
// A report's document is a list of pages; each page holds one PanelBrick a printed band row,
// whose LabelBricks carry the text of each printed control.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DevExpress.XtraPrinting
{
    public interface IBrickOwner
    {
    }

    public abstract class Brick
    {
        public PointF Location { get; set; }
        public SizeF Size { get; set; }
        public IBrickOwner BrickOwner { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class VisualBrick : Brick
    {
        public VisualBrick() { }
        public VisualBrick(IBrickOwner owner) { BrickOwner = owner; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public string Text { get; set; }
    }

    public class TextBrick : VisualBrick
    {
        public TextBrick() { }
        public TextBrick(IBrickOwner owner) : base(owner) { }
        public object TextValue { get; set; }
        public Font Font { get; set; }
    }

    public class LabelBrick : TextBrick
    {
        public LabelBrick() { }
        public LabelBrick(IBrickOwner owner) : base(owner) { }
    }

    public class CompositeBrick : VisualBrick
    {
        public CompositeBrick() { }
        public CompositeBrick(IBrickOwner owner) : base(owner) { }
        public List<Brick> InnerBricks { get; } = new List<Brick>();
    }

    public class PanelBrick : CompositeBrick
    {
        public PanelBrick() { }
        public PanelBrick(IBrickOwner owner) : base(owner) { }
        public List<Brick> Bricks => InnerBricks;

        /// <summary>The texts of the visible label bricks of this row, left to right.</summary>
        public string[] Cells => InnerBricks.OfType<LabelBrick>().Where(b => b.Visible)
            .OrderBy(b => b.Location.X).Select(b => b.Text ?? "").ToArray();
    }

    public class Page
    {
        public List<Brick> InnerBricks { get; } = new List<Brick>();

        /// <summary>The printed rows of this page, cells separated by a tab.</summary>
        public IEnumerable<string> Lines => InnerBricks.OfType<PanelBrick>().Select(r => string.Join("\t", r.Cells));
    }

    public class Document
    {
        public List<Page> Pages { get; } = new List<Page>();
        public int AutoFitToPagesWidth { get; set; }
    }

    /// <summary>Walks every brick of a document, page by page, depth first.</summary>
    public class DocumentBrickEnumerator
    {
        private readonly IEnumerator<Brick> bricks;

        public DocumentBrickEnumerator(Document document)
        {
            bricks = document.Pages.SelectMany(p => Walk(p.InnerBricks)).ToList().GetEnumerator();
        }

        private static IEnumerable<Brick> Walk(IEnumerable<Brick> list)
        {
            foreach (var b in list)
            {
                yield return b;
                if (b is CompositeBrick c)
                    foreach (var inner in Walk(c.InnerBricks))
                        yield return inner;
            }
        }

        public Brick Brick => bricks.Current;

        public bool MoveNext() => bricks.MoveNext();
    }

    public class PrintingSystemBase : IDisposable
    {
        private readonly Dictionary<PrintingSystemCommand, CommandVisibility> commands = new Dictionary<PrintingSystemCommand, CommandVisibility>();

        public Document Document { get; } = new Document();
        public List<Page> Pages => Document.Pages;
        public ExportOptions ExportOptions { get; } = new ExportOptions();
        public XtraPageSettingsBase PageSettings { get; } = new XtraPageSettingsBase();

        public void ClearContent() => Document.Pages.Clear();

        public void SetCommandVisibility(PrintingSystemCommand command, CommandVisibility visibility) => commands[command] = visibility;

        public CommandVisibility GetCommandVisibility(PrintingSystemCommand command)
            => commands.TryGetValue(command, out var v) ? v : CommandVisibility.All;

        public void Dispose() { }
    }

    public class PrintingSystem : PrintingSystemBase
    {
    }
}
