/*
 * Six read-only WPF colors for identity UI: three shades of the main color, two text colors and a
 * drop shadow.
 */
using System.Windows.Media;

namespace IdentityIntegration
{
    public interface IIdentityColorProvider
    {
        Color CamtasiaColor { get; }
        Color CamtasiaDarkColor { get; }
        Color CamtasiaBrightColor { get; }
        Color TextColor { get; }
        Color TextBrightColor { get; }
        Color DropShadowColor { get; }
    }
}
