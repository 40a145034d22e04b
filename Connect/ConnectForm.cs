/*
 * Edits FTP connection settings in a modal WinForms dialog, keeps named profiles in fixed slots of
 * the application settings, and returns the chosen values through connectParam. The caller sets
 * connectParam, including its language code, and then calls Init. Init makes sure every slot
 * exists, fills the combo boxes, applies the localized text and fonts, lists the saved profiles
 * and copies connectParam into the controls. Picking a profile reloads the controls from its slot.
 * OK writes the controls into a slot by name, copies them into connectParam and closes with
 * DialogResult.OK. Profiles hold every field as a string while connectParam holds typed values,
 * and a separate LastSettings entry is loaded and saved through SetDefaultToConnectParam and
 * SetConnectParamToDefault.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SettingLibrary;
using Connect.Properties;

namespace Connect
{
	/// <summary>
	/// State is shared through three objects: Settings.Default, which holds the profile slots and
	/// LastSettings; connectParam, which holds the values going in and out; and the controls
	/// themselves. Profile handlers read and write the controls directly.
	/// </summary>
	public class ConnectForm : Form
    {
		private IContainer components;

		private Button button_Cancel;

		protected TextBox textBox_Password;

		protected TextBox textBox_IPadd;

		protected Label label_Password;

		protected Button button_OK;

		protected TextBox textBox_UserName;

		protected Label label_UserName;

		protected TextBox textBox_Port;

		protected Label label_Port;

		protected Label label_Address;

        private Button button_add;

		private Button button_delete;

		private TextBox textBox_SettingName;

		private Label label_SettingName;

		private ComboBox comboBox_Setting;

		private ComboBox comboBox_Encryption;

		private Label label_Encryption;

		private TextBox textBox_LocalPath;

		private TextBox textBox_HostPath;

		private Label label_Local;

		private Label label_Host;

		private Button button_SelectFolder;

		private Label label_Passive;

		private ComboBox comboBox_Passive;

		private CheckBox checkBox_Anonymous;

		private TabControl tabControl1;

		private TabPage tabPage1;

		private TabPage tabPage2;

		private GroupBox groupBox_CharaCode;

		private RadioButton radioButton_UTF8;

		private RadioButton radioButton_shiftjis;

		private GroupBox groupBox_HostSetting;

		private Label label_Select_HostSettngs;

		private CheckBox checkBox_LogOutput;

		private ComboBox comboBox_TimeZone;

		private Label label_TimeOut;

		private Label label_TimeZone;

		private Label label_Sec;

		private NumericUpDown numericUpDown_Timeout;

		private Label label_Limit;

        /// <summary>
        /// Carries values both ways. Init reads it to fill the controls, and SetParam overwrites it
        /// from the controls when OK succeeds. Its langCode picks the entry of every language array
        /// and of offset.
        /// </summary>
        public ConnectParam connectParam { get; set; }

        /// <summary>
        /// Holds the settings property names of the profile slots. If it is still null, InitDefault
        /// builds the default list, so a caller may assign its own list before Init.
        /// </summary>
        public List<string> classList { get; set; }

        /// <summary>
        /// Every array in it is indexed by (int)connectParam.langCode, so each one needs an entry
        /// for every language code used.
        /// </summary>
        public Language language { get; set; }

		/// <summary>
		/// Text written into the port box on every encryption change, whichever entry is chosen.
		/// </summary>
		private readonly string explictPort = "21";

		/// <summary>
		/// Used as the em size of every Font created in code. The Font(string, float) constructor
		/// takes this as points.
		/// </summary>
		private readonly int fontSize = 9;

		/// <summary>
		/// Indexed by (int)langCode and added to the text's Y position in the owner-drawn combo
		/// boxes. There must be an entry for every language_code value, or drawing throws
		/// IndexOutOfRangeException.
		/// </summary>
		public int[] offset = new int[8] { -2, 0, -2, -2, 0, 0, -2, -2 };

		/// <summary>
		/// Creates default connectParam and language objects. A caller may replace either one
		/// before calling Init.
		/// </summary>
		public ConnectForm()
		{
			InitializeComponent();
            connectParam = new ConnectParam();
            language = new Language();
		}

		/// <summary>
		/// connectParam, including langCode, must be set before calling this, because it drives the
		/// text, fonts and field values.
		/// </summary>
		public void Init()
		{
			// Read once here. Every step below uses the same code, so changing
			// connectParam.langCode later has no effect until Init runs again.
			language_code langCode = connectParam.langCode;
			// Every slot must exist before SetComboBoxSetting reads and casts each one.
			InitDefault();
			// The combo boxes must be filled before SetControl sets their SelectedIndex. An index
			// with no item behind it throws ArgumentOutOfRangeException.
			SetComboBox(langCode);
			// Runs before SetComboBoxSetting, because the setting-name box is filled on the next
			// line and the list lookup reads that box.
			SetDispText(langCode);
			textBox_SettingName.Text = connectParam.settingName;
			// If a profile with this name is found, selecting it raises SelectedIndexChanged,
			// which loads that profile's fields. SetControl runs afterwards, so the connectParam
			// values overwrite them.
			SetComboBoxSetting();
			SetControl();
        }

	    /// <summary>
	    /// Every language array is indexed by (int)langCode. The add button is always hidden, so
	    /// profiles are saved through OK.
	    /// </summary>
	    public void SetDispText(language_code langCode)
		{
			// The form's Font is set first. The per-control fonts that follow use the same family
			// and size.
			Text = language.settingForm[(int)langCode];
			Font = new Font(language.font[(int)langCode], fontSize);
			label_Select_HostSettngs.Text = language.selectHost[(int)langCode];
			label_Select_HostSettngs.Font = new Font(language.font[(int)langCode], fontSize);
			button_delete.Text = language.delete[(int)langCode];
			button_delete.Font = new Font(language.font[(int)langCode], fontSize);
			groupBox_HostSetting.Text = language.hostSetting[(int)langCode];
			groupBox_HostSetting.Font = new Font(language.font[(int)langCode], fontSize);
			label_SettingName.Text = language.settingName[(int)langCode];
			label_SettingName.Font = new Font(language.font[(int)langCode], fontSize);
			button_add.Text = language.add[(int)langCode];
			button_add.Font = new Font(language.font[(int)langCode], fontSize);
			button_add.Visible = false;
			label_Address.Text = language.address[(int)langCode];
			label_Address.Font = new Font(language.font[(int)langCode], fontSize);
			label_Port.Text = language.port[(int)langCode];
			label_Port.Font = new Font(language.font[(int)langCode], fontSize);
			label_Encryption.Text = language.encryption[(int)langCode];
			label_Encryption.Font = new Font(language.font[(int)langCode], fontSize);
			label_UserName.Text = language.name[(int)langCode];
			label_UserName.Font = new Font(language.font[(int)langCode], fontSize);
			label_Password.Text = language.pass[(int)langCode];
			label_Password.Font = new Font(language.font[(int)langCode], fontSize);
			label_Local.Text = language.local[(int)langCode];
			label_Local.Font = new Font(language.font[(int)langCode], fontSize);
			label_Host.Text = language.host[(int)langCode];
			label_Host.Font = new Font(language.font[(int)langCode], fontSize);
			label_Passive.Text = language.passive[(int)langCode];
			label_Passive.Font = new Font(language.font[(int)langCode], fontSize);
			button_Cancel.Text = language.cancel[(int)langCode];
			button_Cancel.Font = new Font(language.font[(int)langCode], fontSize);
			button_OK.Text = language.ok[(int)langCode];
			button_OK.Font = new Font(language.font[(int)langCode], fontSize);
			// TabPages[0] is tabPage1, the basic page, and TabPages[1] is tabPage2, the details
			// page, in the order InitializeComponent adds them.
			tabControl1.TabPages[0].Text = language.basic[(int)langCode];
			tabControl1.TabPages[1].Text = language.ditails[(int)langCode];
			tabControl1.Font = new Font(language.font[(int)langCode], fontSize);
			radioButton_shiftjis.Font = new Font(language.font[(int)langCode], fontSize);
			radioButton_UTF8.Font = new Font(language.font[(int)langCode], fontSize);
			groupBox_CharaCode.Text = language.charaCode[(int)langCode];
			groupBox_CharaCode.Font = new Font(language.font[(int)langCode], fontSize);
			label_TimeZone.Text = language.timeZone[(int)langCode];
			label_TimeZone.Font = new Font(language.font[(int)langCode], fontSize);
			label_TimeOut.Text = language.timeOut[(int)langCode];
			label_TimeOut.Font = new Font(language.font[(int)langCode], fontSize);
			label_Sec.Text = language.sec[(int)langCode];
			label_Sec.Font = new Font(language.font[(int)langCode], fontSize);
			checkBox_LogOutput.Text = language.logOutput[(int)langCode];
			checkBox_LogOutput.Font = new Font(language.font[(int)langCode], fontSize);
			// Only the font is set here. The text stays at the designer's "(1 - 1000)", which
			// shows the timeout range.
			label_Limit.Font = new Font(language.font[(int)langCode], fontSize);
		}

		/// <summary>
		/// Copies the typed values from connectParam into the controls. It runs last in Init, so
		/// these values take priority over any profile that SetComboBoxSetting selected.
		/// </summary>
		private void SetControl()
		{
			textBox_SettingName.Text = connectParam.settingName;
			textBox_IPadd.Text = connectParam.hostName;
			// The enum value is used as the list index. With only two items, it must be 0 or 1.
			// Setting the index raises the encryption handler, which writes "21" into the port
			// box, so the port is assigned on the next line.
			comboBox_Encryption.SelectedIndex = (int)connectParam.encryption;
			textBox_Port.Text = connectParam.port;
			// Anonymous is set before the user name and password, as in ReflectSettingDefault.
			checkBox_Anonymous.Checked = connectParam.isAnonymous;
			textBox_UserName.Text = connectParam.userName;
			textBox_Password.Text = connectParam.pass;
			textBox_LocalPath.Text = connectParam.localPath;
			textBox_HostPath.Text = connectParam.hostPath;
			// false becomes 0, which is off, and true becomes 1, which is on.
			comboBox_Passive.SelectedIndex = Convert.ToInt32(connectParam.isPassive);
			SetCharacterCode(connectParam.encoding);
			// Must be between 0 and 24, the positions filled by SetComboBoxTimeZone. For example,
			// 21 selects UTC +09:00.
			comboBox_TimeZone.SelectedIndex = connectParam.timeZoneIndex;
			// Must lie in the control's range of 1 to 1000.
			numericUpDown_Timeout.Value = connectParam.timeOut;
			checkBox_LogOutput.Checked = connectParam.logOutput;
		}

		/// <summary>
		/// These are the ten fixed keys in Settings.Default, one per profile slot, so at most ten
		/// profiles can be saved. Each name must match a settings property.
		/// </summary>
		private void CreateSettingList()
		{
			// The list order sets the slot order. AddSetting fills the first free slot and
			// SetComboBoxSetting lists names in this order.
			classList = new List<string>{
				"Setting0",
				"Setting1",
				"Setting2",
				"Setting3",
				"Setting4",
				"Setting5",
				"Setting6",
				"Setting7",
				"Setting8",
				"Setting9"
			};
		}

		/// <summary>
		/// Replaces missing slots and LastSettings with empty objects, so the later casts and
		/// member reads never see null.
		/// </summary>
		private void InitDefault()
		{
			if (classList == null)
			{
				CreateSettingList();
			}
			// Reading a key that is not a settings property throws
			// SettingsPropertyNotFoundException, so each name must exist in Settings.
			foreach (string item in classList)
			{
				if (Settings.Default[item] == null)
				{
					Settings.Default[item] = new SettingLibrary.SettingLibrary();
				}
			}
			if (Settings.Default.LastSettings == null)
			{
				Settings.Default.LastSettings = new SettingLibrary.SettingLibrary();
			}
		}

		/// <summary>
		/// Matches the stored name against the lower-cased radio button text, for example "UTF-8"
		/// becomes "utf-8" and "Shift_JIS" becomes "shift_jis". GetCheckGroupEncodingName produces
		/// the same form.
		/// </summary>
		private void SetCharacterCode(string str)
		{
			(from rb in groupBox_CharaCode.Controls.OfType<RadioButton>()
				where rb.Text.ToLower() == str
				select rb).SingleOrDefault().Checked = true;
		}

		/// <summary>
		/// Rebuilds the list from the slots that have a non-empty name and saves all settings, so
		/// changes made by SetSettingLibrary or by a delete are written out here. Selecting an
		/// index raises SelectedIndexChanged, which reloads every field from that profile. If no
		/// slot has the trimmed name, nothing is selected.
		/// </summary>
		private void SetComboBoxSetting()
		{
			comboBox_Setting.Items.Clear();
			for (int i = 0; i < classList.Count; i++)
			{
				// Each slot is cast without a check. InitDefault has already replaced any null
				// slot.
				SettingLibrary.SettingLibrary settingLibrary = (SettingLibrary.SettingLibrary)Settings.Default[classList[i]];
				// Empty slots are skipped, so a list position can differ from the slot index. For
				// example, if slots 0 and 2 are named and slot 1 is free, list items 0 and 1
				// belong to slots 0 and 2. For this reason lookups go by name, not by index.
				if (settingLibrary.settingName != null && settingLibrary.settingName != "")
				{
					comboBox_Setting.Items.Add(settingLibrary.settingName);
				}
			}
			// Writes every slot and LastSettings to the user settings store.
			Settings.Default.Save();
			// The name is trimmed because SetSettingLibrary stores trimmed names. If the index
			// equals the current selection, SelectedIndexChanged is not raised and the fields are
			// not reloaded.
			int index = comboBox_Setting.Items.IndexOf(textBox_SettingName.Text.Trim());
			if (index >= 0)
			{
				comboBox_Setting.SelectedIndex = index;
			}
		}

		/// <summary>
		/// Must run before any SelectedIndex is set on these three boxes. It clears each box first,
		/// so calling Init again does not duplicate items.
		/// </summary>
		private void SetComboBox(language_code langCode)
		{
			SetComboBoxEncryption(langCode);
			SetComboBoxPassive(langCode);
			SetComboBoxTimeZone(langCode);
		}

		private void SetComboBoxEncryption(language_code langCode)
		{
			comboBox_Encryption.Items.Clear();
			// The position of each item must equal the numeric value of the matching
			// ftp_encryption member, because the selected index is cast straight to the enum.
			comboBox_Encryption.Items.Add(language.none[(int)langCode]);
			comboBox_Encryption.Items.Add(language.explict[(int)langCode]);
		}

		private void SetComboBoxPassive(language_code langCode)
		{
			comboBox_Passive.Items.Clear();
			// Index 0 means off and index 1 means on. This matches Convert.ToInt32(bool) and
			// Convert.ToBoolean(int).
			comboBox_Passive.Items.Add(language.off[(int)langCode]);
			comboBox_Passive.Items.Add(language.on[(int)langCode]);
		}

		private void SetComboBoxTimeZone(language_code langCode)
		{
			// The 25 entries run from UTC-12:00 at index 0 to UTC+12:00 at index 24, with UTC at
			// index 12. The stored timeZoneIndex refers to these positions, so their order must
			// stay fixed.
			comboBox_TimeZone.Items.Clear();
			comboBox_TimeZone.Items.Add("UTC-12:00");
			comboBox_TimeZone.Items.Add("UTC-11:00");
			comboBox_TimeZone.Items.Add("UTC-10:00");
			comboBox_TimeZone.Items.Add("UTC-09:00");
			comboBox_TimeZone.Items.Add("UTC-08:00");
			comboBox_TimeZone.Items.Add("UTC-07:00");
			comboBox_TimeZone.Items.Add("UTC-06:00");
			comboBox_TimeZone.Items.Add("UTC-05:00");
			comboBox_TimeZone.Items.Add("UTC-04:00");
			comboBox_TimeZone.Items.Add("UTC-03:00");
			comboBox_TimeZone.Items.Add("UTC-02:00");
			comboBox_TimeZone.Items.Add("UTC-01:00");
			comboBox_TimeZone.Items.Add("UTC");
			comboBox_TimeZone.Items.Add("UTC+01:00");
			comboBox_TimeZone.Items.Add("UTC+02:00");
			comboBox_TimeZone.Items.Add("UTC+03:00");
			comboBox_TimeZone.Items.Add("UTC+04:00");
			comboBox_TimeZone.Items.Add("UTC+05:00");
			comboBox_TimeZone.Items.Add("UTC+06:00");
			comboBox_TimeZone.Items.Add("UTC+07:00");
			comboBox_TimeZone.Items.Add("UTC+08:00");
			comboBox_TimeZone.Items.Add((langCode == language_code.JAPANESE) ? "UTC +09:00 (日本)" : "UTC +09:00");
			comboBox_TimeZone.Items.Add("UTC +10:00");
			comboBox_TimeZone.Items.Add("UTC +11:00");
			comboBox_TimeZone.Items.Add("UTC +12:00");
		}

		/// <summary>
		/// Scans the slots in list order and returns the first one whose name equals the given
		/// text. It returns null if none matches. A null name compares as unequal to any string.
		/// </summary>
		private SettingLibrary.SettingLibrary SearchSettingName(string name)
		{
			for (int i = 0; i < classList.Count; i++)
			{
				SettingLibrary.SettingLibrary settingLibrary = (SettingLibrary.SettingLibrary)Settings.Default[classList[i]];
				if (settingLibrary.settingName == name)
				{
					return settingLibrary;
				}
			}
			return null;
		}

		/// <summary>
		/// The add button is hidden by SetDispText, so in practice profiles are registered only
		/// through OK.
		/// </summary>
		private void button_add_Click(object sender, EventArgs e)
		{
			RegistationSetting();
		}

		/// <summary>
		/// An empty name is refused. An existing name overwrites its slot; otherwise the first free
		/// slot is used. If all ten are taken, it returns false so the dialog stays open.
		/// </summary>
		private bool RegistationSetting()
		{
			// Leading and trailing spaces are dropped, so " a " and "a" name the same profile.
			string text = textBox_SettingName.Text.Trim();
			if (text == "" || string.IsNullOrWhiteSpace(text))
			{
				MessageBox.Show(language.msg_settingname[(int)connectParam.langCode], "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			SettingLibrary.SettingLibrary settingLibrary = SearchSameSettingName(text);
			if (settingLibrary != null)
			{
				// A profile with the same name is updated in its current slot. No new slot is
				// taken.
				SetSettingLibrary(settingLibrary);
				// Refreshes the list, saves all settings and reselects the profile by name.
				SetComboBoxSetting();
				return true;
			}
			// The name is new, so the first free slot is needed.
			if (!AddSetting())
			{
				MessageBox.Show(language.msg_overregistation[(int)connectParam.langCode], "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			SetComboBoxSetting();
			return true;
		}

		/// <summary>
		/// Writes the controls into the first slot whose name is null or empty and returns true.
		/// For example, if slots 0 and 1 are named and slot 2 is free, slot 2 receives the values.
		/// It returns false when every slot has a name.
		/// </summary>
		private bool AddSetting()
		{
			for (int i = 0; i < classList.Count; i++)
			{
				SettingLibrary.SettingLibrary settingLibrary = (SettingLibrary.SettingLibrary)Settings.Default[classList[i]];
				if (settingLibrary.settingName == "" || settingLibrary.settingName == null)
				{
					SetSettingLibrary(settingLibrary);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the first slot whose name equals this one exactly; the comparison is
		/// case-sensitive.
		/// </summary>
		private SettingLibrary.SettingLibrary SearchSameSettingName(string name)
		{
			for (int i = 0; i < classList.Count; i++)
			{
				SettingLibrary.SettingLibrary settingLibrary = (SettingLibrary.SettingLibrary)Settings.Default[classList[i]];
				if (settingLibrary.settingName == name)
				{
					return settingLibrary;
				}
			}
			return null;
		}

		/// <summary>
		/// Every field is stored as a string. Booleans use bool.ToString ("True"/"False"),
		/// encryption uses the enum name, and the time zone and timeout use their number text.
		/// ReflectSettingDefault parses them back.
		/// </summary>
		private void SetSettingLibrary(SettingLibrary.SettingLibrary obj)
		{
			// Stored trimmed, to match the trimmed text that RegistationSetting and
			// SetComboBoxSetting compare against.
			obj.settingName = textBox_SettingName.Text.Trim();
			obj.hostName = textBox_IPadd.Text;
			obj.port = textBox_Port.Text;
			obj.name = textBox_UserName.Text;
			obj.pass = textBox_Password.Text;
			obj.isAnonymous = checkBox_Anonymous.Checked.ToString();
            // The list index becomes the enum member's name. Index 1, for example, stores the name
            // of the member whose value is 1.
            obj.encryption = ((ftp_encryption)comboBox_Encryption.SelectedIndex).ToString();
			obj.localPath = textBox_LocalPath.Text;
			obj.hostPath = textBox_HostPath.Text;
			// Index 1 becomes true and is stored as "True". Index 0 is stored as "False".
			obj.isPassive = Convert.ToBoolean(comboBox_Passive.SelectedIndex).ToString();
			obj.encoding = GetCheckGroupEncodingName();
			obj.hostPath = textBox_HostPath.Text;
			// Stored as the position number. For example, UTC +09:00 is stored as "21".
			obj.timeZoneIndex = comboBox_TimeZone.SelectedIndex.ToString();
			// Stored as the decimal's text, for example "30". ReflectSettingDefault reads it back
			// with Convert.ToDecimal.
			obj.timeOut = numericUpDown_Timeout.Value.ToString();
			obj.logOutput = checkBox_LogOutput.Checked.ToString();
		}

		/// <summary>
		/// Fires for user picks and also when SetComboBoxSetting sets SelectedIndex in code.
		/// </summary>
		private void comboBox_Setting_SelectedIndexChanged(object sender, EventArgs e)
		{
			ReflectSettingDefault();
		}

		private void button_delete_Click(object sender, EventArgs e)
		{
			DeleteSettingDefault();
		}

		/// <summary>
		/// Setting every field to null frees the slot for reuse and removes it from the list. The
		/// refresh that follows saves the change.
		/// </summary>
		private void DeleteSettingDefault()
		{
			// Null when no profile is selected, and then nothing is deleted.
			object selectedItem = comboBox_Setting.SelectedItem;
			if (selectedItem == null)
			{
				return;
			}
			string name = selectedItem.ToString();
            SettingLibrary.SettingLibrary settingLibrary = SearchSettingName(name);
			if (settingLibrary == null)
			{
				return;
			}
			// A null name is what SetComboBoxSetting and AddSetting treat as a free slot.
			settingLibrary.settingName = null;
			settingLibrary.hostName = null;
			settingLibrary.port = null;
			settingLibrary.name = null;
			settingLibrary.pass = null;
			settingLibrary.isAnonymous = null;
			settingLibrary.encryption = null;
			settingLibrary.localPath = null;
			settingLibrary.hostPath = null;
			settingLibrary.isPassive = null;
			settingLibrary.encoding = null;
			settingLibrary.timeZoneIndex = null;
			settingLibrary.timeOut = null;
			settingLibrary.logOutput = null;
			// The deleted name is dropped from the list and the change is saved. The text boxes
			// keep the deleted values until something else overwrites them.
			SetComboBoxSetting();
		}

		/// <summary>
		/// Loads the selected profile's strings back into the controls, using the formats that
		/// SetSettingLibrary writes. If nothing is selected or no slot has the name, the controls
		/// are left as they are.
		/// </summary>
		private void ReflectSettingDefault()
		{
			object selectedItem = comboBox_Setting.SelectedItem;
			if (selectedItem == null)
			{
				return;
			}
			string name = selectedItem.ToString();
            SettingLibrary.SettingLibrary settingLibrary = SearchSettingName(name);
			if (settingLibrary == null)
			{
				return;
			}
			// The slot is found by the displayed name, not by list position, because list
			// positions skip empty slots.
			textBox_SettingName.Text = settingLibrary.settingName;
			// Expects a member name of ftp_encryption. With ignoreCase, "none" and "None" parse
			// the same.
			ftp_encryption value = (ftp_encryption)Enum.Parse(typeof(ftp_encryption), settingLibrary.encryption, ignoreCase: true);
			// Encryption is set before the port, because changing it makes the handler put "21" in
			// the port box; setting the port afterwards keeps the saved port.
			comboBox_Encryption.SelectedIndex = (int)value;
			// Anonymous is set before the user name and password, because its handler overwrites
			// both boxes; the saved values are filled in afterwards.
			checkBox_Anonymous.Checked = Convert.ToBoolean(settingLibrary.isAnonymous);
			textBox_IPadd.Text = settingLibrary.hostName;
			textBox_Port.Text = settingLibrary.port;
			textBox_UserName.Text = settingLibrary.name;
			textBox_Password.Text = settingLibrary.pass;
			// An empty local path is replaced by a folder under the user's Personal folder. The
			// new value is also written into the profile, so it is kept at the next Save.
			if (settingLibrary.localPath == "")
			{
				// Only an exact empty string is replaced. A null path is left null.
				settingLibrary.localPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Bellario\\DownloadApp\\";
			}
			textBox_LocalPath.Text = settingLibrary.localPath;
			textBox_HostPath.Text = settingLibrary.hostPath;
			// "True" becomes true, then 1, which selects on. "False" selects off.
			comboBox_Passive.SelectedIndex = Convert.ToInt32(Convert.ToBoolean(settingLibrary.isPassive));
			// "21" becomes index 21, which is UTC +09:00.
			comboBox_TimeZone.SelectedIndex = Convert.ToInt32(settingLibrary.timeZoneIndex);
			// Must lie within the control's range of 1 to 1000, or NumericUpDown throws
			// ArgumentOutOfRangeException.
			numericUpDown_Timeout.Value = Convert.ToDecimal(settingLibrary.timeOut);
			checkBox_LogOutput.Checked = Convert.ToBoolean(settingLibrary.logOutput);
			SetCharacterCode(settingLibrary.encoding);
		}

		/// <summary>
		/// Nothing is done here. The designer sets this button's DialogResult to Cancel and makes
		/// it the form's CancelButton, so clicking it or pressing Escape closes the dialog without
		/// changing connectParam.
		/// </summary>
		private void button_Cancel_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The profile is saved first. The dialog returns OK and closes only if saving succeeded.
		/// </summary>
		private void button_Connect_Click(object sender, EventArgs e)
		{
			// If saving fails because the name is empty or all slots are full, a message has
			// already been shown and the form stays open with its fields unchanged.
			if (RegistationSetting())
			{
				SetParam();
                // Tells the caller that connectParam now holds the new values.
                DialogResult = DialogResult.OK;
                Close();
			}
		}

		/// <summary>
		/// Runs whenever the encryption index changes, including when it is set in code. Any change
		/// resets the port box to 21.
		/// </summary>
		private void comboBox_Encryption_SelectedIndexChanged(object sender, EventArgs e)
		{
			textBox_Port.Text = explictPort;
		}

		/// <summary>
		/// Copies the controls into connectParam as typed values, unlike the string forms that
		/// SetSettingLibrary stores.
		/// </summary>
		private void SetParam()
		{
            connectParam.settingName = textBox_SettingName.Text;
            connectParam.hostName = textBox_IPadd.Text;
            connectParam.port = textBox_Port.Text;
            connectParam.hostPath = textBox_HostPath.Text;
            // hostPath is assigned before SetFtpPath, which receives it on the next line.
            connectParam.SetCurrentPath();
            connectParam.SetFtpPath(connectParam.hostPath);
            connectParam.isAnonymous = checkBox_Anonymous.Checked;
            // The list index is cast to the enum, so index 0 maps to member value 0 and index 1 to
            // member value 1.
            connectParam.encryption = (ftp_encryption) comboBox_Encryption.SelectedIndex;
            connectParam.userName = textBox_UserName.Text;
            connectParam.pass = textBox_Password.Text;
            connectParam.localPath = textBox_LocalPath.Text;
            // Index 0 becomes false and index 1 becomes true.
            connectParam.isPassive = Convert.ToBoolean(comboBox_Passive.SelectedIndex);
            connectParam.encoding = GetCheckGroupEncodingName();
            connectParam.localPath = textBox_LocalPath.Text;
            connectParam.timeZoneIndex = comboBox_TimeZone.SelectedIndex;
            connectParam.timeOut = numericUpDown_Timeout.Value;
            connectParam.logOutput = checkBox_LogOutput.Checked;
		}

		/// <summary>
		/// Loads the last used values into connectParam. An empty saved local path leaves
		/// connectParam.localPath as it was.
		/// </summary>
		public void SetDefaultToConnectParam()
		{
            // Every parse below needs the string forms that SetConnectParamToDefault writes:
            // "True"/"False", a number for the time zone and timeout, and an encryption name for
            // SetEncryption.
            connectParam.hostName = Settings.Default.LastSettings.hostName;
            connectParam.port = Settings.Default.LastSettings.port;
            connectParam.SetCurrentPath();
            connectParam.userName = Settings.Default.LastSettings.name;
            connectParam.pass = Settings.Default.LastSettings.pass;
            connectParam.isAnonymous = Convert.ToBoolean(Settings.Default.LastSettings.isAnonymous);
            connectParam.SetEncryption(Settings.Default.LastSettings.encryption);
            connectParam.settingName = Settings.Default.LastSettings.settingName;
			// A null path does not equal "", so it is still copied.
			if (Settings.Default.LastSettings.localPath != "")
			{
                connectParam.localPath = Settings.Default.LastSettings.localPath;
			}
            connectParam.hostPath = Settings.Default.LastSettings.hostPath;
            // Called after hostPath is assigned, because it receives the new value.
            connectParam.SetFtpPath(connectParam.hostPath);
            connectParam.isPassive = Convert.ToBoolean(Settings.Default.LastSettings.isPassive);
            connectParam.encoding = Settings.Default.LastSettings.encoding;
            // For example, "21" becomes 21, the UTC +09:00 position.
            connectParam.timeZoneIndex = int.Parse(Settings.Default.LastSettings.timeZoneIndex);
            connectParam.timeOut = decimal.Parse(Settings.Default.LastSettings.timeOut);
            connectParam.logOutput = Convert.ToBoolean(Settings.Default.LastSettings.logOutput);
		}

		/// <summary>
		/// Mirrors SetDefaultToConnectParam using the same string formats, then saves all settings.
		/// </summary>
		public void SetConnectParamToDefault()
		{
            // Writes the same string formats that SetSettingLibrary uses for profiles, so both
            // kinds of entry can be parsed the same way.
            Settings.Default.LastSettings.settingName = connectParam.settingName;
            Settings.Default.LastSettings.hostName = connectParam.hostName;
            Settings.Default.LastSettings.port = connectParam.port;
            Settings.Default.LastSettings.name = connectParam.userName;
            Settings.Default.LastSettings.pass = connectParam.pass;
            Settings.Default.LastSettings.isAnonymous = connectParam.isAnonymous.ToString();
            Settings.Default.LastSettings.encryption = connectParam.encryption.ToString();
            Settings.Default.LastSettings.localPath = connectParam.localPath;
            Settings.Default.LastSettings.hostPath = connectParam.hostPath;
            Settings.Default.LastSettings.isPassive = connectParam.isPassive.ToString();
            Settings.Default.LastSettings.encoding = connectParam.encoding;
            Settings.Default.LastSettings.timeZoneIndex = connectParam.timeZoneIndex.ToString();
            Settings.Default.LastSettings.timeOut = connectParam.timeOut.ToString();
            Settings.Default.LastSettings.logOutput = connectParam.logOutput.ToString();
            // Saving here persists LastSettings together with every profile slot.
            Settings.Default.Save();
		}

		/// <summary>
		/// The four combo boxes are owner-drawn and share one DrawItem handler, so the per-language
		/// Y offset applies to all of them.
		/// </summary>
		private void ConnectForm_Load(object sender, EventArgs e)
		{
			// With OwnerDrawFixed, every item is drawn by comboBox_DrawItem at the fixed
			// ItemHeight of 15 pixels. This setup runs on Load, after Init has already set the
			// language code.
			comboBox_Setting.DrawMode = DrawMode.OwnerDrawFixed;
			comboBox_Setting.ItemHeight = 15;
			comboBox_Setting.Font = new Font(language.font[(int)connectParam.langCode], fontSize);
			comboBox_Setting.DrawItem += comboBox_DrawItem;
			comboBox_Encryption.DrawMode = DrawMode.OwnerDrawFixed;
			comboBox_Encryption.ItemHeight = 15;
			comboBox_Encryption.Font = new Font(language.font[(int)connectParam.langCode], fontSize);
			comboBox_Encryption.DrawItem += comboBox_DrawItem;
			comboBox_Passive.DrawMode = DrawMode.OwnerDrawFixed;
			comboBox_Passive.ItemHeight = 15;
			comboBox_Passive.Font = new Font(language.font[(int)connectParam.langCode], fontSize);
			comboBox_Passive.DrawItem += comboBox_DrawItem;
			comboBox_TimeZone.DrawMode = DrawMode.OwnerDrawFixed;
			comboBox_TimeZone.ItemHeight = 15;
			comboBox_TimeZone.Font = new Font(language.font[(int)connectParam.langCode], fontSize);
			comboBox_TimeZone.DrawItem += comboBox_DrawItem;
		}

		/// <summary>
		/// Draws the background, then the item text in the combo's font, shifted vertically by the
		/// language offset, then the focus rectangle.
		/// </summary>
		private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			ComboBox comboBox = (ComboBox)sender;
			// An index of -1 means there is no item, so the combo's own text is drawn instead.
			string s = (e.Index <= -1) ? comboBox.Text : comboBox.Items[e.Index].ToString();
			// A new brush is made for each item in the current fore color and disposed once the
			// text is drawn.
			Brush brush = new SolidBrush(e.ForeColor);
			// The Y position adds offset[langCode]. For example, language value 0 gives -2, which
			// draws the text 2 pixels higher than the item bounds.
			e.Graphics.DrawString(s, comboBox.Font, brush, e.Bounds.X, e.Bounds.Y + offset[(int)connectParam.langCode]);
			brush.Dispose();
			e.DrawFocusRectangle();
		}

		private void button_SelectFolder_Click(object sender, EventArgs e)
		{
			SelectLocalPath();
		}

		/// <summary>
		/// If the user cancels, the path box is left unchanged and the method returns false.
		/// </summary>
		private bool SelectLocalPath()
		{
			// The dialog always starts in the Personal folder, not at the current path text.
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			folderBrowserDialog.Description = language.selectFolder[(int)connectParam.langCode];
			if (folderBrowserDialog.ShowDialog() == DialogResult.Cancel)
			{
				folderBrowserDialog.Dispose();
				return false;
			}
			// The local path box is read-only, so this dialog and loading a profile or
			// connectParam are the only ways to change it.
			textBox_LocalPath.Text = folderBrowserDialog.SelectedPath;
			folderBrowserDialog.Dispose();
			return true;
		}

		/// <summary>
		/// Checking fills in "anonymous" for both fields and locks them. Unchecking clears both and
		/// unlocks them.
		/// </summary>
		private void checkBox_Anonymous_CheckedChanged(object sender, EventArgs e)
		{
			// Fires on user clicks and when code sets Checked. That is why SetControl and
			// ReflectSettingDefault set this box before filling the user name and password.
			if (checkBox_Anonymous.Checked)
			{
				textBox_UserName.Enabled = false;
				textBox_Password.Enabled = false;
				textBox_UserName.Text = "anonymous";
				textBox_Password.Text = "anonymous";
			}
			else
			{
				textBox_UserName.Enabled = true;
				textBox_Password.Enabled = true;
				textBox_UserName.Text = "";
				textBox_Password.Text = "";
			}
		}

		/// <summary>
		/// Returns the lower-cased text of the checked radio button, in the form SetCharacterCode
		/// expects.
		/// </summary>
		private string GetCheckGroupEncodingName()
		{
			return (from rb in groupBox_CharaCode.Controls.OfType<RadioButton>()
				where rb.Checked
				select rb).SingleOrDefault().Text.ToLower();
		}

		/// <summary>
		/// Disposes components only when disposing is true and the container exists, then lets the
		/// base Form release the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls and wires their events. OK is the AcceptButton, so
		/// Enter runs button_Connect_Click. The timeout control is limited to 1 to 1000 and starts
		/// at 1. The Shift_JIS and UTF-8 buttons share one group box, so checking one clears the
		/// other.
		/// </summary>
		private void InitializeComponent()
		{
			this.button_Cancel = new System.Windows.Forms.Button();
			this.textBox_Password = new System.Windows.Forms.TextBox();
			this.textBox_IPadd = new System.Windows.Forms.TextBox();
			this.label_Password = new System.Windows.Forms.Label();
			this.button_OK = new System.Windows.Forms.Button();
			this.textBox_UserName = new System.Windows.Forms.TextBox();
			this.label_UserName = new System.Windows.Forms.Label();
			this.textBox_Port = new System.Windows.Forms.TextBox();
			this.label_Port = new System.Windows.Forms.Label();
			this.label_Address = new System.Windows.Forms.Label();
			this.button_add = new System.Windows.Forms.Button();
			this.button_delete = new System.Windows.Forms.Button();
			this.textBox_SettingName = new System.Windows.Forms.TextBox();
			this.label_SettingName = new System.Windows.Forms.Label();
			this.comboBox_Setting = new System.Windows.Forms.ComboBox();
			this.comboBox_Encryption = new System.Windows.Forms.ComboBox();
			this.label_Encryption = new System.Windows.Forms.Label();
			this.textBox_LocalPath = new System.Windows.Forms.TextBox();
			this.textBox_HostPath = new System.Windows.Forms.TextBox();
			this.label_Local = new System.Windows.Forms.Label();
			this.label_Host = new System.Windows.Forms.Label();
			this.button_SelectFolder = new System.Windows.Forms.Button();
			this.label_Passive = new System.Windows.Forms.Label();
			this.comboBox_Passive = new System.Windows.Forms.ComboBox();
			this.checkBox_Anonymous = new System.Windows.Forms.CheckBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.label_Limit = new System.Windows.Forms.Label();
			this.numericUpDown_Timeout = new System.Windows.Forms.NumericUpDown();
			this.label_Sec = new System.Windows.Forms.Label();
			this.comboBox_TimeZone = new System.Windows.Forms.ComboBox();
			this.label_TimeOut = new System.Windows.Forms.Label();
			this.label_TimeZone = new System.Windows.Forms.Label();
			this.checkBox_LogOutput = new System.Windows.Forms.CheckBox();
			this.groupBox_CharaCode = new System.Windows.Forms.GroupBox();
			this.radioButton_UTF8 = new System.Windows.Forms.RadioButton();
			this.radioButton_shiftjis = new System.Windows.Forms.RadioButton();
			this.groupBox_HostSetting = new System.Windows.Forms.GroupBox();
			this.label_Select_HostSettngs = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Timeout)).BeginInit();
			this.groupBox_CharaCode.SuspendLayout();
			this.groupBox_HostSetting.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(371, 349);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 42;
			this.button_Cancel.Text = "Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// textBox_Password
			// 
			this.textBox_Password.Location = new System.Drawing.Point(174, 86);
			this.textBox_Password.Multiline = true;
			this.textBox_Password.Name = "textBox_Password";
			this.textBox_Password.PasswordChar = '*';
			this.textBox_Password.Size = new System.Drawing.Size(114, 19);
			this.textBox_Password.TabIndex = 41;
			// 
			// textBox_IPadd
			// 
			this.textBox_IPadd.Location = new System.Drawing.Point(4, 31);
			this.textBox_IPadd.Multiline = true;
			this.textBox_IPadd.Name = "textBox_IPadd";
			this.textBox_IPadd.Size = new System.Drawing.Size(166, 19);
			this.textBox_IPadd.TabIndex = 34;
			// 
			// label_Password
			// 
			this.label_Password.AutoSize = true;
			this.label_Password.Location = new System.Drawing.Point(6, 89);
			this.label_Password.Name = "label_Password";
			this.label_Password.Size = new System.Drawing.Size(54, 12);
			this.label_Password.TabIndex = 40;
			this.label_Password.Text = "Password";
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(290, 349);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 33;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_Connect_Click);
			// 
			// textBox_UserName
			// 
			this.textBox_UserName.Location = new System.Drawing.Point(174, 62);
			this.textBox_UserName.Multiline = true;
			this.textBox_UserName.Name = "textBox_UserName";
			this.textBox_UserName.Size = new System.Drawing.Size(114, 19);
			this.textBox_UserName.TabIndex = 39;
			// 
			// label_UserName
			// 
			this.label_UserName.AutoSize = true;
			this.label_UserName.Location = new System.Drawing.Point(7, 65);
			this.label_UserName.Name = "label_UserName";
			this.label_UserName.Size = new System.Drawing.Size(62, 12);
			this.label_UserName.TabIndex = 38;
			this.label_UserName.Text = "User Name";
			// 
			// textBox_Port
			// 
			this.textBox_Port.Location = new System.Drawing.Point(196, 31);
			this.textBox_Port.Multiline = true;
			this.textBox_Port.Name = "textBox_Port";
			this.textBox_Port.Size = new System.Drawing.Size(47, 19);
			this.textBox_Port.TabIndex = 35;
			// 
			// label_Port
			// 
			this.label_Port.AutoSize = true;
			this.label_Port.Location = new System.Drawing.Point(173, 15);
			this.label_Port.Name = "label_Port";
			this.label_Port.Size = new System.Drawing.Size(51, 12);
			this.label_Port.TabIndex = 37;
			this.label_Port.Text = "FTP Port";
			// 
			// label_Address
			// 
			this.label_Address.AutoSize = true;
			this.label_Address.Location = new System.Drawing.Point(6, 15);
			this.label_Address.Name = "label_Address";
			this.label_Address.Size = new System.Drawing.Size(72, 12);
			this.label_Address.TabIndex = 36;
			this.label_Address.Text = "FTP Address";
			// 
			// button_add
			// 
			this.button_add.Location = new System.Drawing.Point(188, 35);
			this.button_add.Name = "button_add";
			this.button_add.Size = new System.Drawing.Size(147, 23);
			this.button_add.TabIndex = 45;
			this.button_add.Text = "add";
			this.button_add.UseVisualStyleBackColor = true;
			this.button_add.Click += new System.EventHandler(this.button_add_Click);
			// 
			// button_delete
			// 
			this.button_delete.Location = new System.Drawing.Point(198, 27);
			this.button_delete.Name = "button_delete";
			this.button_delete.Size = new System.Drawing.Size(75, 23);
			this.button_delete.TabIndex = 46;
			this.button_delete.Text = "delete";
			this.button_delete.UseVisualStyleBackColor = true;
			this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
			// 
			// textBox_SettingName
			// 
			this.textBox_SettingName.Location = new System.Drawing.Point(6, 37);
			this.textBox_SettingName.Multiline = true;
			this.textBox_SettingName.Name = "textBox_SettingName";
			this.textBox_SettingName.Size = new System.Drawing.Size(174, 19);
			this.textBox_SettingName.TabIndex = 47;
			// 
			// label_SettingName
			// 
			this.label_SettingName.AutoSize = true;
			this.label_SettingName.Location = new System.Drawing.Point(7, 21);
			this.label_SettingName.Name = "label_SettingName";
			this.label_SettingName.Size = new System.Drawing.Size(74, 12);
			this.label_SettingName.TabIndex = 48;
			this.label_SettingName.Text = "Setting Name";
			// 
			// comboBox_Setting
			// 
			this.comboBox_Setting.BackColor = System.Drawing.SystemColors.Window;
			this.comboBox_Setting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Setting.FormattingEnabled = true;
			this.comboBox_Setting.Location = new System.Drawing.Point(12, 28);
			this.comboBox_Setting.Name = "comboBox_Setting";
			this.comboBox_Setting.Size = new System.Drawing.Size(180, 20);
			this.comboBox_Setting.TabIndex = 49;
			this.comboBox_Setting.SelectedIndexChanged += new System.EventHandler(this.comboBox_Setting_SelectedIndexChanged);
			// 
			// comboBox_Encryption
			// 
			this.comboBox_Encryption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Encryption.FormattingEnabled = true;
			this.comboBox_Encryption.Location = new System.Drawing.Point(267, 30);
			this.comboBox_Encryption.Name = "comboBox_Encryption";
			this.comboBox_Encryption.Size = new System.Drawing.Size(162, 20);
			this.comboBox_Encryption.TabIndex = 50;
			this.comboBox_Encryption.SelectedIndexChanged += new System.EventHandler(this.comboBox_Encryption_SelectedIndexChanged);
			// 
			// label_Encryption
			// 
			this.label_Encryption.AutoSize = true;
			this.label_Encryption.Location = new System.Drawing.Point(265, 15);
			this.label_Encryption.Name = "label_Encryption";
			this.label_Encryption.Size = new System.Drawing.Size(59, 12);
			this.label_Encryption.TabIndex = 51;
			this.label_Encryption.Text = "Encryption";
			// 
			// textBox_LocalPath
			// 
			this.textBox_LocalPath.Location = new System.Drawing.Point(174, 114);
			this.textBox_LocalPath.Multiline = true;
			this.textBox_LocalPath.Name = "textBox_LocalPath";
			this.textBox_LocalPath.ReadOnly = true;
			this.textBox_LocalPath.Size = new System.Drawing.Size(228, 19);
			this.textBox_LocalPath.TabIndex = 52;
			this.textBox_LocalPath.WordWrap = false;
			// 
			// textBox_HostPath
			// 
			this.textBox_HostPath.Location = new System.Drawing.Point(174, 138);
			this.textBox_HostPath.Multiline = true;
			this.textBox_HostPath.Name = "textBox_HostPath";
			this.textBox_HostPath.Size = new System.Drawing.Size(228, 19);
			this.textBox_HostPath.TabIndex = 53;
			// 
			// label_Local
			// 
			this.label_Local.AutoSize = true;
			this.label_Local.Location = new System.Drawing.Point(7, 115);
			this.label_Local.Name = "label_Local";
			this.label_Local.Size = new System.Drawing.Size(59, 12);
			this.label_Local.TabIndex = 54;
			this.label_Local.Text = "Local Path";
			// 
			// label_Host
			// 
			this.label_Host.AutoSize = true;
			this.label_Host.Location = new System.Drawing.Point(7, 139);
			this.label_Host.Name = "label_Host";
			this.label_Host.Size = new System.Drawing.Size(56, 12);
			this.label_Host.TabIndex = 55;
			this.label_Host.Text = "Host Path";
			// 
			// button_SelectFolder
			// 
			this.button_SelectFolder.Location = new System.Drawing.Point(408, 112);
			this.button_SelectFolder.Name = "button_SelectFolder";
			this.button_SelectFolder.Size = new System.Drawing.Size(23, 23);
			this.button_SelectFolder.TabIndex = 56;
			this.button_SelectFolder.Text = "...";
			this.button_SelectFolder.UseVisualStyleBackColor = true;
			this.button_SelectFolder.Click += new System.EventHandler(this.button_SelectFolder_Click);
			// 
			// label_Passive
			// 
			this.label_Passive.AutoSize = true;
			this.label_Passive.Location = new System.Drawing.Point(16, 15);
			this.label_Passive.Name = "label_Passive";
			this.label_Passive.Size = new System.Drawing.Size(45, 12);
			this.label_Passive.TabIndex = 60;
			this.label_Passive.Text = "Passive";
			// 
			// comboBox_Passive
			// 
			this.comboBox_Passive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Passive.FormattingEnabled = true;
			this.comboBox_Passive.Location = new System.Drawing.Point(198, 12);
			this.comboBox_Passive.Name = "comboBox_Passive";
			this.comboBox_Passive.Size = new System.Drawing.Size(121, 20);
			this.comboBox_Passive.TabIndex = 61;
			// 
			// checkBox_Anonymous
			// 
			this.checkBox_Anonymous.AutoSize = true;
			this.checkBox_Anonymous.Location = new System.Drawing.Point(294, 65);
			this.checkBox_Anonymous.Name = "checkBox_Anonymous";
			this.checkBox_Anonymous.Size = new System.Drawing.Size(81, 16);
			this.checkBox_Anonymous.TabIndex = 64;
			this.checkBox_Anonymous.Text = "anonymous";
			this.checkBox_Anonymous.UseVisualStyleBackColor = true;
			this.checkBox_Anonymous.CheckedChanged += new System.EventHandler(this.checkBox_Anonymous_CheckedChanged);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(6, 65);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(444, 214);
			this.tabControl1.TabIndex = 65;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label_Address);
			this.tabPage1.Controls.Add(this.checkBox_Anonymous);
			this.tabPage1.Controls.Add(this.label_Port);
			this.tabPage1.Controls.Add(this.textBox_Port);
			this.tabPage1.Controls.Add(this.textBox_IPadd);
			this.tabPage1.Controls.Add(this.comboBox_Encryption);
			this.tabPage1.Controls.Add(this.label_Encryption);
			this.tabPage1.Controls.Add(this.button_SelectFolder);
			this.tabPage1.Controls.Add(this.label_Password);
			this.tabPage1.Controls.Add(this.label_Host);
			this.tabPage1.Controls.Add(this.label_UserName);
			this.tabPage1.Controls.Add(this.label_Local);
			this.tabPage1.Controls.Add(this.textBox_UserName);
			this.tabPage1.Controls.Add(this.textBox_HostPath);
			this.tabPage1.Controls.Add(this.textBox_Password);
			this.tabPage1.Controls.Add(this.textBox_LocalPath);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(436, 188);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Basic";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.label_Limit);
			this.tabPage2.Controls.Add(this.numericUpDown_Timeout);
			this.tabPage2.Controls.Add(this.label_Sec);
			this.tabPage2.Controls.Add(this.comboBox_TimeZone);
			this.tabPage2.Controls.Add(this.label_TimeOut);
			this.tabPage2.Controls.Add(this.label_TimeZone);
			this.tabPage2.Controls.Add(this.checkBox_LogOutput);
			this.tabPage2.Controls.Add(this.groupBox_CharaCode);
			this.tabPage2.Controls.Add(this.comboBox_Passive);
			this.tabPage2.Controls.Add(this.label_Passive);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(436, 188);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Ditails";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// label_Limit
			// 
			this.label_Limit.AutoSize = true;
			this.label_Limit.Location = new System.Drawing.Point(373, 67);
			this.label_Limit.Name = "label_Limit";
			this.label_Limit.Size = new System.Drawing.Size(57, 12);
			this.label_Limit.TabIndex = 72;
			this.label_Limit.Text = "(1 - 1000)";
			// 
			// numericUpDown_Timeout
			// 
			this.numericUpDown_Timeout.Location = new System.Drawing.Point(198, 64);
			this.numericUpDown_Timeout.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericUpDown_Timeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown_Timeout.Name = "numericUpDown_Timeout";
			this.numericUpDown_Timeout.Size = new System.Drawing.Size(121, 19);
			this.numericUpDown_Timeout.TabIndex = 71;
			this.numericUpDown_Timeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_Timeout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label_Sec
			// 
			this.label_Sec.AutoSize = true;
			this.label_Sec.Location = new System.Drawing.Point(325, 67);
			this.label_Sec.Name = "label_Sec";
			this.label_Sec.Size = new System.Drawing.Size(24, 12);
			this.label_Sec.TabIndex = 70;
			this.label_Sec.Text = "Sec";
			// 
			// comboBox_TimeZone
			// 
			this.comboBox_TimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_TimeZone.FormattingEnabled = true;
			this.comboBox_TimeZone.Location = new System.Drawing.Point(198, 38);
			this.comboBox_TimeZone.Name = "comboBox_TimeZone";
			this.comboBox_TimeZone.Size = new System.Drawing.Size(121, 20);
			this.comboBox_TimeZone.TabIndex = 68;
			// 
			// label_TimeOut
			// 
			this.label_TimeOut.AutoSize = true;
			this.label_TimeOut.Location = new System.Drawing.Point(16, 67);
			this.label_TimeOut.Name = "label_TimeOut";
			this.label_TimeOut.Size = new System.Drawing.Size(48, 12);
			this.label_TimeOut.TabIndex = 67;
			this.label_TimeOut.Text = "TimeOut";
			// 
			// label_TimeZone
			// 
			this.label_TimeZone.AutoSize = true;
			this.label_TimeZone.Location = new System.Drawing.Point(16, 41);
			this.label_TimeZone.Name = "label_TimeZone";
			this.label_TimeZone.Size = new System.Drawing.Size(55, 12);
			this.label_TimeZone.TabIndex = 66;
			this.label_TimeZone.Text = "TimeZone";
			// 
			// checkBox_LogOutput
			// 
			this.checkBox_LogOutput.AutoSize = true;
			this.checkBox_LogOutput.Location = new System.Drawing.Point(18, 166);
			this.checkBox_LogOutput.Name = "checkBox_LogOutput";
			this.checkBox_LogOutput.Size = new System.Drawing.Size(76, 16);
			this.checkBox_LogOutput.TabIndex = 65;
			this.checkBox_LogOutput.Text = "LogOutput";
			this.checkBox_LogOutput.UseVisualStyleBackColor = true;
			// 
			// groupBox_CharaCode
			// 
			this.groupBox_CharaCode.Controls.Add(this.radioButton_UTF8);
			this.groupBox_CharaCode.Controls.Add(this.radioButton_shiftjis);
			this.groupBox_CharaCode.Location = new System.Drawing.Point(18, 92);
			this.groupBox_CharaCode.Name = "groupBox_CharaCode";
			this.groupBox_CharaCode.Size = new System.Drawing.Size(167, 68);
			this.groupBox_CharaCode.TabIndex = 64;
			this.groupBox_CharaCode.TabStop = false;
			this.groupBox_CharaCode.Text = "Character code";
			// 
			// radioButton_UTF8
			// 
			this.radioButton_UTF8.AutoSize = true;
			this.radioButton_UTF8.Location = new System.Drawing.Point(21, 42);
			this.radioButton_UTF8.Name = "radioButton_UTF8";
			this.radioButton_UTF8.Size = new System.Drawing.Size(57, 16);
			this.radioButton_UTF8.TabIndex = 65;
			this.radioButton_UTF8.TabStop = true;
			this.radioButton_UTF8.Text = "UTF-8";
			this.radioButton_UTF8.UseVisualStyleBackColor = true;
			// 
			// radioButton_shiftjis
			// 
			this.radioButton_shiftjis.AutoSize = true;
			this.radioButton_shiftjis.Location = new System.Drawing.Point(21, 20);
			this.radioButton_shiftjis.Name = "radioButton_shiftjis";
			this.radioButton_shiftjis.Size = new System.Drawing.Size(68, 16);
			this.radioButton_shiftjis.TabIndex = 0;
			this.radioButton_shiftjis.TabStop = true;
			this.radioButton_shiftjis.Text = "Shift_JIS";
			this.radioButton_shiftjis.UseVisualStyleBackColor = true;
			// 
			// groupBox_HostSetting
			// 
			this.groupBox_HostSetting.Controls.Add(this.tabControl1);
			this.groupBox_HostSetting.Controls.Add(this.label_SettingName);
			this.groupBox_HostSetting.Controls.Add(this.textBox_SettingName);
			this.groupBox_HostSetting.Controls.Add(this.button_add);
			this.groupBox_HostSetting.Location = new System.Drawing.Point(12, 58);
			this.groupBox_HostSetting.Name = "groupBox_HostSetting";
			this.groupBox_HostSetting.Size = new System.Drawing.Size(454, 285);
			this.groupBox_HostSetting.TabIndex = 66;
			this.groupBox_HostSetting.TabStop = false;
			this.groupBox_HostSetting.Text = "Host Setting";
			// 
			// label_Select_HostSettngs
			// 
			this.label_Select_HostSettngs.AutoSize = true;
			this.label_Select_HostSettngs.Location = new System.Drawing.Point(12, 11);
			this.label_Select_HostSettngs.Name = "label_Select_HostSettngs";
			this.label_Select_HostSettngs.Size = new System.Drawing.Size(107, 12);
			this.label_Select_HostSettngs.TabIndex = 67;
			this.label_Select_HostSettngs.Text = "Select HostSettings";
			// 
			// ConnectForm
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(478, 381);
			this.ControlBox = false;
			this.Controls.Add(this.label_Select_HostSettngs);
			this.Controls.Add(this.groupBox_HostSetting);
			this.Controls.Add(this.comboBox_Setting);
			this.Controls.Add(this.button_delete);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "ConnectForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ConnectForm";
			this.Load += new System.EventHandler(this.ConnectForm_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Timeout)).EndInit();
			this.groupBox_CharaCode.ResumeLayout(false);
			this.groupBox_CharaCode.PerformLayout();
			this.groupBox_HostSetting.ResumeLayout(false);
			this.groupBox_HostSetting.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
    }
}
