using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;

namespace Allabex.DXRtf
{
    /// <summary>
    /// Редактор в формате RTF на базе DevExpress
    /// </summary>
    public partial class RtfControl : UserControl
    {
        #region Делегаты

        /// <summary>
        /// Делигат для события открытия файла
        /// </summary>
        public delegate void DlgOpenFileEvent();

        /// <summary>
        /// Делигат для события смены файла
        /// </summary>
        public delegate void DlgChangeFileNameEvent(String newFileName);

        /// <summary>
        /// Делигат для события открытия шаблона
        /// </summary>
        public delegate void  DlgLoadFileEvent(String filename, bool isStandartTemplate);

        /// <summary>
        /// Делигат для события создания нового документа
        /// </summary>
        public delegate void DlgNewDocumentEvent();

        #endregion

    }

    /// <summary>
    /// Реализация команды сохранения файла
    /// </summary>
    public class CustomSaveDocumentAsCommand : SaveDocumentAsCommand
    {
        private RtfControl _mRtfControl;
        private DevExpress.XtraRichEdit.IRichEditControl _mControl;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="rtfControl">Элемент управлениия</param>
        /// <param name="control">Объект на котором происходит действие</param>
        public CustomSaveDocumentAsCommand(RtfControl rtfControl,DevExpress.XtraRichEdit.IRichEditControl control) : base(control)
        {
            _mRtfControl = rtfControl;
            _mControl = control;
        }

        /// <summary>
        /// Действие при сохранении файла
        /// </summary>
        protected override void ExecuteCore()
        {
            
            // The base command shows the dialog and writes the file; the host is notified only
            // after it returns, so the new file name is already in effect when the event fires.
            base.ExecuteCore();
           
            // The event is raised even if the dialog was cancelled, so the host may receive an
            // unchanged file name.
            _mRtfControl.RaiseChangeFileNameEvent();
        }
    }

    /// <summary>
    /// Реализация команды для загрузки файла
    /// </summary>
    public class CustomOpenDocumentCommand : LoadDocumentCommand
    {
        private RtfControl _mRtfControl;
        private DevExpress.XtraRichEdit.IRichEditControl _mControl;

        
        public CustomOpenDocumentCommand(RtfControl rtfControl, DevExpress.XtraRichEdit.IRichEditControl control) : base(control)
        {
            _mRtfControl = rtfControl;
            _mControl = control;
        }

      /// <summary>
      /// Если используется стандартное окно "Открыть", то файл загружается через него, в противном случае - генерируется событие открытия файла
      /// </summary>
        protected override void ExecuteCore()
        {
            // The choice is made on every execution, so switching the dialog mode takes effect at
            // the next Open without recreating the command.
            if (_mRtfControl.IsStandartOpenDialog())
            {
                base.ExecuteCore();
               
                this._mRtfControl.RaiseChangeFileNameEvent();
            }
            else
            {
               
                  // No document is loaded here; the host must supply the file itself when handling
                  // this event.
                  this._mRtfControl.RaiseOpenFileEvent();
                  
               
            }
        }
    }

    /// <summary>
    /// Класс кастомизации обработчика команды главного меню
    /// </summary>
    public class  CustomRichEditCommandFactoryService :IRichEditCommandFactoryService
    {
       
        private readonly IRichEditCommandFactoryService service;
        private readonly DevExpress.XtraRichEdit.RichEditControl control;
        private RtfControl _mRtfControl;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="control">Объект на котором происходит действие</param>
        /// <param name="service">Сервис</param>
        /// <param name="rtfControl">Пользовательский элемент управления</param>
        public CustomRichEditCommandFactoryService(DevExpress.XtraRichEdit.RichEditControl control, IRichEditCommandFactoryService service, RtfControl rtfControl)
        {
            // Only control and service are checked; rtfControl is not, and a null one would fail
            // later, when a created command raises its event.
            DevExpress.Utils.Guard.ArgumentNotNull(control, "control");
            DevExpress.Utils.Guard.ArgumentNotNull(service, "service");
            this.control = control;
            this.service = service;
            this._mRtfControl = rtfControl;
        }

        /// <summary>
        /// Создает команду
        /// </summary>
        /// <param name="id">Идентификатор команды</param>
        /// <returns>Команду</returns>
        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            // FileNew, FileSave, FileSaveAs and FileOpen are replaced; every other command id goes
            // to the wrapped service, so the remaining built-in menu and toolbar behaviour stays intact.
            if (id == RichEditCommandId.FileNew)
                return new CustomNewDocumentCommand(_mRtfControl,control);

            if (id == RichEditCommandId.FileSave)
                return new CustomSaveDocumentCommand(_mRtfControl,control);

            if (id == RichEditCommandId.FileSaveAs)
                    return new CustomSaveDocumentAsCommand(_mRtfControl,this.control);

            if (id == RichEditCommandId.FileOpen)
                return new CustomOpenDocumentCommand(_mRtfControl,control);
            
            // Delegating instead of returning null keeps commands without a custom version
            // working, because the wrapped service is guaranteed non-null by the constructor
            // guard.
            return this.service.CreateCommand(id);

        }

    }
}
