// Stand-in for the shared dialog kit: the base of the contents that a ReusableDialog shows above
// its buttons; the content's DataContext is the dialog's ReusableDialogViewModel.
using System.Windows.Controls;

namespace WPFSharedFiles.Dialogs
{
    public class ReusableDialogContent : UserControl
    {
    }
}
