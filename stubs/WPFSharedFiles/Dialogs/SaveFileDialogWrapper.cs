// Stand-in for the shared dialog kit: the save-file dialog behind an interface, so that its
// callers can be run without a window.
using Microsoft.Win32;

namespace WPFSharedFiles.Dialogs
{
    public interface ISaveFileDialogWrapper
    {
        string Filter { get; set; }

        string FileName { get; }

        void CreateFileDialog();

        /// <summary>
        /// True when the user chose a file.
        /// </summary>
        bool ShowDialog();
    }

    public class SaveFileDialogWrapper : ISaveFileDialogWrapper
    {
        public string Filter
        {
            get => _dialog.Filter;
            set => _dialog.Filter = value;
        }

        public string FileName => _dialog.FileName;

        public void CreateFileDialog()
        {
            _dialog = new SaveFileDialog();
        }

        public bool ShowDialog()
        {
            return _dialog.ShowDialog() == true;
        }

        private SaveFileDialog _dialog;
    }
}
