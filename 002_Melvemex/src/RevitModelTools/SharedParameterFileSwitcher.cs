/*
 * Temporarily points the Revit application at a generated shared parameter file and restores the
 * previous file name afterwards. SetDaltavoSharedParameterFile saves the current name and
 * switches, DaltavoSharedParameterFile opens the switched file lazily, and Dispose undoes the
 * switch.
 */
using System;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using ContractCheck = BrarivoPlPlacer.Validation.Validations;

namespace RevitModelTools
{
	public class SharedParameterFileSwitcher : IDisposable
	{
		private string activeFileName;

		private string generatedFileName;

		private Application appCon;

		private DefinitionFile daltavoSharedParameterFile;

		/// <summary>
		/// Opened lazily on first access, which requires SetDaltavoSharedParameterFile to have been
		/// called first.
		/// </summary>
		public DefinitionFile DaltavoSharedParameterFile
		{
			get
			{
				if (null == daltavoSharedParameterFile)
				{
					// OpenSharedParameterFile opens whatever file the application currently names,
					// so this check makes sure the switch has happened first.
					ContractCheck.IsNotNull(this.generatedFileName, "generatedFileName!=null");
					daltavoSharedParameterFile = appCon.OpenSharedParameterFile();
				}
				return daltavoSharedParameterFile;
			}
		}

		public SharedParameterFileSwitcher(Application application)
		{
			RuntimeInitializer.Initialize();
			appCon = application;
		}

		~SharedParameterFileSwitcher()
		{
		}

		public void SetDaltavoSharedParameterFile()
		{
			// Requires that no switch is active, so a second call without a Dispose in between
			// fails the check instead of overwriting the saved name.
			ContractCheck.IsNull(this.activeFileName);
			activeFileName = appCon.SharedParametersFilename;
			generatedFileName = SharedParameters.SharedParameterFile.GetInstance().GetSharedParameterFile().FullName;
			appCon.SharedParametersFilename = generatedFileName;
		}

		public void Dispose()
		{
			// Only undoes a switch that was made, so without the set call Dispose changes nothing.
			if (generatedFileName != null)
			{
				// Drops the cached file, and because of the check in the property, reopening it
				// needs another set call.
				daltavoSharedParameterFile = null;
				appCon.SharedParametersFilename = activeFileName;
				// Clearing both names lets the switch be made again, and a second Dispose does
				// nothing.
				activeFileName = null;
				generatedFileName = null;
			}
		}
	}
}
