// Stand-in for the shared dialog kit: the view model behind a ReusableDialog's buttons.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using WPFCommonViewModel.Command;

namespace WPFSharedFiles.Dialogs
{
    public class ReusableDialogViewModel : INotifyPropertyChanged
    {
        public ReusableDialogViewModel()
        {
            _primaryButtonCommand = new RelayCommand(PrimaryButtonHandler, PrimaryButtonCanClick);
            SecondaryButtonCommand = new RelayCommand(SecondaryButtonHandler);
            ThirdActionButtonCommand = new RelayCommand(ThirdActionButtonHandler);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string PrimaryButtonText { get; set; }
        public string SecondaryButtonText { get; set; }
        public string ThirdActionButtonText { get; set; }

        public bool ShowSecondaryActionButton { get; set; } = true;
        public bool ShowThirdActionButton { get; set; }
        public bool ShowWindowCloseButton { get; set; } = true;
        public bool ShowCheckbox { get; set; }

        public ICommand PrimaryButtonCommand => _primaryButtonCommand;
        public ICommand SecondaryButtonCommand { get; }
        public ICommand ThirdActionButtonCommand { get; }

        /// <summary>
        /// The result that the dialog closes with; null while it is open.
        /// </summary>
        public bool? DialogResult
        {
            get => _dialogResult;
            private set => SetProperty(ref _dialogResult, value);
        }

        protected virtual bool PrimaryButtonCanClick()
        {
            return true;
        }

        protected virtual void PrimaryButtonHandler()
        {
            DialogResult = true;
        }

        protected virtual void SecondaryButtonHandler()
        {
            DialogResult = false;
        }

        protected virtual void ThirdActionButtonHandler()
        {
            DialogResult = false;
        }

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            // Any change may enable or disable the primary button.
            _primaryButtonCommand.RaiseCanExecuteChanged();
        }

        private readonly RelayCommand _primaryButtonCommand;
        private bool? _dialogResult;
    }
}
