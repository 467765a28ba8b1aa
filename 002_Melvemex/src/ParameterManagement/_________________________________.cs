/*
 * Temporarily points the Revit application at a shared parameter file obtained from
 * SharedParameters.SharedParameterFile, reads its external definitions, and refers to parameters
 * by shared entry, built-in id or name. SharedParameterRegistry is a process-wide instance set by
 * Initialize; its definition lists are each filled once, on first access, through a
 * SharedParameterFileScope and then cached. The scope saves the application's current shared
 * parameter filename in Apply and puts it back in Dispose, so every read sits inside a using
 * block. ParameterReference holds exactly one of three identities and compares and hashes by that
 * identity alone.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;

using Localization;
using Validation;

namespace ParameterManagement
{
	/// <summary>
	///     Revit application tarafından oluşturulan paylaşılan parametreleri barındırır.
	///     <para>Singletone desenindedir.</para>
	///     <para>Singleton deseninde bir sınıf yalnızca bir örnek oluşturulmasına izin verir.</para>
	/// </summary>
	public class SharedParameterRegistry
    {
        /// <summary>
        /// Stays null until Initialize runs; each Initialize call replaces it with a new registry
        /// whose caches start empty.
        /// </summary>
        static SharedParameterRegistry
	     instance;

        /// <summary>
        /// Initialize must have been called first; otherwise the null field is handed to
        /// Threshold.NotNull before being returned.
        /// </summary>
        static public SharedParameterRegistry Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                Threshold.NotNull(instance, StringTable.Get(228182));
                return instance;
            }
        }

		/// <summary>
		///     Revit uygulamasının özellikleri
		/// </summary>
        readonly ControlledApplication
			application;

        /// <summary>
        /// Both lists stay null until their property is first read; after that the cached list is
        /// returned and the file is not read again.
        /// </summary>
        ReadOnlyCollection<ExternalDefinition>
			sharedDefinitions,
			lookupDefinitions;

        internal ControlledApplication Application
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return application;
            }
        }

        /// <summary>
        /// Builds the list lazily: the first read swaps in the temporary shared parameter file,
        /// collects definitions, and the using block restores the original filename even if the
        /// query throws.
        /// </summary>
        public ReadOnlyCollection<ExternalDefinition> SharedDefinitions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (null == sharedDefinitions)
                {
                    using (SharedParameterFileScope a = new SharedParameterFileScope(application))
                    {
                        // Apply must come before DefinitionFile, whose getter requires the
                        // temporary filename that Apply records.
                        a.Apply();
                        // Flattens every group's definitions and keeps only ExternalDefinition
                        // items; ToList materializes them before Dispose clears the scope's
                        // definition file.
                        sharedDefinitions
                         =
                          a.DefinitionFile.Groups.
                           SelectMany(DefinitionGroup => DefinitionGroup.Definitions).
                            OfType<ExternalDefinition>().
                             ToList().
                              AsReadOnly();
                    }
                }

                return sharedDefinitions;
            }
        }

        /// <summary>
        /// Filled the same way as SharedDefinitions but cached in its own field, so the first read
        /// of each property opens the file separately.
        /// </summary>
        public ReadOnlyCollection<ExternalDefinition> LookupDefinitions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (null == lookupDefinitions)
                {
                    using (SharedParameterFileScope a = new SharedParameterFileScope(application))
                    {
                        a.Apply();
                        lookupDefinitions
                         =
                          a.DefinitionFile.Groups.
                           SelectMany(DefinitionGroup => DefinitionGroup.Definitions).
                            OfType<ExternalDefinition>().
                             ToList().
                              AsReadOnly();
                    }
                }

                return lookupDefinitions;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        SharedParameterRegistry(ControlledApplication a)
        {
            application
             =
			   a;
        }

        /// <summary>
        /// Must be called before Instance is read; the application passed in is the one whose
        /// SharedParametersFilename later scopes swap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void Initialize(ControlledApplication a)
        {
            instance = new SharedParameterRegistry(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SharedDefinition
         FindDefinition(Guid a)
        {
            Guid guid;
            {
                guid = a;
            }

            // Searches LookupDefinitions by GUID, which loads the file on first use; when nothing
            // matches, FirstOrDefault yields null and that null is what SharedDefinition receives.
            return
              new
               SharedDefinition
                (
				 LookupDefinitions.FirstOrDefault(item => item.GUID.Equals(guid))
                );
        }
    }


    /// <summary>
    /// Each constructor sets exactly one of the three identity fields, leaving the other two at
    /// null or INVALID, so the Is properties tell which form an instance has.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{" + nameof(DebuggerDisplay) + "}")]
    public class ParameterReference : IEquatable<ParameterReference>
    {
        private SharedParameterCatalog.Entry sharedParameter;

        private BuiltInParameter
         builtInParameter = BuiltInParameter.INVALID;

        private string
         name;

        public SharedParameterCatalog.Entry SharedParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return sharedParameter;
            }
        }

        public BuiltInParameter BuiltIn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return builtInParameter;
            }
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return name;
            }
        }

        public bool IsSharedParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (null != sharedParameter);
            }
        }

        public bool IsBuiltInParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return BuiltInParameter.INVALID != builtInParameter;
            }
        }

        public bool IsNamed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (null != name);
            }
        }

        /// <summary>
        /// Checks the shared entry first, then the built-in id, then the name, and returns null
        /// when none is set.
        /// </summary>
        private object DebuggerDisplay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (!IsSharedParameter)
                {
                    if (!IsBuiltInParameter)
                    {
                        if (!IsNamed)
                        {
                            return null;
                        }
                        return Name;
                    }
                    // For example, a reference made from a built-in id shows as
                    // "BuiltInParameter|Id:" followed by the enum member's name.
                    return typeof(BuiltInParameter).Name + "|Id:" + BuiltIn.ToString();
                }
                return string.Concat(new object[]
                {
                    typeof(SharedParameterCatalog.Entry).Name,
                    StringTable.Get(28634),
                    SharedParameter.GetName(),
                    StringTable.Get(228204),
                    SharedParameter.GetGuid()
                });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParameterReference(SharedParameterCatalog.Entry a)
        {
            Threshold.NotNull(a, StringTable.Get(228214));

            sharedParameter
             =
              a;
        }

        /// <summary>
        /// INVALID is rejected because the class uses it to mean "no built-in id".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParameterReference(BuiltInParameter a)
        {
            Threshold.True(BuiltInParameter.INVALID != a);

            builtInParameter
			 =
			  a;
        }

        /// <summary>
        /// Passed to both the null check and the blank check, so only a non-empty, non-blank name
        /// is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParameterReference(string a)
        {
            Threshold.NotNull(a, StringTable.Get(30820));
            Threshold.NotBlank(a);

            name
			= a;
        }


        #region Eşitlik

        /// <summary>
        /// Any argument that is not a ParameterReference becomes null through the as-cast, so the
        /// typed overload returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object a)
        {
            ParameterReference b
             =
			  (a as ParameterReference);

            return Equals(b);
        }

        /// <summary>
        /// Two references are equal only when they share the same kind of identity and it matches;
        /// a named reference "Width" never equals a built-in one, even if that parameter is called
        /// Width.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(ParameterReference a)
        {
            if (null != a)
            {
                // Shared entries are compared with ==, and only when both sides hold one.
                if (!(null != sharedParameter
                      && null != a.sharedParameter
                      && sharedParameter == a.sharedParameter))
                {
                    // Built-in ids match only if both are valid and identical; otherwise the
                    // comparison falls through to names.
                    if (BuiltInParameter.INVALID == builtInParameter
                        || BuiltInParameter.INVALID == a.builtInParameter
                        || builtInParameter != a.builtInParameter)
                    {
                        // Names are compared case-sensitively with ordinal rules, so "Width" and
                        // "width" differ.
                        return
                         null != name
                         &&
                         null != a.name
                         &&
                         string.Equals
                          (name, a.name, StringComparison.Ordinal);
                    }
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Hashes by the same priority Equals uses, so equal references, which always hold the same
        /// kind of identity, get the same hash.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            if (null != sharedParameter)
            {
                return sharedParameter.GetHashCode();
            }
            else
            if (BuiltInParameter.INVALID != builtInParameter)
            {
                return builtInParameter.GetHashCode();
            }
            else
            {
                if (null != name)
                {
                    return name.GetHashCode();
                }
                else
                {
                    // Reached only if no identity field is set, which none of the constructors
                    // allows.
                    return -1;
                }
            }
        }

        #endregion

    }


    /// <summary>
    ///     Paylaşılan parametrelere erişimi kolaylaştırır.
    /// </summary>
    public class SharedParameterFileScope : IDisposable
    {
        /// <summary>
        /// Holds the application's filename from before Apply; being non-null also marks the scope
        /// as applied.
        /// </summary>
        private string
         originalFileName;

        private string
         temporaryFileName;

        private ControlledApplication
         application;

        private DefinitionFile
         definitionFile;

        /// <summary>
        /// Opens the file lazily through the application, which by then points at the temporary
        /// filename; reading it before Apply does not get past the temporary filename check.
        /// </summary>
        public DefinitionFile DefinitionFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (null == definitionFile)
                {
                    Threshold.NotNull(temporaryFileName, StringTable.Get(228248));
                    definitionFile
                     =
				      application.OpenSharedParameterFile();
                }

			    return definitionFile;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SharedParameterFileScope(ControlledApplication a)
        {
            application
             =
              a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        ~SharedParameterFileScope()
        {
        }

        /// <summary>
        /// Passes originalFileName to Threshold.Null first, so Apply is not meant to run twice
        /// without a Dispose in between.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Apply()
        {
            Threshold.Null(originalFileName);

            originalFileName
             =
              application.SharedParametersFilename;

            // The temporary path comes from the shared SharedParameters.SharedParameterFile
            // instance's file.
            temporaryFileName
             =
              SharedParameters.SharedParameterFile.GetInstance().GetSharedParameterFile().FullName;

            application.SharedParametersFilename
             =
              temporaryFileName;
		}

		/// <summary>
		/// Does nothing unless Apply ran, and clears both filenames afterwards, so a second Dispose
		/// is harmless and the scope can be applied again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            if (null != temporaryFileName)
            {
                // Drops the cached DefinitionFile so a later read reopens whichever file is
                // current then, not the temporary one.
                definitionFile
                 = null;

				application.
                    SharedParametersFilename
                     = originalFileName;

                originalFileName = null;
                temporaryFileName = null;
            }
        }
    }
}
