/*
 * Declares the appearance settings page: read-only lists of themes, font sizes and accent colors,
 * each with a settable selection. Only the selections have setters, so callers cannot assign new
 * lists, only change which entry is chosen.
 */
#region Using Directives

using System.ComponentModel;
using System.Windows.Media;
using FirstFloor.ModernUI.Presentation;
using Prisarex.Extensions.MVVM.Interfaces;

#endregion

namespace WindowsDashboard.Modules.Settings.ViewModels
{
    public interface ISettingsAppearanceViewModel : IModelBase, INotify, INotifyPropertyChanged, ISubscribe
    {
        #region Properties

        #region Themes : LinkCollection

        LinkCollection Themes { get; }

        #endregion

        #region FontSizes : string[]

        string[] FontSizes { get; }

        #endregion

        #region AccentColors : Color[]

        Color[] AccentColors { get; }

        #endregion

        #region SelectedTheme : Link

        Link SelectedTheme { get; set; }

        #endregion

        #region SelectedFontSize : string

        string SelectedFontSize { get; set; }

        #endregion

        #region SelectedAccentColor : Color

        /// <summary>
        /// Color from System.Windows.Media is a value type, so this property can never be null and
        /// always holds some color.
        /// </summary>
        Color SelectedAccentColor { get; set; }

        #endregion

        #endregion
    }
}
