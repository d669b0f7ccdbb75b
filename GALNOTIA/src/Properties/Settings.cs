/*
 * The user settings the program reads and writes (stored per user by ApplicationSettingsBase). The code reads them
 * under two names, GALNOTIA.Properties.Settings and M4.Properties.Settings; the second forwards to the first.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace GALNOTIA.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        T Get<T>([CallerMemberName] string name = null) => (T)this[name];
        void Set(object value, [CallerMemberName] string name = null) => this[name] = value;

        // Mono's provider writes values still at their default as empty text, read back wrong (a DateTime as 0001-01-01),
        // so every value is marked set before saving.
        public override void Save()
        {
            foreach (SettingsPropertyValue value in PropertyValues) value.PropertyValue = value.PropertyValue;
            base.Save();
        }

        [UserScopedSetting, DefaultSettingValue("")] public string Username { get => Get<string>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("")] public string Password { get => Get<string>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("")] public string LSTR { get => Get<string>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("")] public string Style { get => Get<string>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("")] public string Symbol { get => Get<string>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("0")] public int Days { get => Get<int>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("1")] public int Interval { get => Get<int>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("0")] public int Bars { get => Get<int>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("1900-01-01")] public DateTime LoadDays { get => Get<DateTime>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("")] public string ChartPeriodSelection { get => Get<string>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("")] public string ChartIntervalSelection { get => Get<string>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("")] public string ChartDaySelection { get => Get<string>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("Normal")] public FormWindowState WindowState { get => Get<FormWindowState>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("0, 0")] public Point LastPos { get => Get<Point>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("0, 0")] public Size LastSize { get => Get<Size>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("0, 0")] public Point LastLocationFindSymbol { get => Get<Point>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("0, 0")] public Point LastLocationMarketIndices { get => Get<Point>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("0, 0")] public Size LastSizeMarketIndices { get => Get<Size>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("0, 0")] public Point LastPositionOrderForm { get => Get<Point>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("0, 0")] public Point LastPositionSnapQuote { get => Get<Point>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("0, 0")] public Size SnapQuoteSize { get => Get<Size>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("")] public string BOTargetValue { get => Get<string>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("")] public string BOStopLossValue { get => Get<string>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("")] public string BOTrailingSLValue { get => Get<string>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("False")] public bool BOTrailingSLCheck { get => Get<bool>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("False")] public bool BOLTPSqOffRadioBtn { get => Get<bool>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("False")] public bool BOLTPSLRadioBtn { get => Get<bool>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("False")] public bool BOAbsSqOffRadioBtn { get => Get<bool>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("False")] public bool BOAbsSLRadioBtn { get => Get<bool>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("False")] public bool SoundAlertEnabled { get => Get<bool>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("False")] public bool SoundExpertAdvisorEnabled { get => Get<bool>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("False")] public bool SoundOrderEventEnabled { get => Get<bool>(); set => Set(value); }
        // No feeds set: the news feed of the server client.ini names.
        [UserScopedSetting, DefaultSettingValue("")] public string ActiveFeeds { get => Get<string>() is var f && f != "" ? f : "http://" + Global.winser + "/news/rss.xml"; set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("7")] public int History { get => Get<int>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("15")] public int Refresh { get => Get<int>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("0")] public double Splitter { get => Get<double>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("")] public string ErrorLog { get => Get<string>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("")] public string oauth_token { get => Get<string>(); set => Set(value); }
        [UserScopedSetting, DefaultSettingValue("")] public string oauth_secret { get => Get<string>(); set => Set(value); }
    }
}

namespace M4.Properties
{
    internal static class Settings
    {
        public static GALNOTIA.Properties.Settings Default => GALNOTIA.Properties.Settings.Default;
    }
}
