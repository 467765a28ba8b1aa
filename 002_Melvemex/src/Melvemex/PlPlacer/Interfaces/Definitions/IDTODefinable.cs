/*
 * Declares an empty marker interface, which IFacadeInterface extends.
 */
namespace Melvemex.PlPlacer.Interfaces.Definitions
{
    public interface IDTODefinable
    {
    }
}
