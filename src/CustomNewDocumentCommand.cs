/*
 * Extends the editor's create-empty-document command so that, once the base command has produced a
 * blank document, the owning RtfControl raises its new-document event.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using Allabex.Core.Utils;

namespace Allabex.DXRtf
{
    public class CustomNewDocumentCommand : CreateEmptyDocumentCommand
    {
        private RtfControl _mRtfControl;
        private IRichEditControl _mControl;
        public CustomNewDocumentCommand(RtfControl rtfControl, IRichEditControl control) : base(control)
        {
            _mRtfControl = rtfControl;
            _mControl = control;
        }

        protected override void ExecuteCore()
        {
            base.ExecuteCore();
            // Runs after the base call, so event handlers see the already emptied document.
            _mRtfControl.RaiseNewDocumentEvent();
        }
    }
}
