/*
 * Builds Revit family-load callbacks that decide, when a family being loaded already exists in the
 * document, whether the load goes ahead and whether the existing parameter values are overwritten.
 * Each static factory method wraps one overwrite policy in a nested FamilyLoadOptions, which
 * stores that policy at construction. Both Revit callbacks route through ShouldOverwrite, and only
 * the Ask policy reaches AskOverwrite, which shows a modal Yes/No box. OnFamilyFound also consults
 * ShouldLoadFamily, while OnSharedFamilyFound loads shared families from the family being loaded.
 */
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Melvemex.RevitPLiP.Platform;
using MessageBox = System.Windows.MessageBox;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;
using MessageBoxResult = System.Windows.MessageBoxResult;

namespace PlPlacer
{
    public class FamilyLoadOptionsFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IFamilyLoadOptions CreateNotFamilyInUse()
        {
            // Overwrites parameter values only when the existing family is not placed in the
            // model; for example, familyInUse true gives overwrite false while the load still
            // proceeds.
            return new FamilyLoadOptions(
                FamilyLoadOptionsOverwriteType.NotFamilyInUse);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IFamilyLoadOptions CreateNever()
        {
            return new FamilyLoadOptions( 
                FamilyLoadOptionsOverwriteType.Never);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IFamilyLoadOptions CreateAlways()
        {
            return new FamilyLoadOptions( 
                FamilyLoadOptionsOverwriteType.Always);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IFamilyLoadOptions CreateAsk()
        {
            return new FamilyLoadOptions( 
                FamilyLoadOptionsOverwriteType.Ask);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IFamilyLoadOptions CreateNeverOverwriteParametersAndFamily()
        {
            // Under this policy ShouldOverwrite falls to its default of false and ShouldLoadFamily
            // returns false, so OnFamilyFound declines the load.
            return new FamilyLoadOptions( 
                FamilyLoadOptionsOverwriteType.NeverOverwriteParmatersAndFamily);
        }
        public class
            FamilyLoadOptions : IFamilyLoadOptions
        {
            /// <summary>
            /// Set once in the constructor; every callback decision branches on it.
            /// </summary>
            private readonly FamilyLoadOptionsOverwriteType _overwriteType;
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool OnFamilyFound(bool
                familyInUse,out bool overwriteParameterValues)
            {
                // Passes false for isSharedFamily, so in Ask mode the dialog shows the non-shared
                // message.
                var overwrite = ShouldOverwrite(
                    familyInUse, false);
                overwriteParameterValues = overwrite;
                // In Ask mode the user's single answer decides both the load and the parameter
                // overwrite, so answering No cancels the load rather than only keeping the old
                // values.
                if (_overwriteType !=
                    FamilyLoadOptionsOverwriteType.Ask)
                {
                    return ShouldLoadFamily();
                }
                return overwrite;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public FamilyLoadOptions(
                FamilyLoadOptionsOverwriteType overwriteType)
            {
                _overwriteType = overwriteType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private bool ShouldLoadFamily()
            {
                // Loading is the default; only the NeverOverwriteParmatersAndFamily policy turns
                // it off.
                var load = true;
                var overwriteType =
                    _overwriteType;
                switch (overwriteType)
                {
                    case FamilyLoadOptionsOverwriteType
                        .NeverOverwriteParmatersAndFamily:
                        load = false;
                        break;
                }
                return load;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private bool ShouldOverwrite(bool
                familyInUse,
                bool isSharedFamily)
            {
                bool overwrite;
                switch (_overwriteType)
                {
                    case FamilyLoadOptionsOverwriteType.Always:
                        overwrite = true;
                        break;

                    case FamilyLoadOptionsOverwriteType.Never:
                        overwrite = false;
                        break;

                    case FamilyLoadOptionsOverwriteType.NotFamilyInUse:
                        // A family already in use keeps its current parameter values; an unused
                        // one gets overwritten.
                        overwrite = !familyInUse;
                        break;

                    case FamilyLoadOptionsOverwriteType.Ask:
                        overwrite = AskOverwrite(
                            isSharedFamily);
                        break;

                    // Covers NeverOverwriteParmatersAndFamily and any other enum value, which all
                    // mean no overwrite.
                    default:
                        overwrite = false;
                        break;
                }
                return overwrite;
            }
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            private bool AskOverwrite(
                bool isSharedFamily)
            {
                // The title and both message texts come from StringResources by numeric id, and
                // the message id depends on whether the family is shared.
                string title =
                    StringResources.Instance.GetString(
                        1095761946);
                string message = isSharedFamily
                    ? StringResources.Instance.GetString(1095761945)
                    : StringResources.Instance.GetString(
                        1095761932);
                MessageBoxButton buttons = MessageBoxButton.YesNo;
                MessageBoxResult result = MessageBox.Show(message, title, 
                    buttons, MessageBoxImage.Exclamation);
                // Only Yes returns true, so No leads to no overwrite.
                if (result == MessageBoxResult.Yes)
                {
                    return true;
                }
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool OnSharedFamilyFound(
                Family familyInAssembly, 
                bool familyInUse,
                out FamilySource source,
                out bool overwriteParameterValues)
            {
                // Shared families are taken from the family being loaded.
                source = FamilySource.Family;
                bool overwrite = ShouldOverwrite(familyInUse, true);
                overwriteParameterValues = overwrite;
                // Returns true whatever the policy, so shared families always load, even under
                // NeverOverwriteParmatersAndFamily; only the overwrite flag varies.
                return true;
            }
        }
    }
}
