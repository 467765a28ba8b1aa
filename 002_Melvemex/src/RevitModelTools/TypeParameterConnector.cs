using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using Melvemex.MiriNor.Shared.Revit.BL.General;

namespace RevitModelTools
{
	/// <summary><para>This class provides a connection between a standard Revit parameter of an type and an abstract
	/// geometry dependent parameter</para>
	/// 
	/// <para>See <see cref="FamilyParameterDefinition"/> for more information about these abstract
	/// geometry dependent parameters in general</para></summary>
	public class TypeParameterConnector
	{
		/// <summary>The type which is used as an access to a standard Revit parameter's value</summary>
		private FamilySymbol familySymbol;
		/// <summary>
		/// This list is filled on first use when the constructor without instances was called, and
		/// is then reused. A list given to the other constructor is kept as is.
		/// </summary>
		private List<FamilyInstance> instances;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private List<FamilyInstance> GetInstances()
		{
			if (instances == null)
			{
				// The list is fetched only once and cached, so instances added to the model after
				// the first call are not seen by this object.
				instances = FamilySymbolQueries.GetInstances(familySymbol).ToList();
			}

			return instances;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TypeParameterConnector(FamilySymbol symbol)
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();

			familySymbol = symbol;

			ParameterExistenceItem.InitializeRevitVersion(symbol.Document.Application);
		}

		/// <summary>This overload of the constructor takes the already known instances of the given type</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TypeParameterConnector(FamilySymbol symbol, List<FamilyInstance> symbolInstances) : this(symbol)
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			// This runs after the chained constructor, so the caller's list replaces the null
			// field, and the lazy lookup never runs unless the list passed in is null.
			instances = symbolInstances;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object GetParameterValue(FamilyParameterDefinition abstractParameter, ParameterExistenceItem existence)
		{
			object obj = null;
			Parameter parameter = null;

			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.False(existence.Is(EParameterExistence.Undefined));
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.False(existence.Is(EParameterExistence.DoesNotExist));

			// Get paramater retrieval mode
			bool isInstanceParam = abstractParameter.IsInstance() && !existence.Is(EParameterExistence.Differs_IsInstance) && !existence.Is(EParameterExistence.Differs_IsInstanceAndBuiltInParameter) && !existence.Is(EParameterExistence.Differs_IsInstanceAndIdentification) || (!abstractParameter.IsInstance() && (existence.Is(EParameterExistence.Differs_IsInstance) || existence.Is(EParameterExistence.Differs_IsInstanceAndBuiltInParameter) || existence.Is(EParameterExistence.Differs_IsInstanceAndIdentification)));

			FamilyInstance instance = null;

			if (isInstanceParam)
			{
				//
				// Get first instance of type
				//
				// The type must have at least 1 instance, because otherwise the instance parameter
				// cannot be found
				//

				instance = GetInstances().FirstOrDefault();
			}

			// This uses the same choice between the loose and strict lookups as
			// InstanceParameterConnector, with the first instance standing in for the type's
			// instances.
			if (existence.DiffersInIdentification())
			{
				//
				// The abstract parameter is broken
				//

				if (isInstanceParam)
				{
					if (instance != null)
					{
						parameter = abstractParameter.GetParameterByName(instance);
					}
				}
				else
				{
					parameter = abstractParameter.GetParameterByName(familySymbol);
				}
			}
			else
			{
				//
				// The abstract parameter is valid
				//

				if (isInstanceParam)
				{
					if (instance != null)
					{
						parameter = abstractParameter.GetParameter(instance);
					}
				}
				else
				{
					parameter = abstractParameter.GetParameter(familySymbol);
				}
			}

			if (parameter != null)
			{
				obj = ParameterValueHelpers.GetValue(parameter);
			}

			return obj;
		}
	}
}
