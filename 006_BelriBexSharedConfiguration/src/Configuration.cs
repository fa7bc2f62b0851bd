/*
 * Defines plain data holders for practice details, EDI template field maps and practice settings,
 * plus a string store keyed by configuration type and key. BelriBexConfiguration keeps values in a
 * two-level dictionary whose type and key names are lowercased on write. PracticeSettings reads
 * the lookup keys for its special settings from that store under the "PracticeSettings" type, then
 * finds the matching PracticeSetting objects in its own dictionary. RefreshValues must run after
 * the settings are added, because MetroClientID and ReceiverID are only filled in by that call.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using BelriBex.Shared.Cryptography.Text;

namespace BelriBex.Shared.Configuration
{
	/// <summary>
	/// Holds practice identity and server connection details; every field starts as an empty string
	/// rather than null.
	/// </summary>
	public class Practice
	{
		#region Instance Variables
		private string _practiceName;
		private string _taxID;
		private string _serverDirectUrl;
		private string _serverDirectUserName;
		private string _serverDirectPassword;
		#endregion

		#region Constructor
		public Practice()
		{
			_practiceName = string.Empty;
			_serverDirectPassword = string.Empty;
			_serverDirectUserName = string.Empty;
			_serverDirectUrl = string.Empty;
			_taxID = string.Empty;
		}
		#endregion

		#region Properties
		public string PracticeName
		{
			get { return _practiceName; }
			set { _practiceName = value; }
		}

		public string TaxID
		{
			get { return _taxID; }
			set { _taxID = value; }
		}

		public string ServerDirectUrl
		{
			get { return _serverDirectUrl; }
			set { _serverDirectUrl = value; }
		}

		public string ServerDirectUserName
		{
			get { return _serverDirectUserName; }
			set { _serverDirectUserName = value; }
		}

		public string ServerDirectPassword
		{
			get { return _serverDirectPassword; }
			set { _serverDirectPassword = value; }
		}

		public string ServerDirectHostName
		{
			get
			{
				bool hasURL = (_serverDirectUrl != null);
				string hostName = string.Empty;
				if (hasURL && !_serverDirectUrl.Equals(string.Empty))
				{
					int hostStart = _serverDirectUrl.IndexOf("//") + 2;
					// IndexOf returns -1 when "//" is absent, which makes hostStart 1, so this
					// test means "//" was found; without it the result stays empty.
					if (hostStart >= 2)
					{
						int hostEnd = _serverDirectUrl.IndexOf(@"/", hostStart);
						int hostLength = _serverDirectUrl.Length - hostStart;
						// With no "/" after the host, the rest of the string is taken as the host.
						if (hostEnd >= 0)
						{
							hostLength = hostEnd - hostStart;
						}
						hostName = _serverDirectUrl.Substring(hostStart, hostLength).Trim();
					}
				}
				return hostName;
			}
		}
		#endregion
	}

	/// <summary>
	/// Maps a template field to a data source and field. Three setters turn null into an empty
	/// string, but FieldValue stores null as given.
	/// </summary>
	public class EdiMessageTemplateFieldMap
	{
		private string _templateField;
		private string _dataSource;
		private string _dataField;
		private string _fieldValue;

		public EdiMessageTemplateFieldMap()
		{
			_templateField = string.Empty;
			_dataSource = string.Empty;
			_dataField = string.Empty;
			_fieldValue = string.Empty;
		}

		public string TemplateField
		{
			get { return _templateField; }
			set { _templateField = (value != null ? value : string.Empty); }
		}

		public string DataSource
		{
			get { return _dataSource; }
			set { _dataSource = (value != null ? value : string.Empty); }
		}

		public string DataField
		{
			get { return _dataField; }
			set { _dataField = (value != null ? value : string.Empty); }
		}

		public string FieldValue
		{
			get { return _fieldValue; }
			set { _fieldValue = value; }
		}
	}

	/// <summary>
	/// Reads trim and lowercase both names, while writes only lowercase them, so the same names
	/// match whatever their case.
	/// </summary>
	public class BelriBexConfiguration
	{
		private Dictionary<string, Dictionary<string, string>> _configurationCollection;

		public BelriBexConfiguration()
		{
			_configurationCollection = new Dictionary<string, Dictionary<string, string>>();
		}
		/// <summary>
		/// Creates the type's inner dictionary on first use, then adds the value or overwrites an
		/// existing one.
		/// </summary>
		public void SetConfigurationValue(string configType, string configKey, string configValue)
		{
			Dictionary<string, string> configTypeCollection = GetConfigurationTypeCollection(configType);

			if (configTypeCollection == null)
			{
				configTypeCollection = this.AddConfigurationTypeCollection(configType);
			}
			SetConfigurationValue(configTypeCollection, configKey, configValue);
		}

		/// <summary>
		/// Returns an empty string when the type or key is absent. For example, after setting
		/// ("PracticeSettings", "ReceiverIDSetting", "x"), a call with " practicesettings " and
		/// "receiveridsetting" returns "x".
		/// </summary>
		public string GetConfigurationValue(string configType, string configKey)
		{
			string configValue = string.Empty;

			configType = configType.Trim().ToLower();
			configKey = configKey.Trim().ToLower();

			Dictionary<string, string> configTypeCollection = GetConfigurationTypeCollection(configType);
			if (configTypeCollection != null)
			{
				if (ConfigurationKeyExists(configTypeCollection, configKey))
				{
					configValue = configTypeCollection[configKey];
				}
			}
			return configValue;
		}

		public int ConfigurationTypeCount
		{
			get
			{
				return _configurationCollection.Count;
			}
		}

		/// <summary>
		/// Returns null when the type is absent, which SetConfigurationValue uses to decide whether
		/// to create the inner dictionary.
		/// </summary>
		private Dictionary<string, string> GetConfigurationTypeCollection(string configType)
		{
			Dictionary<string, string> configTypeCollection = null;

			configType = configType.ToLower();

			if (ConfigurationKeyExists(_configurationCollection, configType))
			{
				configTypeCollection = _configurationCollection[configType];
			}
			return configTypeCollection;
		}

		/// <summary>
		/// Returns the existing inner dictionary if the type is already present, so repeated calls
		/// never add a duplicate key.
		/// </summary>
		private Dictionary<string, string> AddConfigurationTypeCollection(string configType)
		{
			Dictionary<string, string> configTypeCollection;

			configType = configType.ToLower();

			if (ConfigurationKeyExists(_configurationCollection, configType))
			{
				configTypeCollection = _configurationCollection[configType];
			}
			else
			{
				configTypeCollection = new Dictionary<string, string>();
				_configurationCollection.Add(configType, configTypeCollection);
			}
			return configTypeCollection;
		}

		/// <summary>
		/// Removing before Add turns Add into an overwrite, since Add would throw on an existing
		/// key.
		/// </summary>
		private void SetConfigurationValue(Dictionary<string, string> configTypeCollection, string configKey, string configValue)
		{
			configKey = configKey.ToLower();

			if (configTypeCollection.ContainsKey(configKey))
			{
				configTypeCollection.Remove(configKey);
			}
			configTypeCollection.Add(configKey, configValue);
		}

		private void RemoveConfigurationValue(Dictionary<string, string> configTypeCollection, string configKey)
		{
			configKey = configKey.ToLower();
			if (configTypeCollection.ContainsKey(configKey))
			{
				configTypeCollection.Remove(configKey);
			}
		}

		private bool ConfigurationKeyExists(Dictionary<string, string> configurationCollection, string key)
		{
			return configurationCollection.ContainsKey(key);
		}

		private bool ConfigurationKeyExists(Dictionary<string, Dictionary<string, string>> configurationCollection, string key)
		{
			return configurationCollection.ContainsKey(key);
		}
	}

	/// <summary>
	/// One stored setting; its SettingID, Context and SubValue together identify it inside
	/// PracticeSettings.
	/// </summary>
	public class PracticeSetting
	{
		private int? _settingID;
		private int? _context;
		private int? _subValue;
		private int? _type;
		private string _value;

		public PracticeSetting()
		{
			_settingID = 0;
			_context = 0;
			_subValue = 0;
			_type = 0;
			_value = string.Empty;
		}

		public int? SettingID
		{
			get
			{
				return _settingID;
			}
			set
			{
				_settingID = value;
			}
		}

		public int? Context
		{
			get
			{
				return _context;
			}
			set
			{
				_context = value;
			}
		}

		public int? SubValue
		{
			get
			{
				return _subValue;
			}
			set
			{
				_subValue = value;
			}
		}

		public int? Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}
	}

	/// <summary>
	/// Keeps PracticeSetting objects keyed by "SettingID~Context~SubValue" and derives the metro
	/// client ID and receiver ID from them.
	/// </summary>
	public class PracticeSettings
	{
		private readonly string PracticeSettingsConfigurationType = "PracticeSettings";

		private BelriBexConfiguration _belriBexConfiguration;
		private Dictionary<string, PracticeSetting> _practiceSettings;
		private string _metroClientID;
		private int _receiverID;

		public PracticeSettings(BelriBexConfiguration belriBexConfiguration)
		{
			_belriBexConfiguration = belriBexConfiguration;
			_practiceSettings = new Dictionary<string, PracticeSetting>();
			_metroClientID = string.Empty;
			// -1 stays as the receiver ID until RefreshValues finds a receiver setting.
			_receiverID = -1;
		}

		#region Public Methods
		/// <summary>
		/// Each value is kept unchanged when its setting is absent. Decrypting the client ID also
		/// needs the cryptography key setting, or the lookup throws KeyNotFoundException.
		/// </summary>
		public void RefreshValues()
		{
			_metroClientID = RetrieveMetroClientID();
			_receiverID = RetrieveReceiverID();
		}

		public string MetroClientID
		{
			get { return _metroClientID; }
		}

		public int ReceiverID
		{
			get { return _receiverID;}
		}

		public void AddPracticeSetting(PracticeSetting practiceSetting)
		{
			// A null part formats as empty text, so SettingID 12, Context null and SubValue 3 give
			// "12~~3". The configured setting names must use this same form to be found.
			string practiceSettingKey = string.Format("{0}~{1}~{2}",
				practiceSetting.SettingID,
				practiceSetting.Context,
				practiceSetting.SubValue);

			if (!_practiceSettings.ContainsKey(practiceSettingKey))
			{
				_practiceSettings.Add(practiceSettingKey, practiceSetting);
			}
			else
			{
				// Adding a second setting with the same three parts throws; UpdatePracticeSetting
				// replaces one instead.
				throw new System.ArgumentException(string.Format("Duplicate practice setting for " +
					"Setting ID: {0} - Context: {1} - SubValue: {2}",
					practiceSetting.SettingID,
					practiceSetting.Context,
					practiceSetting.SubValue));
			}
		}

		public void RemovePracticeSetting(PracticeSetting practiceSetting)
		{
			string practiceSettingKey = string.Format("{0}~{1}~{2}",
				practiceSetting.SettingID,
				practiceSetting.Context,
				practiceSetting.SubValue);
			if (_practiceSettings.ContainsKey(practiceSettingKey))
			{
				_practiceSettings.Remove(practiceSettingKey);
			}
		}

		/// <summary>
		/// Replaces any setting with the same key, or adds it if none exists.
		/// </summary>
		public void UpdatePracticeSetting(PracticeSetting practiceSetting)
		{
			string practiceSettingKey = string.Format("{0}~{1}~{2}",
				practiceSetting.SettingID,
				practiceSetting.Context,
				practiceSetting.SubValue);
			if (_practiceSettings.ContainsKey(practiceSettingKey))
			{
				_practiceSettings.Remove(practiceSettingKey);
			}
			_practiceSettings.Add(practiceSettingKey, practiceSetting);
		}

		/// <summary>
		/// Yields the PracticeSetting objects, without their keys, in dictionary order, so callers
		/// can use foreach.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			foreach (KeyValuePair<string, PracticeSetting> kvp in _practiceSettings)
			{
				yield return kvp.Value;
			}
		}
		#endregion

		#region Protected Properties
		/// <summary>
		/// The value read here is the composite key of the setting to look up. It is empty when not
		/// configured.
		/// </summary>
		protected string MetroClientIDSetting
		{
			get { return _belriBexConfiguration.GetConfigurationValue(
				PracticeSettingsConfigurationType,"MetroClientIDSetting"); ;  }
		}

		protected string ReceiverIDSetting
		{
			get { return _belriBexConfiguration.GetConfigurationValue(
				PracticeSettingsConfigurationType,"ReceiverIDSetting"); ;  }
		}

		protected string CryptographyKeySetting
		{
			get { return _belriBexConfiguration.GetConfigurationValue(
				PracticeSettingsConfigurationType,"CryptographyKeySetting"); ;  }
		}

		/// <summary>
		/// Both accessors throw KeyNotFoundException if no setting has the configured key. The
		/// setter changes the stored PracticeSetting object itself.
		/// </summary>
		public string EncryptedCryptographyKey
		{
			get { return _practiceSettings[CryptographyKeySetting].Value; }
			set { _practiceSettings[CryptographyKeySetting].Value = value;  }
		}
		#endregion

		#region Private Methods
		private string RetrieveMetroClientID()
		{
			// Starting from the current value lets a missing setting leave the ID unchanged.
			string metroClientID = MetroClientID;
			if (_practiceSettings.ContainsKey(MetroClientIDSetting))
			{
				// The stored text is decrypted with a strategy built from the key exactly as it is
				// stored in the settings.
				TextCryptographyContext textCryptographyContext =
					new TextCryptographyContext(new ObreNixTextCryptographyStrategy(EncryptedCryptographyKey));
				metroClientID = textCryptographyContext.Decrypt(_practiceSettings[MetroClientIDSetting].Value);
			}
			return metroClientID;
		}

		private int RetrieveReceiverID()
		{
			int receiverID = ReceiverID;
			if (_practiceSettings.ContainsKey(ReceiverIDSetting))
			{
				// int.Parse throws FormatException when the stored value is empty or not a whole
				// number.
				receiverID = int.Parse(_practiceSettings[ReceiverIDSetting].Value);
			}
			return receiverID;
		}
		#endregion
	}

	/// <summary>
	/// Starts with a placeholder document whose root is "notemplate" until a real template is
	/// assigned.
	/// </summary>
	public class EdiMessageXmlTemplate
	{
		private XmlDocument _xmlTemplate;

		public EdiMessageXmlTemplate()
		{
			_xmlTemplate = new XmlDocument();
			_xmlTemplate.Load(new StringReader("<notemplate/>"));
		}

		public XmlDocument XmlTemplate
		{
			get { return _xmlTemplate; }
			set { _xmlTemplate = value; }
		}
	}

	/// <summary>
	/// Keys field maps by TemplateField using the default case-sensitive string comparison.
	/// </summary>
	public class EdiMessageTemplateFieldMappings
	{
		private Dictionary<string, EdiMessageTemplateFieldMap> _fieldMappings;

		public EdiMessageTemplateFieldMappings()
		{
			_fieldMappings = new Dictionary<string,EdiMessageTemplateFieldMap>();
		}

		public void AddFieldMapping(EdiMessageTemplateFieldMap fieldMap)
		{
			string key = fieldMap.TemplateField;
			if (!_fieldMappings.ContainsKey(key))
			{
				_fieldMappings.Add(key, fieldMap);
			}
			else
			{
				throw new System.ArgumentException(string.Format("Duplicate field mapping for TemplateField: {0}", fieldMap.TemplateField));
			}
		}

		public void RemoveFieldMapping(EdiMessageTemplateFieldMap fieldMap)
		{
			string key = fieldMap.TemplateField;
			if (_fieldMappings.ContainsKey(key))
			{
				_fieldMappings.Remove(key);
			}
		}
		
		/// <summary>
		/// The remove step ensures that the following AddFieldMapping cannot throw for a duplicate.
		/// </summary>
		public void UpdateFieldMapping(EdiMessageTemplateFieldMap fieldMap)
		{
			string key = fieldMap.TemplateField;
			if (_fieldMappings.ContainsKey(key))
			{
				_fieldMappings.Remove(key);
			}
			AddFieldMapping(fieldMap);
		}

		/// <summary>
		/// The getter throws KeyNotFoundException for an unknown field. The setter ignores its
		/// index and adds under value.TemplateField, throwing if that key already exists.
		/// </summary>
		public EdiMessageTemplateFieldMap this[string templateField]
		{
			get
			{
				return _fieldMappings[templateField];
			}
			set
			{
				AddFieldMapping(value);
			}
		}
		
		public System.Collections.IEnumerator GetEnumerator()
		{
			foreach (KeyValuePair<string, EdiMessageTemplateFieldMap> kvp in _fieldMappings)
			{
				yield return kvp.Value;
			}
		}
	}
}
