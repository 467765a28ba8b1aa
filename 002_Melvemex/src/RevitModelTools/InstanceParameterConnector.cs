using Autodesk.Revit.DB;

using Melvemex.MiriNor.Shared.Revit.BL.General;

namespace RevitModelTools
{
	/// <summary><para>This class provides a connection between a standard Revit parameter of an instance and an abstract
	/// geometry dependent parameter</para>
	/// 
	/// <para>See <see cref="FamilyParameterDefinition"/> for more information about these abstract
	/// geometry dependentant parameters in general</para></summary>
	public class InstanceParameterConnector
	{
		/// <summary>The instance which is used as an access to a standard Revit parameter's value</summary>
		private FamilyInstance familyInstance;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InstanceParameterConnector(FamilyInstance instance)
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();

			familyInstance = instance;

			ParameterExistenceItem.InitializeRevitVersion(instance.Document.Application);
		}

		/// <summary>
		/// Checks are tried in a fixed order: the strict lookup on the expected owner, then the
		/// strict lookup on the other owner (instance versus type), then the loose lookup on the
		/// expected owner, then the loose lookup on the other owner. The first hit decides the
		/// result, so a strict match on the wrong owner wins over a loose match on the right one.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ParameterExistenceItem GetParameterExistence(FamilyParameterDefinition abstractParameter)
		{
			EParameterExistence existence = EParameterExistence.Undefined;

			if (abstractParameter.IsInstance())
			{
				//
				// Is an instance parameter
				//

				Parameter parameter = abstractParameter.GetParameter(familyInstance);
				if (parameter != null)
				{
					//
					// An instance parameter already exists with a given name
					//

					if (parameter.Definition.ParameterType != abstractParameter.GetParameterType())
					{
						existence = EParameterExistence.Differs_DataType;
					}
					else if (parameter.IsReadOnly != abstractParameter.IsReadOnly())
					{
						existence = EParameterExistence.Differs_IsReadonly;
					}
					else
					{
						existence = EParameterExistence.Exists;
					}
				}
				else
				{
					// No matching instance parameter exists, so look for the same name on the
					// type. A hit there means the parameter is found, but on the other owner.
					parameter = abstractParameter.GetParameter(familyInstance.Symbol);
					if (parameter != null)
					{
						existence = EParameterExistence.Differs_IsInstance;
					}
					else
					{
						// The loose lookup also finds parameters that the strict lookup rejects,
						// so a hit here means the name exists but the parameter is not of the
						// expected kind.
						parameter = abstractParameter.GetParameterByName(familyInstance);
						if (parameter != null)
						{
							// Built-in parameters get their own result so callers can tell them
							// apart from other mismatches, such as shared parameters.
							if (DefinitionHelpers.IsBuiltInParameter(parameter.Definition))
							{
								existence = EParameterExistence.Differs_IsBuiltInParameter;
							}
							else
							{
								existence = EParameterExistence.Differs_Identification;
							}
						}
						else
						{
							// This is the last fallback: a loose match on the type for an abstract
							// instance parameter, so both the owner and the kind differ.
							parameter = abstractParameter.GetParameterByName(familyInstance.Symbol);
							if (parameter != null)
							{
								if (DefinitionHelpers.IsBuiltInParameter(parameter.Definition))
								{
									existence = EParameterExistence.Differs_IsInstanceAndBuiltInParameter;
								}
								else
								{
									existence = EParameterExistence.Differs_IsInstanceAndIdentification;
								}
							}
							else
							{
								// The name is not found in any of the four lookups.
								existence = EParameterExistence.DoesNotExist;
							}
						}
					}
				}
			}
			else
			{
				//
				// Is a type parameter
				//

				Parameter parameter = abstractParameter.GetParameter(familyInstance.Symbol);
				if (parameter != null)
				{
					//
					// A type parameter already exists with a given name
					//

					if (parameter.Definition.ParameterType != abstractParameter.GetParameterType())
					{
						existence = EParameterExistence.Differs_DataType;
					}
					else if (parameter.IsReadOnly != abstractParameter.IsReadOnly())
					{
						existence = EParameterExistence.Differs_IsReadonly;
					}
					else
					{
						existence = EParameterExistence.Exists;
					}
				}
				else
				{
					parameter = abstractParameter.GetParameter(familyInstance);
					if (parameter != null)
					{
						existence = EParameterExistence.Differs_IsInstance;
					}
					else
					{
						parameter = abstractParameter.GetParameterByName(familyInstance.Symbol);
						if (parameter != null)
						{
							if (DefinitionHelpers.IsBuiltInParameter(parameter.Definition))
							{
								existence = EParameterExistence.Differs_IsBuiltInParameter;
							}
							else
							{
								existence = EParameterExistence.Differs_Identification;
							}
						}
						else
						{
							parameter = abstractParameter.GetParameterByName(familyInstance);
							if (parameter != null)
							{
								if (DefinitionHelpers.IsBuiltInParameter(parameter.Definition))
								{
									existence = EParameterExistence.Differs_IsInstanceAndBuiltInParameter;
								}
								else
								{
									existence = EParameterExistence.Differs_IsInstanceAndIdentification;
								}
							}
							else
							{
								existence = EParameterExistence.DoesNotExist;
							}
						}
					}
				}
			}

			return ParameterExistenceItem.FromExistence(existence);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object GetParameterValue(FamilyParameterDefinition abstractParameter, ParameterExistenceItem existence)
		{
			object obj = null;
			Parameter parameter = null;

			// Callers must only ask for a value after the parameter has been found in some form.
			// Undefined and DoesNotExist are rejected.
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.False(existence.Is(EParameterExistence.Undefined));
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.False(existence.Is(EParameterExistence.DoesNotExist));

			// Get paramater retrieval mode
			bool isInstanceParam = abstractParameter.IsInstance() && !existence.Is(EParameterExistence.Differs_IsInstance) && !existence.Is(EParameterExistence.Differs_IsInstanceAndBuiltInParameter) && !existence.Is(EParameterExistence.Differs_IsInstanceAndIdentification) || (!abstractParameter.IsInstance() && (existence.Is(EParameterExistence.Differs_IsInstance) || existence.Is(EParameterExistence.Differs_IsInstanceAndBuiltInParameter) || existence.Is(EParameterExistence.Differs_IsInstanceAndIdentification)));

			// For a broken abstract parameter, the loose lookup is used, because the strict lookup
			// would reject the very parameter that caused the mismatch.
			if (existence.DiffersInIdentification())
			{
				//
				// The abstract parameter is broken
				//

				if (isInstanceParam)
				{
					parameter = abstractParameter.GetParameterByName(familyInstance);
				}
				else
				{
					parameter = abstractParameter.GetParameterByName(familyInstance.Symbol);
				}
			}
			else
			{
				//
				// The abstract parameter is valid
				//

				if (isInstanceParam)
				{
					parameter = abstractParameter.GetParameter(familyInstance);
				}
				else
				{
					parameter = abstractParameter.GetParameter(familyInstance.Symbol);
				}
			}

			// The result stays null when no parameter is found on the chosen owner, even if the
			// check for whether it exists succeeded earlier.
			if (parameter != null)
			{
				obj = ParameterValueHelpers.GetValue(parameter);
			}

			return obj;
		}
	}
}
