namespace RevitModelTools
{
	/// <summary>
	/// Holds the inputs of one command run: the host application handles, command name, an image
	/// and an ordered list of named properties. Values are set only through the constructor, so a
	/// caller cannot swap one field alone after construction.
	/// </summary>
	public class MirinorCommandData
	{
		private Autodesk.Revit.UI.UIApplication _uiApplication;

		private Autodesk.Revit.UI.UIControlledApplication _uiControlledApplication;

		private string _commandName;

		private System.Drawing.Bitmap _image;

		private System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> _properties;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public Autodesk.Revit.UI.UIApplication GetUIApplication()
		{
			return this._uiApplication;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private void SetUIApplication(Autodesk.Revit.UI.UIApplication value)
		{
			this._uiApplication = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public Autodesk.Revit.UI.UIControlledApplication GetUIControlledApplication()
		{
			return this._uiControlledApplication;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private void SetUIControlledApplication(Autodesk.Revit.UI.UIControlledApplication value)
		{
			this._uiControlledApplication = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public string GetCommandName()
		{
			return this._commandName;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private void SetCommandName(string value)
		{
			this._commandName = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public System.Drawing.Bitmap GetImage()
		{
			return this._image;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private void SetImage(System.Drawing.Bitmap value)
		{
			this._image = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> GetProperties()
		{
			// Returns the list itself, not a copy, so inserting into it changes what every holder
			// of this instance sees.
			return this._properties;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private void SetProperties(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> value)
		{
			this._properties = value;
		}

		/// <summary>
		/// Either application handle may be null; consumers pick whichever is present. Nothing here
		/// checks the name or the property list, so both may arrive null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MirinorCommandData(Autodesk.Revit.UI.UIApplication uiApplication, Autodesk.Revit.UI.UIControlledApplication uiControlledApplication, string commandName, System.Drawing.Bitmap image, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> properties)
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			this.SetUIApplication(uiApplication);
			this.SetUIControlledApplication(uiControlledApplication);
			this.SetCommandName(commandName);
			this.SetImage(image);
			this.SetProperties(properties);
		}
	}
}
