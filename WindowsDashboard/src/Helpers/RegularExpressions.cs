/*
 * Holds regex patterns as constants: an unanchored numeric run, plus anchored, length-bounded
 * character exclusions for user and computer names.
 */
namespace WindowsDashboard.Helpers
{
	public static class RegularExpressions
	{
		public const string NumericOnly = @"[0-9.-]+";

        /// <remarks>(05-May-18) This includes "$" for machine accounts</remarks>
        public const string ActiveDirectoryUserName = @"^[^\/|^\\|^\[|^\]|^\:|^\;|^\||^\=|^\,|^\+|^\*|^\?|^\<|^\>]{1,256}$";

        public const string ComputerName = @"^[^\!|^\\|^\/|^\:|^\*|^\?|^\""|^\ |^\<|^\>|^\|]{1,63}$";
	}
}
