namespace Prisarex.AstronomyV3.SettingsManager
{
    /// <summary>
    /// A settings object whose public properties SettingsProvider saves and loads.
    /// </summary>
    public interface ISettings
    {
    }
}
