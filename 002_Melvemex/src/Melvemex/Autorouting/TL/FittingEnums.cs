/*
 * Enums for a branch's form (tee or saddle) and for eight fitting kinds, listed alphabetically
 * from Bend (0) to Tee (7).
 */
namespace Melvemex.Autorouting.TL
{
    public enum TLOBranchType
    {
        Tee = 0,
        Saddle = 1
    }

    public enum TLOFittingType
    {
        Bend = 0,
        Coupling = 1,
        DoubleTee = 2,
        EndPiece = 3,
        Flange = 4,
        Reducer = 5,
        Saddle = 6,
        Tee = 7
    }
}
