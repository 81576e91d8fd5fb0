/*
 * Opens a message dialog for one session: the constructor builds a SendMessageViewModel from it,
 * binds it as DataContext and closes the window when the view model raises WindowClosed.
 */
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.Sessions.Models;
using WindowsDashboard.Modules.Sessions.ViewModels;

namespace WindowsDashboard.Modules.Sessions.Views
{
    /// <summary>Interaction logic for SendMessageView.xaml</summary>
    public partial class SendMessageView : PropertiesViewBase
    {
        readonly ISendMessageViewModel _vm;

        public SendMessageView(ISessionModel currentSession, bool isTopMost = false)
            : base(true, isTopMost)
        {
            InitializeComponent();
            _vm = new SendMessageViewModel(currentSession);
            DataContext = _vm;
            SetEvents();
        }

        void SetEvents()
        {
            // Without this subscription the window stays open after the view model finishes.
            _vm.WindowClosed += delegate
            {
                Close();
            };
        }
    }
}
