/*
 * Plain data-transfer types for article tracking, catalog entries (product groups, article
 * providers, modules, product lines, system types), flowpath selection and a monitoring ping. Each
 * type is a set of private fields behind public get/set properties, with no validation, events or
 * logic between them. Values are only stored and returned, so any rules about format or
 * consistency must be kept by the code that fills and reads them. Every accessor and constructor
 * is marked NoInlining, which stops the JIT from inlining it but does not change what it returns.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.TransferLayer;

namespace Melvemex.PlPlacer.TransferLayer
{
	/// <summary>
	/// Tracking data that pairs an article's identity with Language and Localization; nothing here
	/// converts it to or from DTOTrackingInfo, so copying between the two is done field by field by
	/// callers.
	/// </summary>
	public class DTOMCBTrackingInfo
	{
		private string articleNo;

		private string articleProvider;

		private string gln;

		private string gtin;

		private string language;

		private string localization;

		private string name;

		public string ArticleNo
		{
			// NoInlining keeps this getter a real call in JIT-compiled code; behaviour is the same
			// as a plain auto-property, and the same holds for every accessor below.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.articleNo;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.articleNo = value;
			}
		}



		public string ArticleProvider
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.articleProvider;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.articleProvider = value;
			}
		}



		/// <summary>
		/// GLN and GTIN are kept as strings, so leading zeros survive, but no length or check-digit
		/// rule is enforced here.
		/// </summary>
		public string GLN
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.gln;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.gln = value;
			}
		}



		public string GTIN
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.gtin;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.gtin = value;
			}
		}



		public string Language
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.language;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.language = value;
			}
		}



		public string Localization
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.localization;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.localization = value;
			}
		}



		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.name = value;
			}
		}

		/// <summary>
		/// The constructor does nothing, so every string property starts as null until set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DTOMCBTrackingInfo()
		{
		}
	}

	/// <summary>
	/// A named property with an optional rigidity and a subcategory label.
	/// </summary>
	public class DTOProperty
	{
		private string name;

		/// <summary>
		/// Nullable, so null means no rigidity was given, which stays distinct from an explicit 0.
		/// </summary>
		private int? rigidity;

		private string subcategory;

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.name = value;
			}
		}



		public int? Rigidity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.rigidity;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.rigidity = value;
			}
		}



		public string Subcategory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.subcategory;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.subcategory = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DTOProperty()
		{
		}
	}

	/// <summary>
	/// Shares ArticleNo, GLN, GTIN, Name and ArticleProvider with DTOMCBTrackingInfo but has no
	/// Language or Localization, and adds a product series and translated texts.
	/// </summary>
	public class DTOTrackingInfo
	{
		private string articleNo;

		private string gln;

		private string gtin;

		private string name;

		private string articleProvider;

		private string productSeries;

		private string productLineTranslated;

		/// <summary>
		/// NameTranslated is a separate field from Name; nothing derives one from the other, so
		/// either can be set while the other stays null.
		/// </summary>
		private string nameTranslated;

		public string ArticleNo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.articleNo;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.articleNo = value;
			}
		}



		public string GLN
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.gln;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.gln = value;
			}
		}



		public string GTIN
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.gtin;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.gtin = value;
			}
		}



		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.name = value;
			}
		}



		public string ArticleProvider
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.articleProvider;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.articleProvider = value;
			}
		}



		public string ProductSeries
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.productSeries;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.productSeries = value;
			}
		}



		public string ProductLineTranslated
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.productLineTranslated;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.productLineTranslated = value;
			}
		}



		public string NameTranslated
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.nameTranslated;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.nameTranslated = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DTOTrackingInfo()
		{
		}
	}

	/// <summary>
	/// Groups a chosen diameter description with a list of circular flowpaths and an autorouting
	/// container.
	/// </summary>
	public class DTOFlowpathInfo
	{
		private string selectedDiameterDescription;

		private IList<DTOCircularFlowpath> flowpaths;

		private TLOAutoroutingContainer autoroutingContainer;

		/// <summary>
		/// Only Flowpaths gets a starting value; SelectedDiameterDescription and
		/// AutoroutingContainer stay null until assigned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DTOFlowpathInfo()
		{
			// An empty list here lets callers Add items right after construction without a null
			// check.
			this.Flowpaths = new List<DTOCircularFlowpath>();
		}

		public string SelectedDiameterDescription
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.selectedDiameterDescription;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.selectedDiameterDescription = value;
			}
		}



		public IList<DTOCircularFlowpath> Flowpaths
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.flowpaths;
			}
			// The setter stores the given list reference as it is, so later changes made through
			// the caller's reference show up here, and assigning null makes Flowpaths null again.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.flowpaths = value;
			}
		}



		public TLOAutoroutingContainer AutoroutingContainer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.autoroutingContainer;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.autoroutingContainer = value;
			}
		}
	}

	/// <summary>
	/// A status snapshot; a new instance reports IsConnected as false and UsedMemory as null until
	/// both are set.
	/// </summary>
	public class DTOMonitoringPing
	{
		private bool isConnected;

		/// <summary>
		/// UsedMemory is a string rather than a number, so any unit or formatting comes from
		/// whoever sets it and readers must parse it themselves.
		/// </summary>
		private string usedMemory;



		public bool IsConnected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isConnected;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.isConnected = value;
			}
		}



		public string UsedMemory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.usedMemory;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.usedMemory = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DTOMonitoringPing()
		{
		}
	}

	/// <summary>
	/// A product group as a code plus its translated display name; sealed, so it cannot be
	/// subclassed.
	/// </summary>
	public sealed class DTOProductGroup
	{
		private string code;

		private string translatedName;

		public string Code
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.code;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.code = value;
			}
		}



		public string TranslatedName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.translatedName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.translatedName = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DTOProductGroup()
		{
		}
	}

	/// <summary>
	/// Unlike most types here it derives from DTO, so members inherited from that base are part of
	/// every instance as well.
	/// </summary>
	public sealed class DTOArticleProvider : DTO
	{
		private string availableLocalization;

		/// <summary>
		/// Both flags default to false, so a freshly built provider reads as not usable and not
		/// international-only until they are set.
		/// </summary>
		private bool canBeUsed;

		private bool isOnlyInternationalAvailable;

		private string name;

		public string AvailableLocalization
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.availableLocalization;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.availableLocalization = value;
			}
		}



		public bool CanBeUsed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.canBeUsed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.canBeUsed = value;
			}
		}



		public bool IsOnlyInternationalAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isOnlyInternationalAvailable;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.isOnlyInternationalAvailable = value;
			}
		}



		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.name = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DTOArticleProvider()
		{
		}
	}

	/// <summary>
	/// A module as an internal name plus a translated name, referenced by DTOProductLine.
	/// </summary>
	public sealed class DTOModule
	{
		private string name;

		private string translatedName;

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.name = value;
			}
		}



		public string TranslatedName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.translatedName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.translatedName = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DTOModule()
		{
		}
	}

	/// <summary>
	/// The provider is held as a plain string, not as a DTOArticleProvider, so linking a product
	/// line to its provider means comparing strings.
	/// </summary>
	public sealed class DTOProductLine : DTO
	{
		private string articleProvider;

		private bool isProductLineOnlyInternationalAvailable;

		/// <summary>
		/// Module and ModuleCode are set on their own; nothing keeps ModuleCode in step with
		/// Module, and Module may be null while ModuleCode holds a value or the other way round.
		/// </summary>
		private DTOModule module;

		private string moduleCode;

		private string translatedName;

		public string ArticleProvider
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.articleProvider;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.articleProvider = value;
			}
		}



		/// <summary>
		/// Defaults to false, so a product line counts as not international-only unless this is
		/// set.
		/// </summary>
		public bool IsProductLineOnlyInternationalAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isProductLineOnlyInternationalAvailable;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.isProductLineOnlyInternationalAvailable = value;
			}
		}



		public DTOModule Module
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.module;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.module = value;
			}
		}



		public string ModuleCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.moduleCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.moduleCode = value;
			}
		}



		public string TranslatedName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.translatedName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.translatedName = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DTOProductLine()
		{
		}
	}

	/// <summary>
	/// A system type that carries only a name, null until set.
	/// </summary>
	public sealed class DTOSystemType
	{
		private string name;

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.name = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DTOSystemType()
		{
		}
	}
}
