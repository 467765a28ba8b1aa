using System;
using System.Net;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using IBKKGGBLGENDJOEBINJGAMNOJEKGGMEKHIEM;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;

namespace Melvemex.RevitPLiP.Platform.AlviNixBrowser
{
    /// <summary>
    /// The content browser's ribbon button: built like the placer's and the node solver's commands,
    /// it sets the command up for the active document (which registers the browser's client
    /// service), then runs through the shared command base (sign-in and licence first), whose last
    /// step shows the content browser through the window manager.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class AlviNixBrowserCommand : GGDFBNJEHCIBIKPDBNHIDJCINNFBBJBJIBNO.PLBMCBPILNEKOJNEAHNMOJPMIKMMHKDOLBOE, IExternalCommand, GGDFBNJEHCIBIKPDBNHIDJCINNFBBJBJIBNO.CFHBLPBKGNIEBGNGLNAHPKABMHCJDDPODEFF
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // As in the sibling commands, network calls of this command use TLS 1.2 only and the
            // process-wide setting is put back afterwards.
            var tls12 = ServicePointManager.SecurityProtocol;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var registry = JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD();
                string key = OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718);
                Result setup = new GPPOEEJLNBBPEGKPLJKCADBBNIGMJJLIDIDI.LLALAFMOMDJNEELNEMLGEJEKILMIPPGGIFKD().ALALKDNIHLACENMDDPGDFLLPCCJNNFDOEJJJ(
                    commandData,
                    commandData.Application.ActiveUIDocument,
                    registry.CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO>(key),
                    registry.CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(key),
                    true);
                if (setup != Result.Succeeded)
                    return setup;
                // The command base runs the command registered under this type last; here that is
                // this command's own body.
                registry.HCGJNHDFPLCEMMBCLBJKKCIGEAEJEODLKPNA(key, typeof(GGDFBNJEHCIBIKPDBNHIDJCINNFBBJBJIBNO.CFHBLPBKGNIEBGNGLNAHPKABMHCJDDPODEFF), this);
                return EALKKEBDBMLNCEEKMOGGKOMAEBKFLBONGFCN() ? Result.Succeeded : Result.Cancelled;
            }
            catch (Exception ex)
            {
                GODMAHOHMBECIBBFIGNBPAJLHDBOAKDCAIEH.NMJEKFAHAMCNEGOHDGHLFGEOGHEBOHEPCKGJ.GAANBHLGICFIAGHEJHPIGDBAJENCPLNMLODK(
                    JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD()
                        .CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<HKOKDCDLCCONNIIEDOJGAPJBEJJMAHBKBLFM.PNCJNMAIJNBILAILPAKNPJECEAEJBCDDAIDJ>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
                        .KFAFCKCEFPAMINHIBOKFEPNLEFLBJLDJLOAL(),
                    ex);
                return Result.Failed;
            }
            finally
            {
                ServicePointManager.SecurityProtocol = tls12;
            }
        }

        /// <summary>Shows the content browser, or brings the open one to the front.</summary>
        public void OMJMNMLEGOCLEKPECEDLDJHAFICKPHHNNDBC()
        {
            JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD()
                .CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.DDGPPHEIPIBCBCHMJMBEDJHKFCLCNKODFIKI>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
                .ShowContentBrowser();
        }

        // The browser's use is tracked per action by its client service, so the command base's
        // two setup steps have nothing to do here.
        protected override void JEEDLHKIDFKNBGDFCPODFPCBKFACCHHBDPGI()
        {
        }

        protected override void AFEEHHFMKINLPKGIKCAFNIOCBODDCOINEIKF()
        {
        }
    }
}
