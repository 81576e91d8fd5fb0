/*
 * A WPF user control that shows an icon beside a label and its data, with string properties for
 * the description, label and value and a style property for the icon. Setting either column width
 * runs a static callback that turns the integer into a GridLength and assigns it to the matching
 * grid column from the markup, so a width of zero becomes star sizing. The callbacks run only when
 * a value differs from its default, so until then the columns keep the widths the markup gives
 * them.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace WindowsDashboard.Controls.InfoIconAndData.Views
{
    /// <summary>
    /// User control used to display an informational icon together with a label and its data.
    /// </summary>
    public partial class InfoIconAndDataControl : UserControl
    {
        #region Public Variables

        /// <summary>
        /// The metadata default is ColumnLabelWidthDefault (120), and each later change goes
        /// through ColumnLabelWidthChangedCallback.
        /// </summary>
        public static readonly DependencyProperty ColumnLabelWidthProperty =
            DependencyProperty.Register("ColumnLabelWidth", typeof(int), typeof(InfoIconAndDataControl),
                new UIPropertyMetadata(ColumnLabelWidthDefault, new PropertyChangedCallback(ColumnLabelWidthChangedCallback)));

        /// <summary>
        /// Registered like the label width, with a default of 160 and
        /// ColumnDataWidthChangedCallback as its change handler.
        /// </summary>
        public static DependencyProperty ColumnDataWidthProperty =
            DependencyProperty.Register("ColumnDataWidth", typeof(int), typeof(InfoIconAndDataControl),
                new UIPropertyMetadata(ColumnDataWidthDefault, new PropertyChangedCallback(ColumnDataWidthChangedCallback)));

        [Description("Width for the Label column.")]
        [Category("Common Properties")]
        [DefaultValue(ColumnLabelWidthDefault)]
        public int ColumnLabelWidth
        {
            get { return (int)GetValue(ColumnLabelWidthProperty); }
            set { SetValue(ColumnLabelWidthProperty, value); }
        }

        [Description("Width for the Data column.")]
        [Category("Common Properties")]
        [DefaultValue(ColumnDataWidthDefault)]
        public int ColumnDataWidth
        {
            get { return (int)GetValue(ColumnDataWidthProperty); }
            set { SetValue(ColumnDataWidthProperty, value); }
        }
        #endregion Public Variables

        #region DependencyProperty's

        /// <summary>
        /// Description, Label and Value default to an empty string, not null, so bindings show
        /// nothing until a value is set.
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register(nameof(Description), typeof(string), typeof(InfoIconAndDataControl),
                new UIPropertyMetadata(""));

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register(nameof(Label), typeof(string), typeof(InfoIconAndDataControl),
            new UIPropertyMetadata(""));

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(string), typeof(InfoIconAndDataControl),
            new UIPropertyMetadata(""));

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// The default is resolved once, when the type's static fields initialize, by looking up
        /// ImageTipStyle in the current application's resources; FindResource throws if the key is
        /// missing, and the as cast gives null if the resource is not a Style.
        /// </summary>
        public static readonly DependencyProperty MessageIconStyleProperty =
            DependencyProperty.Register(nameof(MessageIconStyle), typeof(Style), typeof(InfoIconAndDataControl),
                new PropertyMetadata(Application.Current.FindResource("ImageTipStyle") as Style));

        public Style MessageIconStyle
        {
            get { return (Style)GetValue(MessageIconStyleProperty); }
            set { SetValue(MessageIconStyleProperty, value); }
        }
        #endregion DependencyProperty's

        #region Setup/Teardown
        /// <summary>
        /// InitializeComponent loads the markup and creates the columnLabel and columnData fields
        /// that the width callbacks write to.
        /// </summary>
        public InfoIconAndDataControl() => InitializeComponent();
        #endregion Setup/Teardown

        #region Private Helper Methods

        /// <summary>
        /// These are constants so the static registrations and DefaultValue attributes above can
        /// use them.
        /// </summary>
        private const int ColumnLabelWidthDefault = 120;
        private const int ColumnDataWidthDefault = 160;

        /// <summary>
        /// Turns the new width into text for GridLengthConverter: 200 becomes "200", a fixed length
        /// of 200, while 0 becomes "*", so the label column takes the remaining space.
        /// </summary>
        private static void ColumnLabelWidthChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var width = e.NewValue.ToString();
            if ((int)e.NewValue == 0)
                width = "*";
            // Leaves the call without effect when the changed object is not this control.
            if (!(d is InfoIconAndDataControl control)) return;
            var convert = new GridLengthConverter();
            var myLength = convert.ConvertFromString(width);
            if (myLength != null) control.columnLabel.Width = (GridLength)myLength;
        }

        /// <summary>
        /// Works like the label callback, but sets columnData, so 0 here makes the data column fill
        /// the remaining space.
        /// </summary>
        private static void ColumnDataWidthChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var width = e.NewValue.ToString();
            if ((int)e.NewValue == 0)
                width = "*";
            if (!(d is InfoIconAndDataControl control)) return;
            var convert = new GridLengthConverter();
            var myLength = convert.ConvertFromString(width);
            if (myLength != null) control.columnData.Width = (GridLength)myLength;
        }
        #endregion Private Helper Methods
    }
}
