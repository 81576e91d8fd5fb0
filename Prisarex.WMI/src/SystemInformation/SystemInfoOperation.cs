/*
 * Builds a readable Windows licensing status text from WMI. One WQL query selects licensing
 * products that have a partial product key and the given application ID. Each returned row's
 * LicenseStatus picks a message, with the grace-period minutes or a notification reason code added
 * on a second line. Query errors are not caught and reach the caller.
 */
using System;
using System.Management;

namespace Prisarex.WMI.SystemInformation
{
    /// <summary>
    /// Provides helper operations for querying Windows licensing information.
    /// </summary>
    public static class SystemInfoOperation
    {
        public static string GetLicensingInfo(ManagementScope managementScope)
        {
            // Returned unchanged when the query yields no rows.
            var licenseStatusMsg = "Information Unavailable";

            var query = new WqlObjectQuery("SELECT LicenseStatus, LicenseStatusReason, GracePeriodRemaining FROM SoftwareLicensingProduct WHERE (PartialProductKey <> NULL) AND (ApplicationId='55c92734-d682-4d71-983e-d6ec3f16059f')");
            // Both the searcher and the result collection are disposed when the loop finishes or
            // throws.
            using (var search = new ManagementObjectSearcher(managementScope, query))
            {
                using (var coll = search.Get())
                {
                    // Every row overwrites licenseStatusMsg, so with several matching products
                    // only the last one's text is returned.
                    foreach (var queryObj in coll)
                    {
                        string message;
                        // Convert.ToInt32 turns a null property into 0, so a missing status reads
                        // as Unlicensed.
                        var licenseStatus = Convert.ToInt32(queryObj.GetPropertyValue("LicenseStatus"));
                        var gracePeriodMinutes = Convert.ToUInt32(queryObj.GetPropertyValue("GracePeriodRemaining"));
                        // Integer division by 1440, the minutes in a day, drops the remainder:
                        // 4320 minutes give 3 days, and 2000 minutes give 1.
                        var gracePeriodDays = gracePeriodMinutes / 1440;

                        // For example, status 2 with 4320 minutes yields "Initial grace period",
                        // then a newline and "Time remaining: 4320 minute(s) (3 day(s))".
                        switch (licenseStatus)
                        {
                            case 0:
                                licenseStatusMsg = "Unlicensed";
                                break;
                            case 1:
                                licenseStatusMsg = "Licensed";
                                // A licensed product with no remaining minutes gets the bare word
                                // Licensed.
                                if (gracePeriodMinutes > 0)
                                {
                                    message = "Activation expiration: " + $"{gracePeriodMinutes} minute(s) ({gracePeriodDays} day(s))";
                                    licenseStatusMsg += "\n" + message;
                                }
                                break;
                            case 2:
                                licenseStatusMsg = "Initial grace period";
                                message = $"Time remaining: {gracePeriodMinutes} minute(s) " +
                                                   $"({gracePeriodDays} day(s))";
                                licenseStatusMsg += "\n" + message;
                                break;
                            case 3:
                                licenseStatusMsg = "Additional grace period (KMS license expired or hardware out of tolerance)";
                                message = $"Time remaining: {gracePeriodMinutes} minute(s) " +
                                                   $"({gracePeriodDays} day(s))";
                                licenseStatusMsg += "\n" + message;
                                break;
                            case 4:
                                licenseStatusMsg = "Non-genuine grace period.";
                                message = $"Time remaining: {gracePeriodMinutes} minute(s) " +
                                                   $"({gracePeriodDays} day(s))";
                                licenseStatusMsg += "\n" + message;
                                break;
                            case 5:
                                licenseStatusMsg = "Notification";
                                // Status 5 gives its reason code in LicenseStatusReason; if
                                // parsing fails the code is 0 and falls to the default message.
                                uint.TryParse(queryObj.GetPropertyValue("LicenseStatusReason").ToString(), out var hexErrorCode);

                                // Both listed codes add a short reason; any other value is printed
                                // alone in uppercase hex with no leading zeros, so 0 shows as 0x0.
                                switch (hexErrorCode)
                                {
                                    case 0xC004F009:
                                        message = $"Notification Reason: 0x{hexErrorCode:X} " + "(grace time expired).";
                                        break;
                                    case 0xC004F200:
                                        message = $"Notification Reason: 0x{hexErrorCode:X} " + "(non-genuine).";
                                        break;
                                    default:
                                        message = $"Notification Reason: 0x{hexErrorCode:X}.";
                                        break;
                                }
                                licenseStatusMsg += "\n" + message;
                                break;
                            case 6:
                                licenseStatusMsg = "Extended grace period";
                                message = $"Time remaining: {gracePeriodMinutes} minute(s) " +
                                                   $"({gracePeriodDays} day(s))";
                                licenseStatusMsg += "\n" + message;
                                break;
                            // Status values outside 0 to 6 give Unknown with no second line.
                            default:
                                licenseStatusMsg = "Unknown";
                                break;
                        }
                    }
                }
            }

            return licenseStatusMsg;
        }
    }
}
