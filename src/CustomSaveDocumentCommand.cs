/*
 * Overrides the editor's save command so that in SubReport mode saving goes through the
 * RtfControl's SaveAs(false) instead; every other mode keeps the base save.
 */
using DevExpress.Utils.Commands;
using Allabex.Core.Utils;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;

namespace Allabex.DXRtf
{
    public class CustomSaveDocumentCommand : SaveDocumentCommand
    {
        private RtfControl _mRtfControl;
        private IRichEditControl _mControl;
        public CustomSaveDocumentCommand(RtfControl rtfControl, IRichEditControl control) : base(control)
        {
            _mRtfControl = rtfControl;
            _mControl = control;
        }

        protected override void ExecuteCore()
        {
            if (_mRtfControl.Mode== ReportEditMode.SubReport)
            {
                _mRtfControl.SaveAs(false);
                // Returning here stops the base save from also running for a subreport.
                return;
            }

            base.ExecuteCore();
        }
    }
}
