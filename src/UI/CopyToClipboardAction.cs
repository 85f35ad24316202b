/*
 * A XAML behavior action that copies the text form of a bindable object to the clipboard when its
 * trigger fires.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Microsoft.Xaml.Behaviors;

namespace IdentityIntegration.UI
{
    [ExcludeFromCodeCoverage]
    public class CopyToClipboardAction : TriggerAction<DependencyObject>
    {
        public static readonly DependencyProperty ClipboardObjectProperty =
            DependencyProperty.Register(nameof(ClipboardObject), typeof(object), typeof(CopyToClipboardAction));

        public object ClipboardObject
        {
            get => GetValue(ClipboardObjectProperty);
            set => SetValue(ClipboardObjectProperty, value);
        }

        /// <summary>
        /// The trigger parameter is ignored. A null ClipboardObject copies nothing; otherwise its
        /// ToString result replaces the clipboard text.
        /// </summary>
        protected override void Invoke(object parameter)
        {
            if (ClipboardObject != null)
            {
                Clipboard.SetText(ClipboardObject.ToString());
            }
        }
    }
}
