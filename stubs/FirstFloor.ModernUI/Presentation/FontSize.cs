// Stand-in for ModernUI.WPF (see AssemblyInfo.cs).
namespace FirstFloor.ModernUI.Presentation
{
    public enum FontSize
    {
        Large,
        Small
    }
}
