using System;

// Exception types named only by the exception policy (ONKIHCEO…), each routed to its own entry there.
namespace EKEFDMODHPAGMDHAEOMEDGAOBHBOJNGDPFHN
{
    /// <summary>A web-service failure (own entry of the exception policy).</summary>
    public class IKBMHKDLMELDKJEEEHPOBPOAHDJFGDGOHNBN : Exception
    {
        public IKBMHKDLMELDKJEEEHPOBPOAHDJFGDGOHNBN() { }
        public IKBMHKDLMELDKJEEEHPOBPOAHDJFGDGOHNBN(string message) : base(message) { }
        public IKBMHKDLMELDKJEEEHPOBPOAHDJFGDGOHNBN(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>A web-service failure handled like the licence failures (own entry of the exception policy).</summary>
    public class HBEPENCEHOFNABFBCNDIBPNAPKLEGJODNFEB : Exception
    {
        public HBEPENCEHOFNABFBCNDIBPNAPKLEGJODNFEB() { }
        public HBEPENCEHOFNABFBCNDIBPNAPKLEGJODNFEB(string message) : base(message) { }
        public HBEPENCEHOFNABFBCNDIBPNAPKLEGJODNFEB(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>A web-service failure handled like the licence failures (own entry of the exception policy).</summary>
    public class AGIEEFKLDJICBNGDHCFOLMOKHNBMMINOOLEM : Exception
    {
        public AGIEEFKLDJICBNGDHCFOLMOKHNBMMINOOLEM() { }
        public AGIEEFKLDJICBNGDHCFOLMOKHNBMMINOOLEM(string message) : base(message) { }
        public AGIEEFKLDJICBNGDHCFOLMOKHNBMMINOOLEM(string message, Exception innerException) : base(message, innerException) { }
    }
}

namespace HLHFDEIMGIKPALJOLELMBOPLNEBCEOCKIDPL
{
    /// <summary>A sign-in failure (own entry of the exception policy).</summary>
    public class PPGKJPFPPIGEPLCJIOGHFIJBKJKGAFDAPEMJ : Exception
    {
        public PPGKJPFPPIGEPLCJIOGHFIJBKJKGAFDAPEMJ() { }
        public PPGKJPFPPIGEPLCJIOGHFIJBKJKGAFDAPEMJ(string message) : base(message) { }
        public PPGKJPFPPIGEPLCJIOGHFIJBKJKGAFDAPEMJ(string message, Exception innerException) : base(message, innerException) { }
    }
}

namespace HJNCPDFNCNIOPMOECOBMIJPLAOPGLMONLBDN
{
    /// <summary>An update-client failure (own entry of the exception policy).</summary>
    public class HGCCBMFGFMMDFKACOJGKIFEGFFCNEPKDJIOG : Exception
    {
        public HGCCBMFGFMMDFKACOJGKIFEGFFCNEPKDJIOG() { }
        public HGCCBMFGFMMDFKACOJGKIFEGFFCNEPKDJIOG(string message) : base(message) { }
        public HGCCBMFGFMMDFKACOJGKIFEGFFCNEPKDJIOG(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>An update-client failure (own entry of the exception policy).</summary>
    public class BEICFMPKAEOHGNGPOJMDNPCNJPMBDFJNAKLI : Exception
    {
        public BEICFMPKAEOHGNGPOJMDNPCNJPMBDFJNAKLI() { }
        public BEICFMPKAEOHGNGPOJMDNPCNJPMBDFJNAKLI(string message) : base(message) { }
        public BEICFMPKAEOHGNGPOJMDNPCNJPMBDFJNAKLI(string message, Exception innerException) : base(message, innerException) { }
    }
}
