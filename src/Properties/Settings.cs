namespace Vtrade.Properties
{
    using System.Configuration;

    /// <summary>
    /// User settings of the message log and of the trading server's address.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("9")]
        public float MessageFontSize
        {
            get { return (float)this["MessageFontSize"]; }
            set { this["MessageFontSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool MessageScrollup
        {
            get { return (bool)this["MessageScrollup"]; }
            set { this["MessageScrollup"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool MessageShowCaps
        {
            get { return (bool)this["MessageShowCaps"]; }
            set { this["MessageShowCaps"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool MessageThemeClassic
        {
            get { return (bool)this["MessageThemeClassic"]; }
            set { this["MessageThemeClassic"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("127.0.0.1")]
        public string ProfitServerHost
        {
            get { return (string)this["ProfitServerHost"]; }
            set { this["ProfitServerHost"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("7780")]
        public int ProfitServerPort
        {
            get { return (int)this["ProfitServerPort"]; }
            set { this["ProfitServerPort"] = value; }
        }
    }
}
