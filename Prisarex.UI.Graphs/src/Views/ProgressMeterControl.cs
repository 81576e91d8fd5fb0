using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Prisarex.UI.Graphs.Views
{
    /// <summary>
    /// Percent bars, one per caption (made on first use, stacked in that order), with a progress
    /// text beside them.
    /// </summary>
    public class ProgressMeterControl : Grid
    {
        private readonly StackPanel _bars = new StackPanel();
        private readonly TextBlock _progressText = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(8, 0, 0, 0) };
        private readonly Dictionary<string, ProgressBar> _barsByCaption = new Dictionary<string, ProgressBar>();

        public ProgressMeterControl()
        {
            ColumnDefinitions.Add(new ColumnDefinition());
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            Children.Add(_bars);
            SetColumn(_progressText, 1);
            Children.Add(_progressText);
        }

        public string ProgressText
        {
            get => _progressText.Text;
            set => _progressText.Text = value;
        }

        public string ToolTipText
        {
            get => ToolTip as string;
            set => ToolTip = value;
        }

        public void Update(string caption, double percent)
        {
            GetBar(caption).Value = percent;
        }

        /// <summary>
        /// A null template (a style resource that is missing) leaves the bar as it is.
        /// </summary>
        public void UpdateTemplate(string caption, ControlTemplate template)
        {
            if (template != null) GetBar(caption).Template = template;
        }

        private ProgressBar GetBar(string caption)
        {
            if (_barsByCaption.TryGetValue(caption, out var bar)) return bar;

            bar = new ProgressBar { Minimum = 0, Maximum = 100, Height = 18, MinWidth = 120 };
            var cell = new Grid { Margin = new Thickness(0, 2, 0, 2) };
            cell.Children.Add(bar);
            cell.Children.Add(new TextBlock { Text = caption, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center });
            _bars.Children.Add(cell);
            _barsByCaption[caption] = bar;
            return bar;
        }
    }
}
