using System;

using System.Runtime.CompilerServices;

using System.Collections.Generic;



namespace GGOEPIMGGGINAJGBHIMOPAOPMEIJBKPEACKG
{
    /// <summary>
    /// Sets up the plug-in's error handling: each listed exception type gets its own chain of
    /// handlers, and everything else falls through to the final catch-all entry.
    /// </summary>
    public class ONKIHCEOPMGJLIENKBAPAEKEJCGGHLLHNHEP : HKOKDCDLCCONNIIEDOJGAPJBEJJMAHBKBLFM.DEDJMMEFGFNFPNFECBODKCILKPKFIBLDJMJA
    {
        /// <summary>
        /// Inlining is turned off so this method keeps its own frame and identity at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Configure(string hostName, IntPtr ownerWindowHandle)
        {
            // A zero handle is rejected before anything is registered, because the crash-reporting
            // handler in the last entry receives this handle as the window it belongs to. Throwing
            // here leaves the previous configuration untouched.
            if (ownerWindowHandle == IntPtr.Zero)
            {
                throw new ArgumentOutOfRangeException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16136));
            }
            // The entries seem to be listed from the most specific types to the most general, with
            // Exception last. If matching takes the first entry that fits, any entry placed after
            // the Exception entry would never be reached, so new types should be added above it.
            // Every entry uses PostHandlingAction.None. Most entries run the parameterless handler
            // first and then a handler that takes a delegate, so the shared first step happens
            // before the type-specific one.
            GODMAHOHMBECIBBFIGNBPAJLHDBOAKDCAIEH.NMJEKFAHAMCNEGOHDGHLFGEOGHEBOHEPCKGJ.MNLMFHIFOHLNLMFNPANDKMOFFNHBEKJLJMOL(new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.FOGOHPIONPPAOINMDELJIMJFDENECAHJBAPC(KFAFCKCEFPAMINHIBOKFEPNLEFLBJLDJLOAL(), new List<FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA>
            {
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof(HKOKDCDLCCONNIIEDOJGAPJBEJJMAHBKBLFM.DFLEJIBEIDNPDJPCOAAAMOIMJKBLGPHKCPCM), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(KMCAJEEKKKHIAOBMKJOFNCMBLNIPKPBABLCJ)
                }),
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof(GODMAHOHMBECIBBFIGNBPAJLHDBOAKDCAIEH.ODJEHAHPJHIHECOKHJHGDKHIBHFKNGDDCOLG), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(BMPBPJDBOLEIINKIEEALGJPPIMJFEMAEJGHN)
                }),
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof(Autodesk.Revit.Exceptions.ApplicationException), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(JLCOKKFMMEKAGBMPOIFCMKMPKFDMJDADOBPK)
                }),
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof(EKEFDMODHPAGMDHAEOMEDGAOBHBOJNGDPFHN.IKBMHKDLMELDKJEEEHPOBPOAHDJFGDGOHNBN), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(KHKKLOLIIKDPJEGEFACFNAHLINKFGPLHMJJA)
                }),
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof(EKEFDMODHPAGMDHAEOMEDGAOBHBOJNGDPFHN.CGHCOJJOLDPAPJNCDKOMCDBBBBPEDCPONNEJ), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(ELCOOHBHHIMAOPHJAHFJGOIBKGDONLHJPHLG)
                }),
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof(System.Net.Http.HttpRequestException), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(ELCOOHBHHIMAOPHJAHFJGOIBKGDONLHJPHLG)
                }),
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof(EKEFDMODHPAGMDHAEOMEDGAOBHBOJNGDPFHN.HBEPENCEHOFNABFBCNDIBPNAPKLEGJODNFEB), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(BFJKLCKFJOOPMPAJELIJFOPLJIDFGMFGLKAP)
                }),
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof(FHEMDNOEAIIGCBIJGEGAOEAPJDPOJHJLGAAH.FDGOLPNEGKFCJAGCLGOHIJFPLIBGODLACMJK), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(BFJKLCKFJOOPMPAJELIJFOPLJIDFGMFGLKAP)
                }),
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof(HLHFDEIMGIKPALJOLELMBOPLNEBCEOCKIDPL.NKCOFBJAFIKLLHMEEJMHJLDKNLHGEOLIADIG), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(BFJKLCKFJOOPMPAJELIJFOPLJIDFGMFGLKAP)
                }),
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof(HLHFDEIMGIKPALJOLELMBOPLNEBCEOCKIDPL.PPGKJPFPPIGEPLCJIOGHFIJBKJKGAFDAPEMJ), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(BFJKLCKFJOOPMPAJELIJFOPLJIDFGMFGLKAP)
                }),
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof(FHEMDNOEAIIGCBIJGEGAOEAPJDPOJHJLGAAH.JJDLBPFHONPCJIEEBFMFCHHNPLALFEADBJPG), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(BFJKLCKFJOOPMPAJELIJFOPLJIDFGMFGLKAP)
                }),
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof(EKEFDMODHPAGMDHAEOMEDGAOBHBOJNGDPFHN.AGIEEFKLDJICBNGDHCFOLMOKHNBMMINOOLEM), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(BFJKLCKFJOOPMPAJELIJFOPLJIDFGMFGLKAP)
                }),
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof(HJNCPDFNCNIOPMOECOBMIJPLAOPGLMONLBDN.HGCCBMFGFMMDFKACOJGKIFEGFFCNEPKDJIOG), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(CKJFDFEKEELHBFJFGAANJCJKIBJKDOGFKJIN)
                }),
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof(HJNCPDFNCNIOPMOECOBMIJPLAOPGLMONLBDN.BEICFMPKAEOHGNGPOJMDNPCNJPMBDFJNAKLI), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(PNJLKKMEGIAIGDGHMJKKNAJNAJKCPAAOINAD)
                }),
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof(HJNCPDFNCNIOPMOECOBMIJPLAOPGLMONLBDN.ENEPAIMFKMBAOHBEPPBOHINMDOHHGMNLBAOC), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HOKFBMIPCEFGPHJDIPALCFACGHKFKHAIJMIA)
                }),
                new FIBGCDNHDENCKJDNDKEMIAJJBLOLLCEFKCLH.EHDCEIDHMJADFDHNNOPJCPOJKABJDKNPOEEA(typeof (Exception), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<BPNMBILDGJGLGEEPKFEJGNFFEGPKLCMLFJEF.DGBAFPDDFCECEMPOCNGDKFIMPCNJLDELANOC>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrataGarden.ExceptionHandler.ErrataGardenClientHandler(IBKKGGBLGENDJOEBINJGAMNOJEKGGMEKHIEM.JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).AppName,
                        IBKKGGBLGENDJOEBINJGAMNOJEKGGMEKHIEM.JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).Version,
                        hostName, ownerWindowHandle, LELBLMMNDKDOMBJLLJBOLMFDFJKIGFAPGCGP, IBKKGGBLGENDJOEBINJGAMNOJEKGGMEKHIEM.JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).KKINPLDMPOLDHFKCHPJGBFCKPNKAOLNAIPDG(), IODCFIHLLLOIIOKOJNHKJHKOKPNKDBHKAPAM, new OEHINCHKFHJPPKLMOCELOEPPDFFMBFBLJFMN.KCHBJECOEDPKHLMJCDCLJNHFJLMEDBIGKOOM(new OEHINCHKFHJPPKLMOCELOEPPDFFMBFBLJFMN.EGDDHEIABFNIEJCPJEOKECKDOCKFFMICJECO(new OEHINCHKFHJPPKLMOCELOEPPDFFMBFBLJFMN.IAHDCLKMDNCJEKBJKMHCHLOPDANEDNCJHIMG())))
                })
            }));
        }

        /// <summary>
        /// Inlining is turned off here as well, so the constructor keeps its own frame at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ONKIHCEOPMGJLIENKBAPAEKEJCGGHLLHNHEP()
        {
            // This call runs once for each new instance, before Configure can be called on it.
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
        }
    }
}
