/*
 * Holds the user-facing texts for busy indicators and message dialogs. Members containing {0} or
 * {1} are composite format strings, so string.Format must be given at least that many arguments.
 */
namespace WindowsDashboard.Assets.Constants
{
    public static class DialogConstants
    {
        public const string DefaultBusyMessage = "Please Wait...";

        public const string ConnectingBusyMessage = "Connecting...";

        public const string DisconnectingBusyMessage = "Disconnecting...";

        public const string UpdatingBusyMessage = "Updating...";

        public const string SortingBusyMessage = "Sorting...";

        public const string TestFailed = "Test \"{0}\" has failed!";

        public const string Disconnect = "Are you sure you want to disconnect from \"{0}\"?";

        /// <summary>
        /// {0} takes an action verb placed before "the machine", and {1} takes the machine name;
        /// the \n\n pairs put blank lines around the name and before the note.
        /// </summary>
        public const string DisconnectConfirmation = "Are you sure you want to {0} the machine:\n\n {1}?\n\nNote: This action cannot be undone";

        public const string FileLocked = "That's not happening right now. Might be that the file is locked.";
    }
}
