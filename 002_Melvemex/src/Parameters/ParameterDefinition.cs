using Autodesk.Revit.DB;
using ParameterIdentifier = ParameterManagement.ParameterReference;

namespace Parameters;

/// <summary>
/// A parameter the add-in finds or adds on families and elements: its identifier, its instance flag
/// and its group. Each kind of definition (SharedParameterDefinition for the shared parameter file)
/// says how it is looked up and added.
/// </summary>
public abstract class ParameterDefinition
{
    readonly ParameterIdentifier identifier;

    readonly bool isInstance;

    public BuiltInParameterGroup ParameterGroup { get; }

    protected ParameterDefinition(ParameterIdentifier a, bool b, BuiltInParameterGroup c, object d, bool e)
    {
        identifier = a;
        isInstance = b;
        ParameterGroup = c;
    }

    public ParameterIdentifier GetIdentifier()
    {
        return identifier;
    }

    public bool IsInstance()
    {
        return isInstance;
    }

    public abstract string Name { get; }

    internal abstract ParameterType GetParameterType();

    public abstract FamilyParameter GetFamilyParameter(FamilyManager a);

    internal abstract FamilyParameter GetFamilyParameterByName(FamilyManager a);

    internal abstract FamilyParameter AddFamilyParameter(Document a);

    public abstract string GetDisplayName();

    public abstract Parameter GetParameter(Element a);

    public abstract Parameter GetParameterByName(Element a);
}
