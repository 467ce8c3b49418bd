/*
 * Runs RtfControl inside a shown form, backed by the RichTextBox-based editor. Each test writes
 * content into its own temporary folder, then opens it through control.Open or runs a ribbon
 * command through the editor's command factory. It pumps the message queue so that posted
 * DocumentLoaded handlers have run, then checks the document text, the editor options and the file
 * names that ChangeFileNameEvent reported. xUnit builds a new instance for each test, and Dispose
 * closes the form and deletes that folder. The assembly attribute makes the tests run one at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Allabex.Core.Utils;
using Allabex.DXRtf;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RtfControlTests : IDisposable
{
  /// <summary>
  /// A minimal RTF document whose plain text is "Hello world"; several tests compare against that
  /// trimmed text.
  /// </summary>
  const string Rtf = @"{\rtf1\ansi Hello world\par}";
  readonly Form form = new Form();
  readonly RtfControl control = new RtfControl();
  /// <summary>
  /// Every file name reported by ChangeFileNameEvent, in the order it was raised; tests compare the
  /// whole list or its last entry.
  /// </summary>
  readonly List<string> names = new List<string>();
  /// <summary>
  /// A new, randomly named folder under the temp path for each instance, removed recursively by
  /// Dispose.
  /// </summary>
  readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

  public RtfControlTests()
  {
    form.Controls.Add(control);
    // Showing the form gives the controls window handles, so the messages they post can be
    // delivered by Application.DoEvents.
    form.Show();
    control.ChangeFileNameEvent += names.Add;
  }

  public void Dispose()
  {
    form.Dispose();
    Directory.Delete(dir, true);
  }

  /// <summary>
  /// The one RichEditControl child of RtfControl; Single throws if there is none or more than one.
  /// </summary>
  RichEditControl Editor => control.Controls.OfType<RichEditControl>().Single();

  // As a ribbon button does it; posted events are then delivered.
  void Run(RichEditCommandId id)
  {
    Editor.CreateCommand(id).Execute();
    Application.DoEvents();
  }

  string Open(string name, string content)
  {
    string path = Path.Combine(dir, name);
    File.WriteAllText(path, content);
    // Open reports success as a bool rather than throwing, so the helper asserts it and then pumps
    // messages for the load events.
    Assert.True(control.Open(path));
    Application.DoEvents();
    return path;
  }

  [Fact]
  public void NewControl_ReadsTextBackAsRtf()
  {
    control.DocumentText = "a few words";
    Assert.StartsWith(@"{\rtf", control.DocumentText);
    Assert.Contains("a few words", control.DocumentText);
    // Feeding the RTF back in must give the same plain text, which shows that the setter accepts
    // RTF as well as plain text.
    control.DocumentText = control.DocumentText;
    Assert.Equal("a few words", Editor.Text.Trim());
  }

  [Fact]
  public void OpenRtfFile_RaisesLoadAndNameEvents()
  {
    string loaded = null;
    control.LoadFileEvent += (name, standard) => loaded = name + standard;
    string path = Open("a.rtf", Rtf);
    Assert.StartsWith(@"{\rtf", control.DocumentText);
    Assert.Contains("Hello world", control.DocumentText);
    // The handler joins both arguments, so opening a.rtf gives the name without folder or
    // extension, "a", followed by False.
    Assert.Equal("aFalse", loaded);
    Assert.Equal(new[] { path }, names);
    // An upper-case extension is still read as RTF.
    Open("c.RTF", Rtf);
    Assert.StartsWith(@"{\rtf", control.DocumentText);
  }

  [Fact]
  public void OpenTextFile_ShowsPlainMode()
  {
    Open("b.txt", "plain words");
    Assert.Equal("plain words", control.DocumentText);
    // Opening a .txt file is expected to hide both rulers and leave only the File page visible.
    Assert.Equal(RichEditRulerVisibility.Hidden, Editor.Options.HorizontalRuler.Visibility);
    Assert.Equal(RichEditRulerVisibility.Hidden, Editor.Options.VerticalRuler.Visibility);
    var pages = control.Controls.OfType<RibbonControl>().Single().Pages;
    Assert.Equal(new[] { "File" }, pages.Where(page => page.Visible).Select(page => page.Text));
  }

  [Theory]
  [InlineData(".doc")]
  [InlineData(".dot")]
  [InlineData(".DOT")]
  public void OpenWordFile_IsRenamedToRtf(string extension)
  {
    Open("w" + extension, Rtf);
    // For .doc, .dot and .DOT alike, the reported name is the same path with .rtf, for example
    // w.dot in the folder becomes w.rtf there.
    Assert.Equal(new[] { Path.Combine(dir, "w.rtf") }, names);
    Assert.StartsWith(@"{\rtf", control.DocumentText);
    Assert.Equal("Hello world", Editor.Text.Trim());
  }

  [Fact]
  public void OpenFile_FailsForEmptyOrMissingName()
  {
    Assert.False(control.Open(""));
    // An empty name and a file that does not exist both give false.
    Assert.False(control.Open(Path.Combine(dir, "missing.rtf")));
  }

  [Fact]
  public void OpenText_ReadsRtfUnlessBasName()
  {
    bool loaded = false;
    control.LoadFileEvent += (name, standard) => loaded = true;
    // This overload takes the content first and a name second; under a .txt name the RTF is still
    // parsed, leaving "Hello world".
    Assert.True(control.Open(Rtf, "r.txt"));
    Application.DoEvents();
    Assert.Equal("Hello world", Editor.Text.Trim());
    Assert.True(control.Open(Rtf, "r.bas"));
    Application.DoEvents();
    // Under a .bas name the RTF markup is expected to be shown unparsed as the text itself.
    Assert.Equal(Rtf, Editor.Text);
    Assert.Equal(new[] { "r.txt", "r.bas" }, names);
    // The names are reported as given, without a folder, and LoadFileEvent is never raised for
    // content passed as a string; empty content gives false.
    Assert.False(loaded);
    Assert.False(control.Open("", "e.rtf"));
  }

  [Fact]
  public void OpenStream_ReadsRtfAndClosesIt()
  {
    MemoryStream stream = new MemoryStream(Encoding.Default.GetBytes(Rtf));
    Assert.True(control.Open(stream, "s.rtf"));
    Application.DoEvents();
    // The stream overload is expected to close the stream it was given; an empty stream such as
    // Stream.Null gives false.
    Assert.False(stream.CanRead);
    Assert.Equal("Hello world", Editor.Text.Trim());
    Assert.Equal(new[] { "s.rtf" }, names);
    Assert.False(control.Open(Stream.Null, "n.rtf"));
  }

  [Fact]
  public void FileNew_CreatesEmptyRtfDocument()
  {
    bool created = false;
    control.NewDocumentEvent += () => created = true;
    Open("b.txt", "plain words");
    Run(RichEditCommandId.FileNew);
    Assert.Equal("", Editor.Text);
    // Starting from a plain text file, FileNew gives empty text, the name "empty_document.rtf",
    // RTF content and NewDocumentEvent.
    Assert.Equal("empty_document.rtf", names.Last());
    Assert.StartsWith(@"{\rtf", control.DocumentText);
    Assert.True(created);
  }

  [Fact]
  public void FileOpen_WithHandler_LeavesDocument()
  {
    bool asked = false;
    Open("a.rtf", Rtf);
    control.OpenFileEvent += () => asked = true;
    // With an OpenFileEvent handler attached, FileOpen is expected to call it and leave the loaded
    // text as it was.
    Run(RichEditCommandId.FileOpen);
    Assert.True(asked);
    Assert.Equal("Hello world", Editor.Text.Trim());
  }

  [Fact]
  public void FileSave_WritesUnderNameInItsFormat()
  {
    string path = Open("b.txt", "plain words");
    control.DocumentText = "changed";
    Run(RichEditCommandId.FileSave);
    // A file opened as .txt is saved back as plain text, so the file holds exactly "changed" and
    // no RTF markup.
    Assert.Equal("changed", File.ReadAllText(path));
  }

  [Fact]
  public void FileSave_InSubReport_WritesRtfAndReportsName()
  {
    string path = Open("b.txt", "plain words");
    control.Mode = ReportEditMode.SubReport;
    // Clearing the list leaves only what the save itself reports: the path once, and RTF content
    // even under the .txt name.
    names.Clear();
    Run(RichEditCommandId.FileSave);
    Assert.StartsWith(@"{\rtf", File.ReadAllText(path));
    Assert.Equal(new[] { path }, names);
  }

  [Fact]
  public void Bold_GoesThroughToStockCommand()
  {
    Open("a.rtf", Rtf);
    RichTextBox box = Editor.Controls.OfType<RichTextBox>().Single();
    box.SelectAll();
    Run(RichEditCommandId.ToggleFontBold);
    // The whole text is selected first, so the stock toggle applies to all of it; it flips the
    // style bit, turning plain text bold.
    Assert.True(box.SelectionFont.Bold);
  }

  [Fact]
  public void Factory_RefusesNullControlOrService()
  {
    var service = (IRichEditCommandFactoryService)Editor.GetService(typeof(IRichEditCommandFactoryService));
    Assert.Equal("control", Assert.Throws<ArgumentNullException>(
      () => new CustomRichEditCommandFactoryService(null, service, control)).ParamName);
    Assert.Equal("service", Assert.Throws<ArgumentNullException>(
      () => new CustomRichEditCommandFactoryService(Editor, null, control)).ParamName);
  }
}
