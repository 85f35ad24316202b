/*
 * Exposes theme colors from shared WPF resource dictionaries to the identity UI. The three
 * dictionaries are loaded once per process as static fields. Each property looks up its key on
 * every read and casts the stored resource. The drop-shadow color is read from a button background
 * brush rather than from a color resource.
 */
using System;
using System.Windows;
using System.Windows.Media;
using NeverTranslateNS;

namespace IdentityIntegration
{
    public class IdentityColorProvider : IIdentityColorProvider
    {
        /// <summary>
        /// ResourceDictionary returns null for a missing key, so a bad key fails at read time with
        /// a NullReferenceException from the unbox; a resource of another type throws
        /// InvalidCastException.
        /// </summary>
        public Color CamtasiaColor => (Color)_commonLightColorDictionary[NeverTranslateClass.NeverTranslate("CamtasiaColor")];
        public Color CamtasiaDarkColor => (Color)_commonLightColorDictionary[NeverTranslateClass.NeverTranslate("CamtasiaDarkColor")];
        public Color CamtasiaBrightColor => (Color)_commonLightColorDictionary[NeverTranslateClass.NeverTranslate("CamtasiaBrightColor")];
        public Color TextColor => (Color)_commonLightColorDictionary[NeverTranslateClass.NeverTranslate("TextColor")];
        /// <summary>
        /// Only this color comes from the dark dictionary; every other property reads the light
        /// dictionary or the button styles.
        /// </summary>
        public Color TextBrightColor => (Color)_commonDarkColorDictionary[NeverTranslateClass.NeverTranslate("TextBrightColor")];
        public Color DropShadowColor => ((SolidColorBrush)_buttonStylesDictionary[NeverTranslateClass.NeverTranslate("Identity.SecondaryButton.Background")]).Color;

        /// <summary>
        /// Setting Source loads the XAML during type initialization, so a bad pack path surfaces as
        /// a TypeInitializationException on the first use of the class.
        /// </summary>
        private static readonly ResourceDictionary _commonLightColorDictionary = new ResourceDictionary { Source = new Uri(NeverTranslateClass.NeverTranslate("/WPFCommonControls;component/Resources/Themes/CommonLightColorDictionary.xaml"), UriKind.RelativeOrAbsolute) };
        private static readonly ResourceDictionary _commonDarkColorDictionary = new ResourceDictionary { Source = new Uri(NeverTranslateClass.NeverTranslate("/WPFCommonControls;component/Resources/Themes/CommonDarkColorDictionary.xaml"), UriKind.RelativeOrAbsolute) };
        private static readonly ResourceDictionary _buttonStylesDictionary = new ResourceDictionary { Source = new Uri(NeverTranslateClass.NeverTranslate("/Identity-UI-Win;component/ResourceDictionaries/ButtonStyles.xaml"), UriKind.RelativeOrAbsolute) };
    }
}
