/*
 * A menu item control that exposes the update speed and callback as bindable properties and hands
 * them to a view model it creates on first load. Speed changes made after load are forwarded to
 * the view model through the property-changed callback. Changes made earlier are picked up when
 * the Loaded handler reads the current value. The callback is read only at that first load, so a
 * callback bound later does not reach the view model.
 */
using System;
using WindowsDashboard.Controls.Menu.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace WindowsDashboard.Controls.Menu.Views
{
    public partial class UpdateSpeedMenuControl : MenuItem
    {
        public static readonly DependencyProperty UpdateSpeedProperty =
            DependencyProperty.Register("UpdateSpeed",
                                        typeof(Enums.UpdateSpeedType),
                                        typeof(UpdateSpeedMenuControl),
                                        new PropertyMetadata(Enums.UpdateSpeedType.TwoSeconds, UpdateSpeedChanged));

        public static readonly DependencyProperty UpdateCallBackProperty = 
            DependencyProperty.Register("UpdateCallBack", 
                                        typeof(Action<int>), 
                                        typeof(UpdateSpeedMenuControl), 
                                        new UIPropertyMetadata(null));

        private const Enums.UpdateSpeedType UpdateSpeedDefault = Enums.UpdateSpeedType.TwoSeconds;
        private IUpdateSpeedControlViewModel _vm;
        private bool _isLoaded;

        public Enums.UpdateSpeedType UpdateSpeed 
        {
            get { return (Enums.UpdateSpeedType)GetValue(UpdateSpeedProperty); }
            set { SetValue(UpdateSpeedProperty, value); }
        }

        public static void UpdateSpeedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as UpdateSpeedMenuControl;
            // Before the Loaded handler has built the view model there is nothing to forward to;
            // the value is read there instead.
            if (control?._vm == null) { return; }

            if (e.NewValue != null)
            {
                control._vm.CurrentSpeed = (Enums.UpdateSpeedType)e.NewValue;
            }
        }

        public Action<int> UpdateCallBack
        {
            get { return (Action<int>)GetValue(UpdateCallBackProperty); }
            set { SetValue(UpdateCallBackProperty, value); }
        }

        public UpdateSpeedMenuControl()
        {
            InitializeComponent();
            Loaded += (a, b) =>
            {
                // Loaded can fire again when the control re-enters the visual tree. The flag keeps
                // the first view model and its check state instead of building a new one.
                if (_isLoaded) { return; }
                _vm = new UpdateSpeedControlViewModel(UpdateSpeed, UpdateCallBack);
                DataContext = _vm;
                _isLoaded = true;
            };
        }
    }
}
