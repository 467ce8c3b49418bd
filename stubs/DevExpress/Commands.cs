// Stand-in for DevExpress RichEdit commands and their stock factory service.
using System.Drawing;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit.Commands;

namespace DevExpress.XtraRichEdit.Commands
{
  public enum RichEditCommandId { FileNew, FileOpen, FileSave, FileSaveAs, ToggleFontBold, ToggleFontItalic }

  public abstract class RichEditCommand : Command
  {
    protected RichEditCommand(IRichEditControl control)
    {
      Control = control;
    }

    protected IRichEditControl Control { get; }
  }

  public class CreateEmptyDocumentCommand : RichEditCommand
  {
    public CreateEmptyDocumentCommand(IRichEditControl control) : base(control) { }
    protected override void ExecuteCore() => Control.CreateNewDocument();
  }

  public class LoadDocumentCommand : RichEditCommand
  {
    public LoadDocumentCommand(IRichEditControl control) : base(control) { }
    protected override void ExecuteCore() => Control.LoadDocument();
  }

  public class SaveDocumentCommand : RichEditCommand
  {
    public SaveDocumentCommand(IRichEditControl control) : base(control) { }
    protected override void ExecuteCore() => Control.SaveDocument();
  }

  public class SaveDocumentAsCommand : RichEditCommand
  {
    public SaveDocumentAsCommand(IRichEditControl control) : base(control) { }
    protected override void ExecuteCore() => Control.SaveDocumentAs();
  }

  public class ToggleFontStyleCommand : RichEditCommand
  {
    private readonly FontStyle style;

    public ToggleFontStyleCommand(IRichEditControl control, FontStyle style) : base(control)
    {
      this.style = style;
    }

    protected override void ExecuteCore() => Control.ToggleFontStyle(style);
  }
}

namespace DevExpress.XtraRichEdit.Services
{
  public interface IRichEditCommandFactoryService
  {
    RichEditCommand CreateCommand(RichEditCommandId id);
  }

  internal class RichEditCommandFactoryService : IRichEditCommandFactoryService
  {
    private readonly IRichEditControl control;

    public RichEditCommandFactoryService(IRichEditControl control)
    {
      this.control = control;
    }

    public RichEditCommand CreateCommand(RichEditCommandId id)
    {
      switch (id)
      {
        case RichEditCommandId.FileNew: return new CreateEmptyDocumentCommand(control);
        case RichEditCommandId.FileOpen: return new LoadDocumentCommand(control);
        case RichEditCommandId.FileSave: return new SaveDocumentCommand(control);
        case RichEditCommandId.FileSaveAs: return new SaveDocumentAsCommand(control);
        case RichEditCommandId.ToggleFontBold: return new ToggleFontStyleCommand(control, FontStyle.Bold);
        // Any other id gets an italic toggle in this stub; the DevExpress factory builds a
        // separate command for each of its many ids.
        default: return new ToggleFontStyleCommand(control, FontStyle.Italic);
      }
    }
  }
}
