/*
 * Saves a command parameter's text to a file the user picks. A save dialog filtered to .txt
 * chooses the path, an injected writer stores the text, and an injected message box reports any
 * write failure.
 */
using System;
using System.Windows.Input;
using NeverTranslateNS;
using WPFCommonFiles.DataTypes;
using WPFElementsRes.Properties;
using WPFSharedFiles.Dialogs;

namespace IdentityIntegration.ViewModels
{
    // This is an ICommand object for the Save As... button associated with both the Offline Activation and Offline Deactivation dialog UI.
    public class SaveAsCommand : ICommand
    {
        public SaveAsCommand(ISaveFileDialogWrapper saveFileDialogWrapper, WriteAllTextFunction writeAllTextFunction, ShowDialogFunction showDialogFunction)
        {
            _saveFileDialogWrapper = saveFileDialogWrapper ?? throw new ArgumentNullException(nameof(saveFileDialogWrapper));
            _writeAllTextFunction = writeAllTextFunction ?? throw new ArgumentNullException(nameof(writeAllTextFunction));
            _showDialogFunction = showDialogFunction ?? throw new ArgumentNullException(nameof(showDialogFunction));
        }

        public bool CanExecute(object parameter)
        {
            return true;     // this command is always allowed
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// A null parameter throws ArgumentNullException before any dialog opens. Cancelling the
        /// save dialog writes nothing. Any exception from the writer is caught and shown as an
        /// exclamation message instead of being passed on.
        /// </summary>
        public void Execute(object parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            // A new file dialog is created on every execution, so the filter must be set again
            // each time.
            _saveFileDialogWrapper.CreateFileDialog();
            _saveFileDialogWrapper.Filter = string.Format(Resources.IDS_License_Save_As_Filter, NeverTranslateClass.NeverTranslate("*.txt"));
            if (_saveFileDialogWrapper.ShowDialog())
            {
                try
                {
                    _writeAllTextFunction(_saveFileDialogWrapper.FileName, parameter.ToString());
                }
                catch
                {
                    var content = string.Format(Resources.IDS_License_Save_As_Error, EditionConstantsCS.EditionConstants.ProductName);
                    _showDialogFunction(content, MessageBoxContentImage.Exclamation);
                }
            }
        }

        protected virtual void OnCanExecuteChanged(object sender, EventArgs e)
        {
            CanExecuteChanged?.Invoke(sender, e);
        }

        private readonly ISaveFileDialogWrapper _saveFileDialogWrapper;
        private readonly WriteAllTextFunction _writeAllTextFunction;
        private readonly ShowDialogFunction _showDialogFunction;
    }
}
