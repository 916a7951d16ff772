/*
 * Reads a typed value from the application's appSettings. It returns the given default when the
 * key is missing or when reading or converting throws.
 */
using System.Configuration;

namespace Galdalia.PublishWF.Common
{
    public class ConfigUtils
    {
        public static T GetValue<T>(string keyName, T defaultValue = default(T))
        {
            try
            {
                object o = ConfigurationManager.AppSettings[keyName];
                if (o != null)
                {
                    return o.ChangeValue<T>(defaultValue);
                }
            }
            catch
            {
            }

            return defaultValue;
        }
    }
}
