/*
 * Callback signature for showing a message with a message-box image.
 */
using WPFCommonFiles.DataTypes;

namespace IdentityIntegration.ViewModels
{
    public delegate void ShowDialogFunction(string message, MessageBoxContentImage image);
}
