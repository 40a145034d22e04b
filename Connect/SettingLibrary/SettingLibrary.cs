/*
 * Defines a saved host profile as fourteen string members, plus a type converter that turns the
 * profile into one comma-joined line and back, so the settings store can keep it as a single
 * string. ConvertTo joins the members in declaration order, and ConvertFrom splits the line and
 * assigns the pieces by the same positions, so both lists must stay in step when a member is added
 * or moved. A profile with every member null is written as the empty string, which reads back as a
 * new profile with every member null.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace SettingLibrary
{
    /// <summary>
    /// One saved host profile. Connect.Properties.Settings stores it as its fourteen values joined
    /// by commas, in the order of the members below; all members null is a free slot.
    /// </summary>
    [TypeConverter(typeof(SettingLibraryConverter))]
    public class SettingLibrary
    {
        /// <summary>
        /// Every member is a string, including flags and numbers such as port, isAnonymous and
        /// timeZoneIndex; the converter never parses them and copies their text unchanged.
        /// </summary>
        public string settingName { get; set; }
        public string hostName { get; set; }
        public string port { get; set; }
        public string name { get; set; }
        public string pass { get; set; }
        public string isAnonymous { get; set; }
        public string encryption { get; set; }
        public string localPath { get; set; }
        public string hostPath { get; set; }
        public string isPassive { get; set; }
        public string encoding { get; set; }
        public string timeZoneIndex { get; set; }
        public string timeOut { get; set; }
        public string logOutput { get; set; }
    }

    /// <summary>
    /// Converts a SettingLibrary to and from the comma-joined text kept in the settings file.
    /// </summary>
    public class SettingLibraryConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (!(value is string text))
            {
                return base.ConvertFrom(context, culture, value);
            }
            SettingLibrary obj = new SettingLibrary();
            // Empty text is the form ConvertTo writes for an all-null profile, so it yields a
            // profile with every member null instead of failing the count check below.
            if (text == "")
            {
                return obj;
            }
            string[] v = text.Split(',');
            // The count must be exactly 14 so that every index below exists; for example "a,b"
            // splits into 2 pieces and throws FormatException.
            if (v.Length != 14)
            {
                throw new FormatException("A saved profile needs 14 comma-separated values: " + text);
            }
            // These indexes follow the member order used in ConvertTo; changing one side without
            // the other shifts every later value into the wrong member.
            obj.settingName = v[0];
            obj.hostName = v[1];
            obj.port = v[2];
            obj.name = v[3];
            obj.pass = v[4];
            obj.isAnonymous = v[5];
            obj.encryption = v[6];
            obj.localPath = v[7];
            obj.hostPath = v[8];
            obj.isPassive = v[9];
            obj.encoding = v[10];
            obj.timeZoneIndex = v[11];
            obj.timeOut = v[12];
            obj.logOutput = v[13];
            return obj;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType != typeof(string) || !(value is SettingLibrary obj))
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
            // string.Join writes a null member as an empty field, so a profile with only some
            // members null reads back with those members as empty strings, not null.
            string[] v = { obj.settingName, obj.hostName, obj.port, obj.name, obj.pass, obj.isAnonymous, obj.encryption,
                obj.localPath, obj.hostPath, obj.isPassive, obj.encoding, obj.timeZoneIndex, obj.timeOut, obj.logOutput };
            return Array.TrueForAll(v, s => s == null) ? "" : string.Join(",", v);
        }
    }
}
