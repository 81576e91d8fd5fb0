namespace WindowsDashboard.Modules.Sessions.Commands
{
    using Base.Commands;
    using ViewModels;

    /// <summary>
    ///     The send message command class.
    /// </summary>
    public class SendMessageCommand : CommandBase
    {
        private readonly ISendMessageViewModel _vm;

        /// <summary>
        ///     Initializes a new instance of the <see cref="SendMessageCommand" /> class.
        /// </summary>
        /// <param name="vm">The vm.</param>
        public SendMessageCommand(ISendMessageViewModel vm)
        {
            _vm = vm;
        }

        /// <summary>
        ///     Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">
        ///     Data used by the command. If the command does not require data to be passed, this object can
        ///     be set to null.
        /// </param>
        /// <returns>
        ///     true if this command can be executed; otherwise, false.
        /// </returns>
        public override bool CanExecute(object parameter)
        {
            // Null or empty text disables sending. Text made only of spaces still counts as a
            // message.
            return !string.IsNullOrEmpty(_vm.Message);
        }

        /// <summary>
        ///     Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">
        ///     Data used by the command. If the command does not require data to be passed, this object can
        ///     be set to null.
        /// </param>
        public override void Execute(object parameter)
        {
            // Sends with no further check, so it depends on CanExecute having been honoured by the
            // binding.
            _vm.SendMessageToRecipient();
        }
    }
}
