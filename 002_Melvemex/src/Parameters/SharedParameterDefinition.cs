/*
 * Ties a parameter identifier that must name a shared parameter to its external definition, which
 * is looked up in the shared parameter registry by GUID and cached on first success. Element and
 * family lookups go either by that GUID or by the definition's name, and adding a family parameter
 * needs the definition. Equality and hashing depend only on the shared parameter entry.
 */
using System;
using Autodesk.Revit.DB;
using Melvemex.Shared.General.Exceptions;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using ParameterManagement;
using BrarivoPlPlacer.Extensions;
using ExternalDefinitionInfo = ParameterManagement.SharedDefinition;
using ParameterIdentifier = ParameterManagement.ParameterReference;

namespace Parameters;

public class SharedParameterDefinition : ParameterDefinition, IEquatable<SharedParameterDefinition>
{
    /// <summary>
    /// Stays null until a registry lookup returns an entry with a non-null Definition.
    /// </summary>
    ExternalDefinitionInfo externalDefinition;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public SharedParameterCatalog.Entry GetSharedParameter()
    {
        // The constructor asserts the same condition on its identifier.
        Guard.Assert.True(GetIdentifier().IsSharedParameter);

        return GetIdentifier().SharedParameter;
    }

    ExternalDefinitionInfo DaltavoExternalDefinition
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            bool num = externalDefinition == null;
            
            if (num)
            {
                // A registry result whose Definition is null is dropped. Because null is not
                // cached, every later access repeats the lookup until one succeeds.
                externalDefinition = SharedParameterRegistry.Instance.FindDefinition(GetSharedParameter().GetGuid()) is { Definition: not null } found ? found : null;
            }
            
            return externalDefinition;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override ParameterType GetParameterType()
    {
        // No null check here, unlike Name: if the GUID has no match in the shared parameter file,
        // this line throws a NullReferenceException instead of the EDaltavoException.
        return ((Definition)DaltavoExternalDefinition.GetDefinition()).ParameterType;
    }

    /// <inheritdoc />
    public override string Name
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            bool flag = DaltavoExternalDefinition is null;
            if (flag)
            {
                // Raised when the GUID has no usable definition, with the entry's own name as the
                // message argument.
                throw new EDaltavoException(1381368470, new object[] { GetSharedParameter().GetName() });
            }
            return ((Definition)DaltavoExternalDefinition.GetDefinition()).Name;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public SharedParameterDefinition(ParameterIdentifier a, bool b, BuiltInParameterGroup c, object d, bool e)
        : base(a, b, c, d, e)
    {
        RuntimeBootstrap.Runtime.EnsureInitialized();

        Guard.Assert.True(a.IsSharedParameter);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override FamilyParameter GetFamilyParameter(FamilyManager a)
    {
        Guard.Assert.False(GetSharedParameter() is null);

        return a.get_Parameter(GetSharedParameter().GetGuid());
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override FamilyParameter GetFamilyParameterByName(FamilyManager a)
    {
        // Uses Name, so this throws the same way when no definition is found.
        return a.get_Parameter(Name);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override FamilyParameter AddFamilyParameter(Document a)
    {
        // Stops here with a string-table message if no definition could be resolved.
        Guard.Assert.NotNull(DaltavoExternalDefinition,
            StringTable.Resolver.Get(246986));

        // The cached definition is passed on together with ParameterGroup and IsInstance() from
        // the base class.
        return FamilyManagerExtensions.GetOrAddParameter(a.FamilyManager, 
            a, DaltavoExternalDefinition, ParameterGroup, IsInstance(), NewTransaction.No);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override string GetDisplayName()
    {
        string result = string.Empty;

        try
        {
            // Prefers the definition's name and falls back to the entry's own name, so a missing
            // definition does not throw.
            result = DaltavoExternalDefinition is not null
                ? ((Definition)DaltavoExternalDefinition.GetDefinition()).Name
                : GetSharedParameter().GetName();
        }
        catch
        {
            // Any failure in the try block also falls back to the entry name. An exception from
            // GetSharedParameter here is not caught.
            result = GetSharedParameter().GetName();
        }

        return result;
    }

    /// <inheritdoc />
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override Parameter GetParameter(Element a)
    {
        return a.get_Parameter(GetSharedParameter().GetGuid());
    }

    /// <inheritdoc />
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override Parameter GetParameterByName(Element a)
    {
        // Like GetFamilyParameterByName, this throws through Name when the definition is missing.
        return a.LookupParameter(Name);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override bool Equals(object a)
    {
        // Any object that is not a SharedParameterDefinition becomes null, which the typed
        // overload treats as unequal.
        SharedParameterDefinition b = a as SharedParameterDefinition;
        return Equals(b);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool Equals(SharedParameterDefinition a)
    {
        // Only the shared parameter entries are compared. Two instances with different constructor
        // flags or groups (b, c, d, e) still count as equal.
        return a != null && GetSharedParameter().Equals(a.GetSharedParameter());
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override int GetHashCode()
    {
        // Hashes the same entry that Equals compares, so equal instances get equal hash codes.
        return GetSharedParameter().GetHashCode();
    }
}
