// Stand-in for DevExpress XtraBars, its Ribbon and the RichEdit ribbon items, on plain Windows
// Forms controls: each page is a captioned box with a button for each of its items.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit.Commands;

namespace DevExpress.XtraBars
{
  public class BarItem : Component
  {
    public string Caption { get; set; }

    /// <summary>
    /// The base item does nothing when clicked in this stub; in DevExpress, PerformClick raises the
    /// item's ItemClick event.
    /// </summary>
    public virtual void PerformClick() { }
  }
}

namespace DevExpress.XtraBars.Ribbon
{
  public class RibbonPageGroup
  {
    public List<BarItem> ItemLinks { get; } = new List<BarItem>();
  }

  public class RibbonPage : GroupBox
  {
    public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
  }

  public class RibbonControl : FlowLayoutPanel, ISupportInitialize
  {
    public List<RibbonPage> Pages { get; } = new List<RibbonPage>();

    public void BeginInit() { }

    /// <summary>
    /// Buttons are built only here, from the pages and items present at that moment, so anything
    /// added later never shows; the DevExpress ribbon shows pages added at any time.
    /// </summary>
    public void EndInit()
    {
      foreach (RibbonPage page in Pages)
      {
        FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
        foreach (RibbonPageGroup group in page.Groups)
          foreach (BarItem item in group.ItemLinks)
          {
            Button button = new Button { Text = item.Caption, AutoSize = true };
            button.Click += delegate { item.PerformClick(); };
            buttons.Controls.Add(button);
          }
        page.Controls.Add(buttons);
        page.AutoSize = true;
        Controls.Add(page);
      }
    }
  }
}

namespace DevExpress.XtraRichEdit.UI
{
  public class FileRibbonPage : RibbonPage
  {
    public FileRibbonPage() { Text = "File"; }
  }

  public class HomeRibbonPage : RibbonPage
  {
    public HomeRibbonPage() { Text = "Home"; }
  }

  public class CommonRibbonPageGroup : RibbonPageGroup { }

  public class FontRibbonPageGroup : RibbonPageGroup { }

  public class RichEditCommandBarItem : BarItem
  {
    private readonly RichEditCommandId id;

    protected RichEditCommandBarItem(RichEditCommandId id, string caption)
    {
      this.id = id;
      Caption = caption;
    }

    public RichEditControl Control { get; set; }

    public override void PerformClick() => Control.CreateCommand(id).Execute();
  }

  public class FileNewItem : RichEditCommandBarItem
  {
    public FileNewItem() : base(RichEditCommandId.FileNew, "New") { }
  }

  public class FileOpenItem : RichEditCommandBarItem
  {
    public FileOpenItem() : base(RichEditCommandId.FileOpen, "Open") { }
  }

  public class FileSaveItem : RichEditCommandBarItem
  {
    public FileSaveItem() : base(RichEditCommandId.FileSave, "Save") { }
  }

  public class FileSaveAsItem : RichEditCommandBarItem
  {
    public FileSaveAsItem() : base(RichEditCommandId.FileSaveAs, "Save As") { }
  }

  public class ToggleFontBoldItem : RichEditCommandBarItem
  {
    public ToggleFontBoldItem() : base(RichEditCommandId.ToggleFontBold, "Bold") { }
  }

  public class ToggleFontItalicItem : RichEditCommandBarItem
  {
    public ToggleFontItalicItem() : base(RichEditCommandId.ToggleFontItalic, "Italic") { }
  }

  public class RichEditBarController : Component, ISupportInitialize
  {
    public List<RichEditCommandBarItem> BarItems { get; } = new List<RichEditCommandBarItem>();

    public RichEditControl Control { get; set; }

    public void BeginInit() { }

    public void EndInit()
    {
      foreach (RichEditCommandBarItem item in BarItems)
        item.Control = Control;
    }
  }
}
