using System;

namespace FHEMDNOEAIIGCBIJGEGAOEAPJDPOJHJLGAAH
{
    /// <summary>
    /// The exception the licence check (JHJJLENG….HKCNBGDK…) raises when the use is refused; the
    /// command base (GatedCommandBase) catches it, shows the licence notice and stops the command.
    /// </summary>
    public class FEABCHEDCJJPCDNJLOBEBFDKIHFIHLKMIJDN : Exception
    {
    }
}
