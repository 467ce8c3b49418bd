using System;
using System.Windows.Forms;
using Allabex.DXRtf;

namespace RtfEditor
{
  /// <summary>
  /// Example host: a window with the editor, the current file name in its title.
  /// </summary>
  static class Program
  {
    [STAThread]
    static void Main(string[] args)
    {
      Form form = new Form { Text = "RtfEditor", Size = new System.Drawing.Size(800, 600) };
      RtfControl editor = new RtfControl { Dock = DockStyle.Fill };
      editor.ChangeFileNameEvent += fileName => form.Text = "RtfEditor - " + fileName;
      form.Controls.Add(editor);
      if (args.Length > 0)
        editor.Open(args[0]);
      Application.Run(form);
    }
  }
}
