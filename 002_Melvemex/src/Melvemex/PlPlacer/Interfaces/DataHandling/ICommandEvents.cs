/*
 * Declares a handler delegate that receives only CommandEventArgs, with no sender argument.
 */
namespace Melvemex.PlPlacer.Interfaces.DataHandling
{
    public delegate void CommandEventHandler(CommandEventArgs e);
}
