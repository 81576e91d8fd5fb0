// Stand-in for ModernUI.WPF (see AssemblyInfo.cs).
using System.Windows;

namespace FirstFloor.ModernUI.Windows.Controls
{
    public static class ModernDialog
    {
        /// <summary>
        /// Shows a modal message box and returns the button pressed.
        /// </summary>
        public static MessageBoxResult ShowMessage(string text, string title, MessageBoxButton button)
        {
            return MessageBox.Show(text, title, button);
        }
    }
}
