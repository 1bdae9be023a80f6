using System.Configuration;
using System.Drawing;

namespace SRS_Reporting_Services_Server.Properties
{
    /// <summary>
    /// Application settings bound by the designer code (list view column text, image list size).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Schema in")]
        public string lvcolschemain
        {
            get { return (string)this["lvcolschemain"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("16, 16")]
        public Size ImageSize
        {
            get { return (Size)this["ImageSize"]; }
        }
    }
}
