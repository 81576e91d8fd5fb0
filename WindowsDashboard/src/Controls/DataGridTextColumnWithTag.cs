using System.Windows.Controls;

namespace WindowsDashboard.Controls
{
    /// <summary>
    /// Text column the processes grid builds in code from its column models.
    /// </summary>
    public class DataGridTextColumnWithTag : DataGridTextColumn
    {
    }
}
