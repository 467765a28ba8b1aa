/*
 * Holds the state of one entry in a used-parts list: text, description, quantity, enabled flag,
 * image-binding values and a bendable flag. The bendable flag changes the entry's key to one
 * shared string-table value, and the item also exposes a bendable symbol image and a translated
 * bendable message. The symbol and the message are rebuilt on every read and never cached. The
 * symbol is loaded from an embedded resource of this assembly, and the message resolves the
 * translation and settings services each time.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using PlPlacer.Imaging;
using PlPlacer.Resources;
using PlPlacer.Runtime;
using PlPlacer.Services;
using PlPlacer.Settings;
using PlPlacer.Translation;

namespace PlPlacer.UsedParts
{
	public class UsedPartItem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UsedPartItem()
		{
			ModuleGuard.Initialize();
			// ImageBinding starts as an empty string, while Text and Description start as null.
			this._imageBinding = string.Empty;
		}

		public ImageSource BendableSymbol
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.LoadBendableSymbol();
			}
		}

		public string ImageBinding
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._imageBinding;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._imageBinding = value;
			}
		}

		public bool ImageBindingBehind
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._imageBindingBehind;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._imageBindingBehind = value;
			}
		}

		public bool IsEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._isEnabled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._isEnabled = value;
			}
		}

		public string Key
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Every bendable item returns the same fixed key, so they all collapse to one key.
				// Other items use Text, which can be null if it was never set.
				if (this.GetIsBendable())
				{
					return StringTable.Get(5496);
				}
				return this.Text;
			}
		}

		/// <summary>
		/// Bendable state, quantity and description are read and written through get/set method
		/// pairs, not properties.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsBendable()
		{
			return this._isBendable;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsBendable(bool value)
		{
			this._isBendable = value;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int? GetQuantity()
		{
			return this._quantity;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetQuantity(int? value)
		{
			this._quantity = value;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetDescription()
		{
			return this._description;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDescription(string value)
		{
			this._description = value;
		}

		public string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._text = value;
			}
		}

		public string BendableMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Each read resolves both services again and translates with the current language,
				// so a language change shows up on the next read.
				return ServiceLocator.GetDefault().GetService<ITranslationManager>(StringTable.Get(1718)).Translate(1347420326,
					ServiceLocator.GetDefault().GetService<ISettingsManager>(StringTable.Get(1718)).Language);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ImageSource LoadBendableSymbol()
		{
			// GetExecutingAssembly returns the assembly that contains this code.
			// GetManifestResourceStream returns null when no embedded resource has the given name.
			var executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			var resourcePath = StringTable.Get(5508);
			return ImageHelper.LoadImage(executingAssembly.GetManifestResourceStream(resourcePath));
		}

		private string _imageBinding;

		private bool _imageBindingBehind;

		private bool _isEnabled;

		private bool _isBendable;

		/// <summary>
		/// A null quantity means no quantity has been set.
		/// </summary>
		private int? _quantity;

		private string _description;

		private string _text;
	}
}
