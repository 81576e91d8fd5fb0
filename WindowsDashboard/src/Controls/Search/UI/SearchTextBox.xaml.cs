/*
 * A text box that runs a bound search action when Enter is pressed. When IsNumericOnly is set, it
 * blocks typed text that fails the [0-9.-]+ check. Its key and text-input handlers are attached
 * only in the first Loaded event, guarded by _isLoaded, so nothing is wired before the control
 * loads.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WindowsDashboard.Helpers;

namespace WindowsDashboard.Controls.Search.UI
{
    public partial class SearchTextBox : TextBox
    {
        public static readonly DependencyProperty OnSearchActionProperty =
            DependencyProperty.Register("OnSearchAction", typeof(Action), typeof(SearchTextBox));

        public static readonly DependencyProperty IsNumericOnlyProperty =
            DependencyProperty.Register("IsNumericOnly", typeof(bool), typeof(SearchTextBox));

        public Action OnSearchAction
        {
            get { return (Action)GetValue(OnSearchActionProperty); }
            set { SetValue(OnSearchActionProperty, value); }
        }

        public bool IsNumericOnly
        {
            get { return (bool)GetValue(IsNumericOnlyProperty); }
            set { SetValue(IsNumericOnlyProperty, value); }
        }

        private bool _isLoaded;

        public SearchTextBox()
        {
            Loaded += (a, b) =>
            {
                if (_isLoaded) { return; }
                SetEvents();
                _isLoaded = true;
            };
            InitializeComponent();
        }

        private void SetEvents()
        {
            KeyUp += OnKeyUp;
            PreviewTextInput += OnPreviewTextInput;
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Enter)
            {
                // OnSearchAction is null unless bound, in which case Enter does nothing.
                OnSearchAction?.Invoke();
            }
            base.OnKeyUp(e);
        }

        public void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the preview event handled keeps the typed text out of the box. When
            // IsNumericOnly is false, every input is allowed.
            e.Handled = IsNumericOnly && !e.Text.EvaluateExpression("[0-9.-]+");
        }
    }
}
