namespace Allabex.DXRtf
{
  partial class RtfControl
  {
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
      this.fileNewItem1 = new DevExpress.XtraRichEdit.UI.FileNewItem();
      this.fileOpenItem1 = new DevExpress.XtraRichEdit.UI.FileOpenItem();
      this.fileSaveItem1 = new DevExpress.XtraRichEdit.UI.FileSaveItem();
      this.fileSaveAsItem1 = new DevExpress.XtraRichEdit.UI.FileSaveAsItem();
      this.toggleFontBoldItem1 = new DevExpress.XtraRichEdit.UI.ToggleFontBoldItem();
      this.toggleFontItalicItem1 = new DevExpress.XtraRichEdit.UI.ToggleFontItalicItem();
      this.fileRibbonPage1 = new DevExpress.XtraRichEdit.UI.FileRibbonPage();
      this.commonRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.CommonRibbonPageGroup();
      this.homeRibbonPage1 = new DevExpress.XtraRichEdit.UI.HomeRibbonPage();
      this.fontRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.FontRibbonPageGroup();
      this.richEditControl1 = new DevExpress.XtraRichEdit.RichEditControl();
      this.richEditBarController1 = new DevExpress.XtraRichEdit.UI.RichEditBarController();
      ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.richEditBarController1)).BeginInit();
      this.SuspendLayout();
      // 
      // ribbonControl1
      // 
      this.ribbonControl1.Dock = System.Windows.Forms.DockStyle.Top;
      this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.fileRibbonPage1,
            this.homeRibbonPage1});
      // 
      // fileRibbonPage1
      // 
      this.fileRibbonPage1.Groups.Add(this.commonRibbonPageGroup1);
      // 
      // commonRibbonPageGroup1
      // 
      this.commonRibbonPageGroup1.ItemLinks.Add(this.fileNewItem1);
      this.commonRibbonPageGroup1.ItemLinks.Add(this.fileOpenItem1);
      this.commonRibbonPageGroup1.ItemLinks.Add(this.fileSaveItem1);
      this.commonRibbonPageGroup1.ItemLinks.Add(this.fileSaveAsItem1);
      // 
      // homeRibbonPage1
      // 
      this.homeRibbonPage1.Groups.Add(this.fontRibbonPageGroup1);
      // 
      // fontRibbonPageGroup1
      // 
      this.fontRibbonPageGroup1.ItemLinks.Add(this.toggleFontBoldItem1);
      this.fontRibbonPageGroup1.ItemLinks.Add(this.toggleFontItalicItem1);
      // 
      // richEditControl1
      // 
      this.richEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.richEditControl1.DocumentLoaded += new System.EventHandler(this.richEditControl1_DocumentLoaded);
      this.richEditControl1.DocumentClosing += new System.ComponentModel.CancelEventHandler(this.richEditControl1_DocumentClosing);
      this.richEditControl1.EmptyDocumentCreated += new System.EventHandler(this.richEditControl1_EmptyDocumentCreated);
      this.richEditControl1.ModifiedChanged += new System.EventHandler(this.richEditControl1_ModifiedChanged);
      // 
      // richEditBarController1
      // 
      this.richEditBarController1.BarItems.Add(this.fileNewItem1);
      this.richEditBarController1.BarItems.Add(this.fileOpenItem1);
      this.richEditBarController1.BarItems.Add(this.fileSaveItem1);
      this.richEditBarController1.BarItems.Add(this.fileSaveAsItem1);
      this.richEditBarController1.BarItems.Add(this.toggleFontBoldItem1);
      this.richEditBarController1.BarItems.Add(this.toggleFontItalicItem1);
      this.richEditBarController1.Control = this.richEditControl1;
      // 
      // RtfControl
      // 
      this.Controls.Add(this.richEditControl1);
      this.Controls.Add(this.ribbonControl1);
      this.Name = "RtfControl";
      this.Size = new System.Drawing.Size(600, 400);
      ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.richEditBarController1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
    private DevExpress.XtraRichEdit.UI.FileNewItem fileNewItem1;
    private DevExpress.XtraRichEdit.UI.FileOpenItem fileOpenItem1;
    private DevExpress.XtraRichEdit.UI.FileSaveItem fileSaveItem1;
    private DevExpress.XtraRichEdit.UI.FileSaveAsItem fileSaveAsItem1;
    private DevExpress.XtraRichEdit.UI.ToggleFontBoldItem toggleFontBoldItem1;
    private DevExpress.XtraRichEdit.UI.ToggleFontItalicItem toggleFontItalicItem1;
    private DevExpress.XtraRichEdit.UI.FileRibbonPage fileRibbonPage1;
    private DevExpress.XtraRichEdit.UI.CommonRibbonPageGroup commonRibbonPageGroup1;
    private DevExpress.XtraRichEdit.UI.HomeRibbonPage homeRibbonPage1;
    private DevExpress.XtraRichEdit.UI.FontRibbonPageGroup fontRibbonPageGroup1;
    private DevExpress.XtraRichEdit.RichEditControl richEditControl1;
    private DevExpress.XtraRichEdit.UI.RichEditBarController richEditBarController1;
  }
}
