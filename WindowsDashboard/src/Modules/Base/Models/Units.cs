/*
 * Size units from kilobytes to gigabytes for showing byte counts.
 */
namespace WindowsDashboard.Modules.Base.Models
{
    public enum Units
    {
        InKb, 
        
        InMb,
        
        InGb
    }
}
