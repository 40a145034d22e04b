namespace Connect.Properties {

    internal sealed partial class Settings {

        public Settings() {
            SettingsSaving += (sender, e) => KeepChangedDefaults();
        }

        /// <summary>
        /// ConnectForm changes the saved profiles in place. Mono writes a setting that still holds
        /// its default value, or was never read, as empty, so each such setting is read and set
        /// again to be saved as it now is.
        /// </summary>
        private void KeepChangedDefaults() {
            foreach (global::System.Configuration.SettingsPropertyValue value in PropertyValues) {
                object current = value.PropertyValue;
                if (value.UsingDefaultValue) {
                    this[value.Name] = current;
                }
            }
        }
    }
}
