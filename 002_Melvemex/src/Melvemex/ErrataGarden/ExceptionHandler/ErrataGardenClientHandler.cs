/*
 * Extends the base error handler with a user prompt: unless silent sending is on, HandleException
 * shows the send dialog and passes the exception to the base handler only when the user confirms.
 * The confirmed choices for comment, screenshot and email inclusion are copied into fields. The
 * overridden BuildErrorReport and BuildUserProfileTxt draw on those fields. The profile text gains
 * the program version, a registry-based hardware list, the runtime version and a loaded-assembly
 * version. A PNG of the process's main window can be added to the zip archive.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;
using ErrorReporting;
using Microsoft.Win32;
using Melvemex.ErrataGarden.ViewModels;
using Melvemex.ErrorHandler.Handlers;

namespace Melvemex.ErrataGarden.ExceptionHandler
{
	public class ErrataGardenClientHandler :
		ErrataGardenHandler
	{
		public const string
			ScreenshotFileName = "Screenshot.png";

		private readonly string
			_programVersion;

		/// <summary>
		/// Set from a confirmed dialog and never reset here, except _includeEmailAddress, which
		/// BuildUserProfileTxt clears once it has used it.
		/// </summary>
		private Boolean
			_sendScreenshot,
			_includeEmailAddress;

		private readonly Func<String>
			_emailAddressProvider;

		private Boolean
			_sendSilently;

		public ErrataGardenClientHandler(
			String applicationName,
			String applicationVersion,
			String programVersion,
			IntPtr
				ownerHandle,
			Func<String>
				infoProvider = null,
			String
				endpoint = null,
			Func<String>
				emailAddressProvider = null,
			DelegatingHandler
				messageHandler = null)
			: base(applicationName, applicationVersion, infoProvider, endpoint, messageHandler)
		{
			// Runs before the argument checks, so the shared singleton's owner handle changes even
			// if the constructor then throws.
			ErrorReportDialogService.Instance.SetOwnerHandle(ownerHandle);

			if (String.IsNullOrEmpty(applicationVersion))
			{
				throw new ArgumentNullException("applicationVersion");
			}

			if (String.IsNullOrEmpty(programVersion))
			{
				throw new ArgumentNullException("programVersionHint");
			}

			_programVersion = programVersion;

			_emailAddressProvider = emailAddressProvider;
		}

		public Boolean
			GetSendSilently() => _sendSilently;

		public void SetSendSilently(Boolean value) => _sendSilently = value;

		private String GetRevitVersion()
		{
			var result = String.Empty;

			// The first loaded assembly whose simple name matches case-insensitively wins; with
			// none the empty string yields a blank line in the profile.
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				var variable = assembly.GetName();

				if (!String.Equals(variable.Name, "Revit", StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}

				result = $"Revit Version {variable.Version}";
				break;
			}

			return result;
		}

		public override Exception HandleException(Exception exception, Guid reportId)
		{
			var send = GetSendSilently();

			var result = exception;

			// A null provider or a null result both become empty, so the dialog builds no email
			// profile.
			var emailAddress = _emailAddressProvider?.Invoke() ?? String.Empty;

			if (!send)
			{
				var viewModel = ErrorReportDialogService
					.Instance.ShowSendErrorReport(_applicatioName,
						BuildErrorlogTxt(exception),
						BuildUserProfileTxt(), emailAddress);

				// DialogResult is a nullable bool; false or null leaves send false, and the
				// original exception is returned unchanged.
				if (viewModel.DialogResult == true)
				{
					send = true;
					UserComment = viewModel.GetUserCommentForReport();
					_sendScreenshot = viewModel.SendScreenshot;
					_includeEmailAddress = viewModel.IncludeEmailAddress;
				}
			}

			if (send)
			{
				result = base.HandleException(exception, reportId);
			}

			return result;
		}

		protected override void BuildErrorReport(Exception exception, ZipArchive archive)
		{
			// Base entries come first, then the screenshot entry is appended.
			base.BuildErrorReport(exception, archive);

			AddScreenshot(archive);
		}

		protected override String BuildUserProfileTxt()
		{
			var stringBuilder = new StringBuilder(2048);
			stringBuilder.AppendLine(base.BuildUserProfileTxt());

			stringBuilder.AppendLine($"Brarivo.NetAPI Version: {_programVersion}");
			// The leading "\n" plus AppendLine puts a blank line before the header; each hardware
			// entry below is likewise preceded by a blank line.
			stringBuilder.AppendLine("\n *** Computer Hardware ***");

			foreach (var hardwareEntry in GetHardwareInfo())
			{
				stringBuilder.AppendLine($"\n {hardwareEntry}");
			}

			stringBuilder.AppendLine($".Net Framework Version: {Environment.Version}");
			stringBuilder.AppendLine(GetRevitVersion());

			// Added only when the last confirmed dialog chose it; clearing the flag makes later
			// profiles omit the address until a new confirmation.
			if (_includeEmailAddress && (_emailAddressProvider != null))
			{
				var emailAddress = _emailAddressProvider();
				stringBuilder.AppendLine($"E-Mail Address: {emailAddress}");
				_includeEmailAddress = false;
			}

			return stringBuilder.ToString();
		}

		private void AddScreenshot(ZipArchive archive)
		{
			if (!_sendScreenshot)
			{
				return;
			}

			using (var image = ScreenCapture.CaptureWindow(Process.GetCurrentProcess().MainWindowHandle))
			{
				using (var memoryStream = new MemoryStream())
				{
					image.Save(memoryStream, ImageFormat.Png);
					memoryStream.Seek(0, SeekOrigin.Begin);

					using (var binaryWriter = new BinaryWriter(archive.CreateEntry(ScreenshotFileName).Open()))
					{
						// GetBuffer returns the backing array, which can be longer than the data,
						// so only Length bytes are written.
						binaryWriter.Write(memoryStream.GetBuffer(), 0, (Int32)memoryStream.Length);
					}
				}
			}
		}

		/// <summary>
		/// Thresholds are tested from highest to lowest and the first match wins; below the lowest,
		/// a hint of 5 returns "Hint 5".
		/// </summary>
		private static String GetRevitYear(Int32 programHint)
		{
			if (programHint >= 0x707FE)
			{
				return "2020";
			}

			if (programHint >= 0x60632)
			{
				return "2019";
			}

			if (programHint >= 0x6040E)
			{
				return "2018";
			}

			if (programHint >= 0x6004F)
			{
				return "2017";
			}

			if (programHint >= 0x5CBF5)
			{
				return "2016";
			}

			if (programHint >= 0x5C733)
			{
				return "2015";
			}

			if (programHint >= 0x5C615)
			{
				return "2014";
			}

			return $"Hint {programHint}";
		}

		private static String GetInstalledRevitYear()
		{
			try
			{
				// Reads the 32-bit view of LocalMachine; a missing key gives null, which the ?.
				// check turns into an empty result.
				using (var registryKey = RegistryKey.OpenBaseKey(
						RegistryHive.LocalMachine,
						RegistryView.Registry32)
					.OpenSubKey(@"SOFTWARE\Autodesk\Revit"))
				{
					if (registryKey?.GetValue("ProgramHint") != null)
					{
						// A value that is not a 32-bit integer makes the cast throw; the catch
						// swallows that and any registry error, giving an empty string.
						var programHint = (Int32)registryKey.GetValue("ProgramHint");
						return GetRevitYear(programHint);
					}
				}
			}
			catch
			{
				// ignored
			}

			return String.Empty;
		}

		private static List<String> GetHardwareInfo()
		{
			var list =
				GetHardDisks();

			var revitRegistryKey = GetInstalledRevitYear();

			// An empty year is left out of the hardware list.
			if (revitRegistryKey != String.Empty)
			{
				list.Add(revitRegistryKey);
			}

			return list;
		}

		private static List<String> GetHardDisks()
		{
			var lista = new List<String>();

			try
			{
				// An empty machine name targets the local computer.
				using (var scsiKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "")
					.OpenSubKey(@"HARDWARE\DEVICEMAP\Scsi"))
				{
					if (scsiKey != null)
					{
						foreach (var portName in scsiKey.GetSubKeyNames())
						{
							if (!portName.StartsWith("Scsi Port", StringComparison.Ordinal))
							{
								continue;
							}

							var registryKey = scsiKey.OpenSubKey(portName);
							var driver = (String) registryKey?.GetValue("Driver", "");
							var type = registryKey?.GetValue("Type", "").ToString();

							String identifierValue;
							if (registryKey == null)
							{
								identifierValue = null;
							}
							else
							{
								identifierValue = registryKey.GetValue("Identifier", "").ToString();
							}

							var identifier = identifierValue;

							// Kept only when Type is nonempty and Identifier is exactly
							// "HARDDISK", giving entries like "Scsi Port 0: drv - 1".
							if (type == "" || identifier != "HARDDISK")
							{
								continue;
							}

							lista.Add($@"{portName}: {driver} - {type}");
						}
					}
				}
			}
			catch
			{
				// ignored
			}

			// If an exception stops the scan, entries collected before it are still returned.
			return lista;
		}
	}
}
