namespace Melvemex.Productline.Generator
{
    /// <summary>
    /// Storage of the product line an existing element was placed from; the type the placer command
    /// resolves and hands to its dialogs (ExistingElementCheckStorage keeps it in the elements'
    /// extended data).
    /// </summary>
    public abstract class ExistingElementStorage
    {
    }
}
