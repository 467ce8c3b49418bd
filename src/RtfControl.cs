/*
 * A WinForms user control wraps a DevExpress rich edit control and its ribbon, and tracks whether
 * the current document is handled as RTF or as plain text. Three Open overloads load content from
 * a file path, a text string or a stream. The path overload sets the RTF flag from the extension,
 * while the other two mark the load as coming from the host. The DocumentLoaded handler reads that
 * mark, renames .doc and .dot files to .rtf, and calls RaiseChangeFileNameEvent. That method works
 * out the mode again from the file name, shows or hides the rulers and ribbon pages, and tells the
 * host the current name.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Allabex.Core.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Services;
using DevExpress.XtraRichEdit.UI;

namespace Allabex.DXRtf
{
  public partial class RtfControl : UserControl
  {
    /// <summary>
    /// True while content is handled as RTF, which decides what DocumentText reads and writes. It
    /// starts true in the constructor, is cleared by Open(path), and is recomputed from the file
    /// name by RaiseChangeFileNameEvent.
    /// </summary>
    private bool _mRtfDocument;
    /// <summary>
    /// Set by the text and stream Open overloads so that the next DocumentLoaded skips the .doc
    /// renaming and LoadFileEvent. It is cleared at the end of that handler and by Open(path).
    /// </summary>
    private bool _mLoadedFromBook;

    /// <summary>
    /// Режим редактирования, задается хостом
    /// </summary>
    public ReportEditMode Mode { get; set; }

    public string DocumentText
    {
      get
      {
        // In RTF mode this returns RTF markup, otherwise plain text. The setter loads markup back
        // as RTF in RTF mode and assigns anything else as plain text.
        if (!_mRtfDocument)
          return this.richEditControl1.Text;
        else
          return this.richEditControl1.RtfText;
      }
      set
      {
        // Only a value starting with "{\rtf" at position 0 goes in as RTF. A null value fails the
        // comparison and is assigned as plain text.
        if (_mRtfDocument && value?.IndexOf("{\\rtf") == 0)
          this.richEditControl1.RtfText = value;
        else
          this.richEditControl1.Text = value;
      }
    }

    public event DlgChangeFileNameEvent ChangeFileNameEvent;
    public event DlgLoadFileEvent LoadFileEvent;
    public event DlgOpenFileEvent OpenFileEvent;
    public event DlgNewDocumentEvent NewDocumentEvent;

    public RtfControl()
    {
      InitializeComponent();
      richEditControl1.Options.DocumentSaveOptions.DefaultFileName = "empty_document.rtf";
      richEditControl1.Options.DocumentSaveOptions.DefaultFormat = DocumentFormat.Rtf;
      // Must run after InitializeComponent so that richEditControl1 exists; the control itself is
      // handed to the replacement factory.
      ReplaceRichEditCommandFactoryService(richEditControl1);
      _mRtfDocument = true;
    }

    public bool IsStandartOpenDialog()
    {
      // True when no handler is subscribed to OpenFileEvent.
      return OpenFileEvent == null;
    }

    private void ReplaceRichEditCommandFactoryService(RichEditControl control)
    {
      IRichEditCommandFactoryService service = (IRichEditCommandFactoryService)
                                               control.GetService(
                                                 typeof(IRichEditCommandFactoryService));
      // If the control has no command factory service, the control keeps its defaults and nothing
      // is replaced.
      if (service == null)
        return;
      // The old service is removed first so the new one can be registered under the same type; the
      // old instance is passed into the new one.
      control.RemoveService(typeof(IRichEditCommandFactoryService));
      control.AddService(typeof(IRichEditCommandFactoryService),
                         new CustomRichEditCommandFactoryService(control,
                                                                 service, this));
    }

    public bool Open(string filename)
    {
      bool opened = false;
      // Cleared up front, so an empty name or a failed load leaves the flag false.
      _mRtfDocument = false;
      if (!string.IsNullOrEmpty(filename))
      {
        try
        {
          // Lowercased so that, for example, "Report.RTF" and "Report.rtf" match the same checks.
          string extension = System.IO.Path.GetExtension(filename).ToLower();
          // A .dot file is loaded with the Doc format set explicitly; other files use the
          // control's own format detection.
          if (extension == ".dot")
            richEditControl1.LoadDocument(filename, DocumentFormat.Doc);
          else
            richEditControl1.LoadDocument(filename);
          if ((extension == ".rtf") || (extension == ".doc") || (extension == ".dot"))
            _mRtfDocument = true;

          opened = true;
          _mLoadedFromBook = false;
        }
        catch { }
      }

      // False when the name is null or empty, or when LoadDocument throws; the exception is
      // swallowed.
      return opened;
    }

    private void SetControlMode(bool rtf)
    {
      richEditControl1.Options.HorizontalRuler.Visibility = rtf
                                                              ? RichEditRulerVisibility.Visible
                                                              : RichEditRulerVisibility.Hidden;
      richEditControl1.Options.VerticalRuler.Visibility = rtf
                                                            ? RichEditRulerVisibility.Visible
                                                            : RichEditRulerVisibility.Hidden;

      // Every ribbon page is hidden in plain mode.
      foreach (RibbonPage page in ribbonControl1.Pages)
      {
        page.Visible = rtf;
      }
      // The file page is shown again after the loop, so file commands stay reachable in both
      // modes.
      fileRibbonPage1.Visible = true;
    }

    public bool Open(string text, string fileName)
    {
      bool opened = false;
      if (!string.IsNullOrEmpty(text))
      {
        // GetExtension returns null for a null file name, hence the null check before ToLower.
        string extension = System.IO.Path.GetExtension(fileName);
        if (extension != null)
          extension = extension.ToLower();
        // A ".bas" name always loads as plain text, even if the text starts with RTF markup.
        if (extension != ".bas")
        {
          if (text.IndexOf("{\\rtf") == 0)
          {
            // The RTF string is turned into bytes with the system's default ANSI encoding and
            // loaded through a memory stream.
            byte[] byteArray = Encoding.Default.GetBytes(text);
            MemoryStream stream = new MemoryStream(byteArray);
            richEditControl1.LoadDocument(stream, DocumentFormat.Rtf);
            stream.Close();
          }
          else
            richEditControl1.Text = text;
        }
        else
          richEditControl1.Text = text;
        richEditControl1.Options.DocumentSaveOptions.CurrentFileName = fileName;
        opened = true;
        // An empty or null text returns false and changes nothing.
        _mLoadedFromBook = true;
      }
      return opened;
    }

    public bool Open(Stream stream, string documentName)
    {
      bool opened = false;
      // Only Stream.Null is rejected. The stream is read as RTF and then closed here, even when
      // loading fails, so the caller must not reuse it.
      if (stream != Stream.Null)
      {
        try
        {
          richEditControl1.LoadDocument(stream, DocumentFormat.Rtf);
          richEditControl1.Options.DocumentSaveOptions.CurrentFileName = documentName;
          opened = true;
          _mLoadedFromBook = true;
        }
        catch { }
        finally { stream?.Close(); }
      }
      return opened;
    }

    private void richEditControl1_DocumentLoaded(object sender, EventArgs e)
    {
      if (!_mLoadedFromBook)
      {
        string fileExtension =
          System.IO.
            Path.GetExtension(richEditControl1.Options.DocumentSaveOptions.CurrentFileName)?.ToLower();
        // For example, "C:\a\Report.DOC" becomes "C:\a\Report.rtf" and the save format switches to
        // RTF, so a later plain save writes RTF under the new name.
        if ((fileExtension == ".doc") || (fileExtension == ".dot"))
        {
          richEditControl1.Options.DocumentSaveOptions.CurrentFileName =
            System.IO.
              Path.Combine(
                System.IO.Path.GetDirectoryName(
                  richEditControl1.Options.DocumentSaveOptions.CurrentFileName),
                System.IO.Path.GetFileNameWithoutExtension(
                  richEditControl1.Options.DocumentSaveOptions.CurrentFileName) + ".rtf");
          richEditControl1.Options.DocumentSaveOptions.CurrentFormat = DocumentFormat.Rtf;
        }
        // The host receives the name without its extension, together with false.
        if (LoadFileEvent != null)
          LoadFileEvent(
            System.IO.
              Path.GetFileNameWithoutExtension(
                richEditControl1.Options.DocumentSaveOptions.CurrentFileName), false);
      }
      RaiseChangeFileNameEvent();
      // Reset here so that only the one load that set the flag counts as coming from the host.
      _mLoadedFromBook = false;
    }

    private void richEditControl1_DocumentClosing(object sender, CancelEventArgs e)
    {
    }

    private void richEditControl1_EmptyDocumentCreated(object sender, EventArgs e)
    {
      // A new empty document takes the default name "empty_document.rtf", so the refresh below
      // switches the control to RTF mode.
      richEditControl1.Options.DocumentSaveOptions.CurrentFileName =
        richEditControl1.Options.DocumentSaveOptions.DefaultFileName;
      RaiseChangeFileNameEvent();
    }

    private void richEditControl1_ModifiedChanged(object sender, EventArgs e)
    {
    }

    public void RaiseChangeFileNameEvent()
    {
      // The mode comes only from the current file name: ".rtf" in any case means RTF mode, anything
      // else means plain mode. A .doc or .dot file shows as RTF because the DocumentLoaded handler
      // has already renamed it.
      _mRtfDocument = false;
      string ext = System.IO.Path.GetExtension(richEditControl1.Options.DocumentSaveOptions.CurrentFileName)?.ToLower();
      if (ext == ".rtf")
        _mRtfDocument = true;
      SetControlMode(_mRtfDocument);
      if (ChangeFileNameEvent != null)
        ChangeFileNameEvent(
          richEditControl1.Options.DocumentSaveOptions.CurrentFileName);
    }

    public void RaiseOpenFileEvent()
    {
      if (OpenFileEvent != null)
        OpenFileEvent();
    }

    public void RaiseNewDocumentEvent()
    {
      if (NewDocumentEvent != null)
        NewDocumentEvent();
    }

    public void SaveAs(bool showDialog)
    {
      // Without the dialog the document is written as RTF under its current file name.
      if (showDialog)
        richEditControl1.SaveDocumentAs();
      else
        richEditControl1.SaveDocument(richEditControl1.Options.DocumentSaveOptions.CurrentFileName,
                                      DocumentFormat.Rtf);
      // The dialog may have changed the name or extension, so the mode and the host are refreshed
      // after saving.
      RaiseChangeFileNameEvent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }
  }
}
