// Stand-in for the DevExpress RichEditControl: a RichTextBox behind the members that RtfControl
// and its commands use. Rtf and Doc both read and write RTF content; there is no Word reader.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;

namespace DevExpress.XtraRichEdit
{
  public enum DocumentFormat { Undefined, PlainText, Rtf, Doc }

  public enum RichEditRulerVisibility { Auto, Visible, Hidden }

  public interface IRichEditControl
  {
    void CreateNewDocument();
    void LoadDocument();
    void SaveDocument();
    void SaveDocumentAs();
    void ToggleFontStyle(FontStyle style);
  }

  public class DocumentSaveOptions
  {
    public string DefaultFileName { get; set; }
    public DocumentFormat DefaultFormat { get; set; }
    public string CurrentFileName { get; set; }
    public DocumentFormat CurrentFormat { get; set; }
  }

  public class RulerOptions
  {
    public RichEditRulerVisibility Visibility { get; set; }
  }

  public class RichEditControlOptions
  {
    public DocumentSaveOptions DocumentSaveOptions { get; } = new DocumentSaveOptions();
    public RulerOptions HorizontalRuler { get; } = new RulerOptions();
    public RulerOptions VerticalRuler { get; } = new RulerOptions();
  }

  public class RichEditControl : Control, IRichEditControl
  {
    private readonly RichTextBox box = new RichTextBox { Dock = DockStyle.Fill };
    private readonly ServiceContainer services = new ServiceContainer();

    public RichEditControl()
    {
      Controls.Add(box);
      services.AddService(typeof(IRichEditCommandFactoryService), new RichEditCommandFactoryService(this));
      CreateHandle();
    }

    public event EventHandler DocumentLoaded;
    public event EventHandler EmptyDocumentCreated;
    public event CancelEventHandler DocumentClosing;
    /// <summary>
    /// Nothing in this stub raises ModifiedChanged or DocumentClosing, unlike DevExpress, which
    /// raises ModifiedChanged when the Modified flag changes and DocumentClosing before the current
    /// document is replaced.
    /// </summary>
    public event EventHandler ModifiedChanged;

    public RichEditControlOptions Options { get; } = new RichEditControlOptions();

    public override string Text
    {
      get { return box.Text; }
      set
      {
        box.Text = value;
        PostDocumentLoaded();
      }
    }

    public string RtfText
    {
      get { return box.Rtf; }
      set
      {
        box.Rtf = value;
        PostDocumentLoaded();
      }
    }

    public new object GetService(Type serviceType) => services.GetService(serviceType);

    public void AddService(Type serviceType, object service) => services.AddService(serviceType, service);

    public void RemoveService(Type serviceType) => services.RemoveService(serviceType);

    public RichEditCommand CreateCommand(RichEditCommandId id) =>
      ((IRichEditCommandFactoryService)GetService(typeof(IRichEditCommandFactoryService))).CreateCommand(id);

    public void LoadDocument(string fileName) => LoadDocument(fileName, FormatOf(fileName));

    public void LoadDocument(string fileName, DocumentFormat format)
    {
      using (Stream stream = File.OpenRead(fileName))
        LoadDocument(stream, format);
      Options.DocumentSaveOptions.CurrentFileName = fileName;
      Options.DocumentSaveOptions.CurrentFormat = format;
    }

    public void LoadDocument(Stream stream, DocumentFormat format)
    {
      string content = new StreamReader(stream, Encoding.Default).ReadToEnd();
      if (format == DocumentFormat.PlainText)
        box.Text = content;
      else
        box.Rtf = content;
      PostDocumentLoaded();
    }

    public void LoadDocument()
    {
      using (OpenFileDialog dialog = new OpenFileDialog())
        if (dialog.ShowDialog(this) == DialogResult.OK)
          LoadDocument(dialog.FileName);
    }

    public void CreateNewDocument()
    {
      box.Clear();
      Options.DocumentSaveOptions.CurrentFileName = string.Empty;
      Options.DocumentSaveOptions.CurrentFormat = Options.DocumentSaveOptions.DefaultFormat;
      EmptyDocumentCreated?.Invoke(this, EventArgs.Empty);
    }

    public void SaveDocument(string fileName, DocumentFormat format) =>
      File.WriteAllText(fileName, format == DocumentFormat.PlainText ? box.Text : box.Rtf);

    public void SaveDocument()
    {
      DocumentSaveOptions options = Options.DocumentSaveOptions;
      if (string.IsNullOrEmpty(options.CurrentFileName))
        SaveDocumentAs();
      else
        SaveDocument(options.CurrentFileName, options.CurrentFormat);
    }

    public void SaveDocumentAs()
    {
      using (SaveFileDialog dialog = new SaveFileDialog { FileName = Options.DocumentSaveOptions.CurrentFileName })
      {
        if (dialog.ShowDialog(this) != DialogResult.OK)
          return;
        DocumentFormat format = FormatOf(dialog.FileName);
        SaveDocument(dialog.FileName, format);
        Options.DocumentSaveOptions.CurrentFileName = dialog.FileName;
        Options.DocumentSaveOptions.CurrentFormat = format;
      }
    }

    public void ToggleFontStyle(FontStyle style)
    {
      Font font = box.SelectionFont ?? box.Font;
      box.SelectionFont = new Font(font, font.Style ^ style);
    }

    /// <summary>
    /// Only .rtf and .doc are recognized here; every other extension, .docx and .html among them,
    /// is treated as plain text in this stub, whereas DevExpress reads those formats.
    /// </summary>
    private static DocumentFormat FormatOf(string fileName)
    {
      switch (Path.GetExtension(fileName).ToLowerInvariant())
      {
        case ".rtf": return DocumentFormat.Rtf;
        case ".doc": return DocumentFormat.Doc;
        default: return DocumentFormat.PlainText;
      }
    }

    // Posted, not raised in place: handlers run after the load call has returned.
    private void PostDocumentLoaded() =>
      BeginInvoke((MethodInvoker)delegate { DocumentLoaded?.Invoke(this, EventArgs.Empty); });
  }
}
