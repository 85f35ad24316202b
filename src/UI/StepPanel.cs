/*
 * A content control with an integer StepValue dependency property, default 0, which styles and
 * bindings can read or set.
 */
using System.Windows;
using System.Windows.Controls;

namespace IdentityIntegration.UI
{
    public class StepPanel : ContentControl
    {
        static StepPanel()
        {
            StepValueProperty = DependencyProperty.Register(nameof(StepValue), typeof(int), typeof(StepPanel),
                                                            new PropertyMetadata(0));
            // Without this override the control would use ContentControl's default style instead
            // of one keyed to StepPanel.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StepPanel), new FrameworkPropertyMetadata(typeof(StepPanel)));
        }

        public static readonly DependencyProperty StepValueProperty;

        public int StepValue
        {
            get => (int) GetValue(StepValueProperty);
            set => SetValue(StepValueProperty, value);
        }
    }
}
