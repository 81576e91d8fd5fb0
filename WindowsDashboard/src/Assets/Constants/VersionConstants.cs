namespace WindowsDashboard.Assets.Constants
{
    public static class VersionConstants
	{
        public const string CopyrightInfo = "Copyright © 2006 - 2017, Prisarex Systems, LLC - All Rights Reserved";

		public const string Company = "Prisarex Systems, LLC.";

        public const string ApplicationVersion = "1.0.3.0";

		public const string AssemblyVersion = "1.0.0.0";
		
		public const string AssemblyTitle = "Astronomy Dashboard";

        public const string Developers = "Sam Porter";

        public const string Testers = "Chris Vale, Dana Hill";
		
		public const string VersionKey = "{64112DB6-8357-46A4-BAEB-7B9F10DC1566}";
		
		public const string VersionPhrase = "Version 1";
		
		public const string ApplicationTitle = "Astronomy Dashboard";
		
		/// <summary>
		/// Kept as a double; MinWindowsVersionName holds the matching display text.
		/// </summary>
		public const double MinWindowsVersion = 6.3;

        public const string MinWindowsVersionName = "Windows 8.1 / Windows Server 2012 R2";
    }
}
