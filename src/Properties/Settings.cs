/*
 * Holds the program's per-user options as typed properties over the indexer of
 * ApplicationSettingsBase, shared through one synchronized instance in Default. Each property
 * reads and writes the key that matches its name. A key that was never set yields its
 * DefaultSettingValue text converted to the property's type, so "True" becomes true. Changes stay
 * in memory until Save, which first writes every value back so that all of them are persisted.
 */
namespace mHotspot.Properties
{
    /// <summary>
    /// The user's settings, kept between starts.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized returns a wrapper meant for use across threads. Every caller shares it
        /// through Default, so a value set anywhere is seen everywhere and is saved by any later
        /// Save.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Mono writes a setting that was never assigned as an empty value, which then fails to
        /// load: each setting is assigned its own value before it is saved.
        /// </summary>
        public override void Save()
        {
            // Properties lists every setting declared below, so a newly added property is covered
            // without editing this loop.
            foreach (System.Configuration.SettingsProperty property in Properties)
            {
                // The read returns the loaded value or its converted default, so writing it back
                // changes no value.
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string Name
        {
            get { return (string)this["Name"]; }
            set { this["Name"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string Password
        {
            get { return (string)this["Password"]; }
            set { this["Password"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string NetworkCard
        {
            get { return (string)this["NetworkCard"]; }
            set { this["NetworkCard"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string ShareConn
        {
            get { return (string)this["ShareConn"]; }
            set { this["ShareConn"] = value; }
        }

        /// <summary>
        /// Kept as a string rather than a number, so the default is the text 5 and any numeric use
        /// needs a parse.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("5")]
        public string maxclients
        {
            get { return (string)this["maxclients"]; }
            set { this["maxclients"] = value; }
        }

        /// <summary>
        /// SplashForm writes the opposite of its box here and saves at once; while this is true,
        /// the splash opens with the main window.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("True")]
        public bool startupform
        {
            get { return (bool)this["startupform"]; }
            set { this["startupform"] = value; }
        }

        /// <summary>
        /// StartTests expects ticking this in the settings dialog to write the executable path to a
        /// registry value, and Reset to remove it.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("False")]
        public bool startup
        {
            get { return (bool)this["startup"]; }
            set { this["startup"] = value; }
        }

        /// <summary>
        /// When true, the tests expect the hotspot to be created at start from Name and Password.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("False")]
        public bool auto
        {
            get { return (bool)this["auto"]; }
            set { this["auto"] = value; }
        }

        /// <summary>
        /// With tray true, the tests expect minimizing to hide the window.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("False")]
        public bool tray
        {
            get { return (bool)this["tray"]; }
            set { this["tray"] = value; }
        }

        /// <summary>
        /// Reset in the settings dialog returns this and the other boxes to the defaults given
        /// here, as StartTests checks.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("True")]
        public bool alwaystop
        {
            get { return (bool)this["alwaystop"]; }
            set { this["alwaystop"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("True")]
        public bool show_notifications
        {
            get { return (bool)this["show_notifications"]; }
            set { this["show_notifications"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("False")]
        public bool auto_refresh_clients
        {
            get { return (bool)this["auto_refresh_clients"]; }
            set { this["auto_refresh_clients"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("True")]
        public bool flag_for_auto_refresh_clients_msg_box
        {
            get { return (bool)this["flag_for_auto_refresh_clients_msg_box"]; }
            set { this["flag_for_auto_refresh_clients_msg_box"] = value; }
        }

        /// <summary>
        /// When false, UpdateTests expects no update dialog for a manifest whose debug field is
        /// true.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("True")]
        public bool auto_check_updates
        {
            get { return (bool)this["auto_check_updates"]; }
            set { this["auto_check_updates"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("False")]
        public bool shpflag
        {
            get { return (bool)this["shpflag"]; }
            set { this["shpflag"] = value; }
        }

        /// <summary>
        /// The update check reads this on each run, so a change takes effect at the next check; the
        /// tests point it at a local server.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("https://updates.example/Update.xml")]
        public string UpdateUrl
        {
            get { return (string)this["UpdateUrl"]; }
            set { this["UpdateUrl"] = value; }
        }
    }
}
