namespace BelriBex.Shared.Logging.Properties
{
    /// <summary>
    /// The log file's folder and name, from the applicationSettings section
    /// BelriBex.Shared.Logging.Properties.Settings of the calling program's config file.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string FilePath
        {
            get { return ((string)(this["FilePath"])); }
        }

        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string FileName
        {
            get { return ((string)(this["FileName"])); }
        }
    }
}
