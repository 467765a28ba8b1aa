using System;

namespace JHJONNDCFNPNFGLPNBCKDJNPGJKGOBCHPLJM
{
    /// <summary>
    /// Arguments of IRibbonManager.CommandRequested.
    /// </summary>
    public class DMDCMJOLBCIFKKENDIAKHOOFLPDFHADONPBA : EventArgs
    {
    }
}
