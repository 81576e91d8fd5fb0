/*
 * Saves the public properties of a settings object as "Name:value" lines in a UTF-8 text file and
 * reads them back by reflection. SaveSettings writes each property's string form. LoadSettings
 * splits the file into lines and hands each one to ProcessSetting. ProcessSetting converts the
 * text by property type: strings as-is, enums by name, Color through ColorConverter, Uri as
 * relative, and any other type through its public static TryParse(string, out T).
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Media;
using System.Text;


namespace Prisarex.AstronomyV3.SettingsManager
{
    public class SettingsProvider
    {
        private const char SettingsDelim = ':';
        private readonly string _settingsFile;

        public SettingsProvider(string settingsFile)
        {
            _settingsFile = settingsFile;
        }


        public void SaveSettings(ISettings settings)
        {
            try
            {
                var settingsBuffer = new StringBuilder();
                foreach (var prop in settings.GetType().GetProperties())
                {
                    var value = prop.GetValue(settings, null);
                    // A null value writes "Name:", which loads back as an empty string.
                    settingsBuffer.AppendLine(prop.Name + SettingsDelim + value);
                }

                var dir = Path.GetDirectoryName(_settingsFile);
                if (!Directory.Exists(dir) && !string.IsNullOrEmpty(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // Path.GetDirectoryName returns null for a root path, so nothing is written then;
                // an empty result (a bare file name) still writes to the current directory.
                if (dir == null)
                {
                    return;
                }
                File.WriteAllText(_settingsFile, settingsBuffer.ToString(), Encoding.UTF8);
            }
            catch
            {
            }
        }

        public void LoadSettings(ISettings settings)
        {
            if (!File.Exists(_settingsFile))
            {
                return;
            }

            var allSettings = File.ReadAllText(_settingsFile, Encoding.UTF8);
            if (string.IsNullOrWhiteSpace(allSettings))
            {
                return;
            }

            // Splitting on Environment.NewLine matches the line ending that AppendLine wrote; the
            // empty entry after the final newline is dropped by the Where filter below.
            var settingsLines = allSettings.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            if (settingsLines.Length == 0)
            {
                return; // nothing to do
            }
            foreach (var setting in settingsLines.Where(x => !string.IsNullOrWhiteSpace(x)))
                ProcessSetting(setting, settings, SettingsDelim);
        }

        private static void ProcessSetting(string setting, object settings, char delim)
        {
            // A limit of two splits only at the first colon, so "Time:12:30" gives the name "Time"
            // and the value "12:30".
            var settingDetails = setting.Split(new[] { delim }, 2);
            if (settingDetails.Length != 2)
            {
                return; // not a valid delimited setting
            }
            // get the setting name and conver to proper object type
            var name = settingDetails.First();
            var val = settingDetails[1];

            var info = settings.GetType().GetProperty(name);
            if (info == null)
            {
                return; // property does not exist
            }
            var entityType = info.PropertyType;

            if (entityType == typeof(string))
            {
                info.SetValue(settings, val);
                return;
            }


            // Check for ENUM type
            if (entityType.IsEnum)
            {
                // Enum.Parse throws on an unknown name, and this sits outside the try below, so
                // the exception reaches the caller of LoadSettings.
                var res = Enum.Parse(entityType, val);
                info.SetValue(settings, res);
                return;
            }

            if (entityType == typeof(Color))
            {
                var res = ColorConverter.ConvertFromString(val);
                if (res != null)
                {
                    info.SetValue(settings, res);
                    return;
                }
                return;
            }
            else if (entityType == typeof(Uri))
            {
                var res = new Uri(val,UriKind.Relative);
                info.SetValue(settings, res);
                return;
            }

            // last, test for parsing types
            try
            {
                // If the type has no matching TryParse, mi is null and Invoke throws; the catch
                // leaves the property unchanged.
                var mi = entityType.GetMethod("TryParse", BindingFlags.Static | BindingFlags.Public, Type.DefaultBinder, new[] { typeof(string), entityType.MakeByRefType() }, null);
                var parameters = new object[] { val, null };
                mi.Invoke(null, parameters);
                // The out argument comes back in parameters[1]; the return value of TryParse is
                // not checked.
                info.SetValue(settings, parameters[1]);
            }
            catch
            {
            }
        }
    }
}
