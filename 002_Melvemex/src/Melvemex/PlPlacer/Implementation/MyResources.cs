/*
 * Keeps per-user add-in settings in an XML file under the roaming application data folder, and
 * serves them to the rest of the program through many settings interfaces. The constructor fixes
 * the file path, sets a default language and loads any saved file. Properties hold the values in
 * memory. SaveCustomSettings writes all of them back, encrypting the proxy password with
 * ProtectedData, and LoadCustomSettings reads them again. The interface methods in the region at
 * the end are mostly aliases that forward to these properties and to the two methods.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using Melvemex.PlPlacer.Client.BL.Managers;
using Melvemex.PlPlacer.Client.BL.ProductLinePlacer;

namespace Melvemex.PlPlacer.Implementation
{
	/// <summary>
	/// Represents loadable localization resource.
	/// </summary>
	public class MyResources : Resources, ISettingsProvider, AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore, KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JJGBNBDDLENBIGBEMPHCBJPEENPJDOHFEILP,
		global::PlPlacer.Settings.ISettingsManager, Melvemex.Apps.PresentationFramework.Settings.IAppSettingsManager, Melvemex.ExchangeModel.Structure.UserSettings.LanguageSettings
	{
		/// <summary>
		/// Entropy used as parameter for encrypting user's proxy password using <see cref="ProtectedData"/>
		/// </summary>
		private static readonly byte[] ProxyPasswordEntropy;

		/// <summary>
		/// Maps a language key to its display name; the Languages property reads it, and the
		/// constructor passes its first key to LanguageManager as the default.
		/// </summary>
		private static readonly Dictionary<string, string> LanguageNames;

		/// <summary>
		/// Starts as "Ukrainian" and keeps that value unless a loaded or assigned value passes the
		/// setter's non-empty check.
		/// </summary>
		private string _localization;

		/// <summary>
		/// Indicates whether the beta address of the product line placer service is used by default.
		/// </summary>
		private readonly bool _isBeta;

		/// <summary>
		/// Path to settings file.
		/// </summary>
		protected static string MyOwnSettingsFilePath;

		/// <summary>
		/// Static cache for ProductLinePlacerUri, filled on the first read and shared by every
		/// instance from then on.
		/// </summary>
		private static string _productLinePlacerDefaultUri;

		/// <summary>
		/// Starts at construction time and is replaced by the saved date when a settings file is
		/// loaded.
		/// </summary>
		private DateTime lastProductsWebsiteChangTime;

		private string _oldLanguage;

		/// <summary>
		/// Indicates that user wants to open the Settings window immediately after starting add-in in Revit
		/// </summary>
		private bool _openSettingsWindow;

		private SecureString _proxyPassword;

		private string _proxyUserName;

		/// <summary>
		/// Set to true in the constructor and not changed anywhere in this class.
		/// </summary>
		private readonly bool _isAvailable;

		private Melvemex.PlPlacer.Client.BL.ProductLinePlacer.ProductLinePlacer _productLinePlacer;

		/// <summary>
		/// When true, the first save that finds no settings file requests the settings window and
		/// clears this flag.
		/// </summary>
		private bool _showSettingsOnFirstSave;

		/// <summary>
		/// Opaque subscription state; this class only stores it, saves it and returns it.
		/// </summary>
		private string _subscriptionSettingsString;

		static MyResources()
		{
			// Protect and Unprotect must use the same entropy, so changing these bytes makes
			// Decrypt fail on passwords already saved, and they load as null.
			MyResources.ProxyPasswordEntropy = Encoding.Unicode.GetBytes("ENTROPY_PLACEHOLDER");
			MyResources.LanguageNames = new Dictionary<string, string>
			{
				{ "1.3.0.9", "LanguageName1" },
				{ "LanguageKey2", "LanguageName2" },
				{ "LanguageKey3", "LanguageName3" },
				{ "LanguageKey4", "LanguageName4" },
				{ "LanguageKey5", "LanguageName5" },
				{ "LanguageKey6", "LanguageName6" },
				{ "LanguageKey7", "LanguageName7" }
			};
		}

		/// <summary>
		/// Creates resources.
		/// </summary>
		/// <param name="userId">User ID (max 20 chars), it will be used to store settings file for each user.</param>
		/// <param name="isBeta">Indicates whether the beta service address is used by default.</param>
		/// <exception cref="ArgumentException">User id is null or empty.</exception>
		public MyResources(string userId, bool isBeta) : base()
		{
			this._localization = "Ukrainian";
			this.lastProductsWebsiteChangTime = DateTime.Now;
			this._isAvailable = true;
			// Whitespace-only IDs are rejected too, because the ID becomes a folder name in the
			// settings path.
			if (string.IsNullOrWhiteSpace(userId))
			{
				throw new ArgumentException("Parameter cannot be null or empty.", "userId");
			}
			// The path must be set before IsSettingsFileMissing and LoadCustomSettings run, since
			// both read it. It is static, so constructing a second instance redirects every
			// instance to the new user's file.
			MyResources.MyOwnSettingsFilePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Melvemex\\PLPlacer", userId, "settings.xml");
			// Sets the default language first so that a language loaded from the file can override
			// it.
			LanguageManager.Instance.SetLanguage("1.3.0.9");
			if (!this.IsSettingsFileMissing())
			{
				this.LoadCustomSettings();
			}
			// Assigned after loading; LoadCustomSettings does not read this flag.
			this._isBeta = isBeta;
		}

		public DateTime CommunicationChannelUpdateDate
		{
			get { return this.lastProductsWebsiteChangTime; }
			set { this.lastProductsWebsiteChangTime = value; }
		}

		public string Language
		{
			get
			{
				return LanguageManager.Instance.GetLanguage();
			}
			set
			{
				// Both managers are updated. If ChangeLanguage throws, SetLanguage is skipped and
				// the exception reaches the caller. LoadCustomSettings catches and logs it.
				LocalizationManager.Instance.ChangeLanguage(value);
				LanguageManager.Instance.SetLanguage(value);
			}
		}

		public string Version
		{
			get
			{
				Version version = Assembly.GetExecutingAssembly().GetName().Version;
				return string.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
			}
		}

		public string ResourcesPath
		{
			get
			{
				return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Resources");
			}
		}

		public string ResourceFilePath
		{
			get
			{
				return System.IO.Path.Combine(this.ResourcesPath, "resources.xml");
			}
		}

		/// <summary>
		/// Available languages, ordered ascending by their names.
		/// </summary>
		public Dictionary<string, string> Languages
		{
			get
			{
				// Sorts the pairs by display name and builds a new dictionary on every read, so
				// callers cannot change LanguageNames through it.
				return MyResources.LanguageNames.OrderBy(pair => pair.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
			}
		}

		public string OldLanguage
		{
			get { return this._oldLanguage; }
			set { this._oldLanguage = value; }
		}

		public string Localization
		{
			get
			{
				return this._localization;
			}
			set
			{
				// An empty string is rejected as well as null, and both raise
				// ArgumentNullException.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException("value");
				}
				this._localization = value;
			}
		}

		public bool OpenSettingsWindow
		{
			get { return this._openSettingsWindow; }
			set { this._openSettingsWindow = value; }
		}

		public SecureString ProxyPassword
		{
			get { return this._proxyPassword; }
			set { this._proxyPassword = value; }
		}

		public string ProxyUserName
		{
			get { return this._proxyUserName; }
			set { this._proxyUserName = value; }
		}

		public bool IsAvailable
		{
			get { return this._isAvailable; }
		}

		public Melvemex.PlPlacer.Client.BL.ProductLinePlacer.ProductLinePlacer ProductLinePlacer
		{
			get { return this._productLinePlacer; }
			set { this._productLinePlacer = value; }
		}

		public string ProductLinePlacerUri
		{
			get
			{
				// The default is picked per call from this instance's beta flag. It is only used
				// while the static cache is still empty.
				string defaultUri = this._isBeta ? "https://beta.plplacer.example/" : "https://plplacer.example/";
				if (MyResources._productLinePlacerDefaultUri == null)
				{
					// A configured value overrides the default only if it parses as an absolute
					// http or https URI.
					MyResources._productLinePlacerDefaultUri = ConfigurationHelper.Instance.GetSettings()["ProductLinePlacerUri"];
					if (string.IsNullOrEmpty(MyResources._productLinePlacerDefaultUri))
					{
						MyResources._productLinePlacerDefaultUri = defaultUri;
					}
					else
					{
						try
						{
							Uri uri = new Uri(MyResources._productLinePlacerDefaultUri);
							if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
							{
								MyResources._productLinePlacerDefaultUri = defaultUri;
							}
						}
						catch (Exception exception)
						{
							// Text that is not a valid absolute URI makes the Uri constructor
							// throw; the error is logged and the default is cached.
							ExceptionLogger.Instance.Log("autoproject_exception_code", exception);
							MyResources._productLinePlacerDefaultUri = defaultUri;
						}
					}
				}
				return MyResources._productLinePlacerDefaultUri;
			}
		}

		public bool ShowSettingsOnFirstSave
		{
			get { return this._showSettingsOnFirstSave; }
			set { this._showSettingsOnFirstSave = value; }
		}

		public string SubscriptionSettingsString
		{
			get { return this._subscriptionSettingsString; }
			set { this._subscriptionSettingsString = value; }
		}

		/// <summary>
		/// Saves custom settings of Resources.
		/// </summary>
		public void SaveCustomSettings()
		{
			try
			{
				// Returns early with a warning if the path has no directory part, so nothing is
				// written.
				string directoryPath = System.IO.Path.GetDirectoryName(MyResources.MyOwnSettingsFilePath);
				if (directoryPath == null)
				{
					Logger.Instance.Warning(this.GetType().Namespace, string.Format("Directory path in settings file was null! \n path: {0}", MyResources.MyOwnSettingsFilePath));
					return;
				}
				if (!Directory.Exists(directoryPath))
				{
					Directory.CreateDirectory(directoryPath);
				}
				// Checked before the file is written, because afterwards the file exists. On the
				// first save with ShowSettingsOnFirstSave set, OpenSettingsWindow becomes true and
				// that true value is saved to the file.
				if (this.IsSettingsFileMissing() && this.ShowSettingsOnFirstSave)
				{
					this.OpenSettingsWindow = true;
					this.ShowSettingsOnFirstSave = false;
				}
				var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Settings));
				// StreamWriter replaces any existing file. A failure here, or in serialization, is
				// logged by the outer catch and never reaches the caller.
				using (System.IO.TextWriter writer = new System.IO.StreamWriter(MyResources.MyOwnSettingsFilePath))
				{
					var settings = new Settings
					{
						Language = this.Language,
						Localization = this.Localization,
						ProxyUserName = this.ProxyUserName,
						ProxyPassword = this.EncryptPassword(this.ProxyPassword),
						ProductLinePlacer = this.ProductLinePlacer,
						SubscriptionSettingsString = this.SubscriptionSettingsString,
						OpenSettingsWindow = this.OpenSettingsWindow,
						CommunicationChannelUpdateDate = this.CommunicationChannelUpdateDate
					};
					// Each save writes all eight values. The password is stored as Base64 of the
					// DPAPI output, readable only by the same Windows user.
					serializer.Serialize(writer, settings);
					// Runs only after serialization succeeds, so the proxy manager receives the
					// credentials only once they are written.
					ProxyManager.Instance.SetData(this.ProxyUserName, this.ProxyPassword);
				}
			}
			catch (Exception exception)
			{
				ExceptionLogger.Instance.Log("autoproject_exception_code", exception);
			}
		}

		/// <summary>
		/// Decrypts the stored proxy password.
		/// </summary>
		private SecureString DecryptPassword(string encryptedPassword)
		{
			try
			{
				// Null or invalid Base64, or data protected for another user or with other
				// entropy, throws here. The catch turns any of these into a null password.
				byte[] passwordBytes = ProtectedData.Unprotect(Convert.FromBase64String(encryptedPassword), MyResources.ProxyPasswordEntropy, DataProtectionScope.CurrentUser);
				// Unicode decoding matches the UTF-16 bytes that ToByteArray takes from the BSTR.
				return this.ToSecureString(Encoding.Unicode.GetString(passwordBytes));
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Encrypts the proxy password for storing.
		/// </summary>
		private string EncryptPassword(SecureString password)
		{
			// A null or empty password becomes an empty byte array, so it still encrypts to a
			// non-empty Base64 string.
			return Convert.ToBase64String(ProtectedData.Protect(MyResources.ToByteArray(password), MyResources.ProxyPasswordEntropy, DataProtectionScope.CurrentUser));
		}

		/// <summary>
		/// Converting <see cref="SecureString"/> to raw byte array.
		/// </summary>
		/// <param name="value">Convert <see cref="SecureString"/>s.</param>
		/// <returns>Secured bytes.</returns>
		private static byte[] ToByteArray(SecureString value)
		{
			var bstr = IntPtr.Zero;
			var bytes = new System.Collections.Generic.List<byte>();
			// For null or empty input, no BSTR is allocated and an empty array is returned.
			if (value != null && value.Length > 0)
			{
				try
				{
					bstr = Marshal.SecureStringToBSTR(value);
					// A BSTR stores its byte length in the four bytes before the pointer. For
					// example, "ab" gives 4, so four UTF-16 bytes are copied.
					int length = Marshal.ReadInt32(bstr, -4);
					for (int index = 0; index < length; index++)
					{
						byte sys = Marshal.ReadByte(bstr, index);
						bytes.Add(sys);
					}
				}
				finally
				{
					if (bstr != IntPtr.Zero)
					{
						// Zeroes the unmanaged copy before freeing it, so the plain text does not
						// stay in native memory.
						Marshal.ZeroFreeBSTR(bstr);
					}
				}
			}
			return bytes.ToArray();
		}

		/// <summary>
		/// Converting string to <see cref="SecureString"/>.
		/// </summary>
		/// <param name="value">String to convert to <see cref="SecureString"/>.</param>
		/// <returns>Read-only secure string.</returns>
		private SecureString ToSecureString(string value)
		{
			SecureString secureString = new SecureString();
			// Throws if value is null; DecryptPassword's catch turns that into a null result.
			foreach (char character in value)
			{
				secureString.AppendChar(character);
			}
			// Read-only so that receivers cannot append to or change the loaded password.
			secureString.MakeReadOnly();
			return secureString;
		}

		/// <summary>
		/// Indicates whether settings file is missing.
		/// </summary>
		public bool IsSettingsFileMissing()
		{
			return !File.Exists(MyResources.MyOwnSettingsFilePath);
		}

		/// <summary>
		/// Tries to load previous custom settings of Resources.
		/// </summary>
		public void LoadCustomSettings()
		{
			try
			{
				var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Settings));
				using (System.IO.TextReader reader = new System.IO.StreamReader(MyResources.MyOwnSettingsFilePath))
				{
					// A file whose root is not Settings throws inside Deserialize, and the outer
					// catch logs it; all current values are left unchanged.
					var settings = serializer.Deserialize(reader) as Settings;
					if (settings != null)
					{
						try
						{
							// Each value is applied in its own try block, so one bad value is
							// logged with its content under "key" and the remaining values still
							// load.
							this.Language = settings.Language;
						}
						catch (Exception exception)
						{
							exception.Data.Add("key", settings.Language);
							ExceptionLogger.Instance.Log("autoproject_exception_code", exception);
						}
						try
						{
							this.Localization = settings.Localization;
						}
						catch (Exception exception)
						{
							exception.Data.Add("key", settings.Localization);
							ExceptionLogger.Instance.Log("autoproject_exception_code", exception);
						}
						try
						{
							this.CommunicationChannelUpdateDate = settings.CommunicationChannelUpdateDate;
						}
						catch (Exception exception)
						{
							exception.Data.Add("key", settings.CommunicationChannelUpdateDate);
							ExceptionLogger.Instance.Log("autoproject_exception_code", exception);
						}
						try
						{
							this.ProxyUserName = settings.ProxyUserName;
						}
						catch (Exception exception)
						{
							exception.Data.Add("key", settings.ProxyUserName);
							ExceptionLogger.Instance.Log("autoproject_exception_code", exception);
						}
						try
						{
							// DecryptPassword already returns null on failure, so this catch only
							// covers the property assignment.
							this.ProxyPassword = this.DecryptPassword(settings.ProxyPassword);
						}
						catch (Exception exception)
						{
							ExceptionLogger.Instance.Log("autoproject_exception_code", exception);
						}
						// These three are assigned without a guard; their setters do no checks.
						this.ProductLinePlacer = settings.ProductLinePlacer;
						this.SubscriptionSettingsString = settings.SubscriptionSettingsString;
						this.OpenSettingsWindow = settings.OpenSettingsWindow;
					}
				}
			}
			catch (Exception exception)
			{
				ExceptionLogger.Instance.Log("autoproject_exception_code", exception);
			}
		}

		/// <summary>
		/// Get Proxy data
		/// </summary>
		/// <param name="proxyUserName">Proxy user name.</param>
		/// <param name="proxyPassword">User password.</param>
		public void GetProxyData(out string proxyUserName, out SecureString proxyPassword)
		{
			// Returns the in-memory values, which may differ from the file until
			// SaveCustomSettings runs.
			proxyUserName = this.ProxyUserName;
			proxyPassword = this.ProxyPassword;
		}

		/// <summary>
		/// Gets the <see cref="SubscriptionSettingsString"/>
		/// </summary>
		/// <returns>the <see cref="SubscriptionSettingsString"/></returns>
		public string GetSubscriptionSettingsString()
		{
			return this.SubscriptionSettingsString;
		}

		/// <summary>
		/// Sets the <see cref="SubscriptionSettingsString"/>
		/// And saves the custom settings of Resources.
		/// </summary>
		public void SetSubscriptionSettingsString(string subscriptionSettingsString)
		{
			this.SubscriptionSettingsString = subscriptionSettingsString;
			// Every change is written to the file at once, along with all other current values.
			this.SaveCustomSettings();
		}

		#region The settings store as the loader registers it (IUserSettingsStore, ISettingsManager and the other faces its readers take)

		public string PluginFolder()
		{
			// The folder holding this assembly, the same folder ResourcesPath builds on.
			return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		}

		/// <summary>
		/// The web service address, by the node solver's rule: the PLIP2010Address setting, else the
		/// branding's production or development address.
		/// </summary>
		public string BKLBADFBFGBONDNJFCOIOPDEEAGLPJAFHKEEF()
		{
			return Melvemex.RevitPLiP.NodeSolver.NodeSolverCommand.GetServiceAddress();
		}

		/// <summary>The flag the store was built with (the loader hands it the branding's).</summary>
		public bool IsCacheEnabled()
		{
			// Returns the beta flag passed to the constructor.
			return this._isBeta;
		}

		public SecureString GetProxyPassword()
		{
			return this.ProxyPassword;
		}

		public SecureString GetDecryptedProxyPassword()
		{
			// Returns the same in-memory password as GetProxyPassword; it was already decrypted
			// when loaded.
			return this.ProxyPassword;
		}

		public void SetProxyPassword(SecureString password)
		{
			this.ProxyPassword = password;
		}

		/// <summary>The settings must be asked for while the user has saved none.</summary>
		public bool IsUpdatingNecessary()
		{
			// True until a save has created the file, so a failed save keeps it true.
			return this.IsSettingsFileMissing();
		}

		public bool IsSettingsInputRequired()
		{
			return this.IsUpdatingNecessary();
		}

		public bool GetIsFirstApplicationRun()
		{
			return this.IsSettingsFileMissing();
		}

		public bool IsExtensionDownloadForced()
		{
			// This method and the next three all read or write the same OpenSettingsWindow flag.
			return this.OpenSettingsWindow;
		}

		public bool IsSettingsWindowRequested()
		{
			return this.OpenSettingsWindow;
		}

		public void ForceExtensionDownload(bool value)
		{
			this.OpenSettingsWindow = value;
		}

		public void SetSettingsWindowRequested(bool value)
		{
			this.OpenSettingsWindow = value;
		}

		public void SetLocalization(string localization)
		{
			// Goes through the Localization setter, so null or empty throws ArgumentNullException.
			this.Localization = localization;
		}

		public string GetLocalizationCode()
		{
			return this.Localization;
		}

		public DateTime GetCommunicationChannelLastUpdatedDate()
		{
			return this.CommunicationChannelUpdateDate;
		}

		public DateTime GetNewsLastSeenDate()
		{
			// Shares its value with GetCommunicationChannelLastUpdatedDate; both read
			// CommunicationChannelUpdateDate.
			return this.CommunicationChannelUpdateDate;
		}

		public void SetCommunicationChannelLastUpdatedDate(DateTime date)
		{
			this.CommunicationChannelUpdateDate = date;
		}

		public void Save()
		{
			// Save, SaveSettings and WriteSettingsFile all do the same thing and, like
			// SaveCustomSettings, log errors without throwing.
			this.SaveCustomSettings();
		}

		public void SaveSettings()
		{
			this.SaveCustomSettings();
		}

		public void WriteSettingsFile()
		{
			this.SaveCustomSettings();
		}

		public void RefreshSettings()
		{
			// Reloads from disk. If the file is missing or unreadable, the error is logged and the
			// in-memory values stay.
			this.LoadCustomSettings();
		}

		public string FMNILJPKFACACJONHABGPIEGGAGDEELIHJEN()
		{
			return this.GetSubscriptionSettingsString();
		}

		public void KOHFGHKBJEBFGIKMAODCAGKGJDAPILGCHDOL(string state)
		{
			// Saves the settings file at once, through SetSubscriptionSettingsString.
			this.SetSubscriptionSettingsString(state);
		}

		#endregion
	}
}
