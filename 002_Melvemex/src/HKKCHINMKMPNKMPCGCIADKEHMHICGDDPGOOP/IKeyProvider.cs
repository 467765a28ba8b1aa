using System.Collections.Generic;

namespace HKKCHINMKMPNKMPCGCIADKEHMHICGDDPGOOP
{
    public interface IKeyProvider
    {
        /// <summary>
        /// The two arguments share one type and are named for the start and the end of a string.
        /// </summary>
        List<JIDEAOFLCFLACHPFBAAHAOFGMGDHNDBIKHMM.FKEGINALLEMEMHJLEELMEPAMKAPNNBKDIAHB> GetKeys(JIDEAOFLCFLACHPFBAAHAOFGMGDHNDBIKHMM.LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ stringInitials, JIDEAOFLCFLACHPFBAAHAOFGMGDHNDBIKHMM.LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ stringEnds);
    }
}
