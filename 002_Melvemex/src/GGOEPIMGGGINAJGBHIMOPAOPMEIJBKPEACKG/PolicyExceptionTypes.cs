using System;

// Exception types named only by the exception policy (ONKIHCEO…), each routed to its own entry there.
namespace EKEFDMODHPAGMDHAEOMEDGAOBHBOJNGDPFHN
{
    /// <summary>A web-service failure (own entry of the exception policy).</summary>
    public class IKBMHKDLMELDKJEEEHPOBPOAHDJFGDGOHNBN : Exception
    {
    }

    /// <summary>A web-service failure handled like the licence failures (own entry of the exception policy).</summary>
    public class HBEPENCEHOFNABFBCNDIBPNAPKLEGJODNFEB : Exception
    {
    }

    /// <summary>A web-service failure handled like the licence failures (own entry of the exception policy).</summary>
    public class AGIEEFKLDJICBNGDHCFOLMOKHNBMMINOOLEM : Exception
    {
    }
}

namespace HLHFDEIMGIKPALJOLELMBOPLNEBCEOCKIDPL
{
    /// <summary>A sign-in failure (own entry of the exception policy).</summary>
    public class PPGKJPFPPIGEPLCJIOGHFIJBKJKGAFDAPEMJ : Exception
    {
    }
}

namespace HJNCPDFNCNIOPMOECOBMIJPLAOPGLMONLBDN
{
    /// <summary>An update-client failure (own entry of the exception policy).</summary>
    public class HGCCBMFGFMMDFKACOJGKIFEGFFCNEPKDJIOG : Exception
    {
    }

    /// <summary>An update-client failure (own entry of the exception policy).</summary>
    public class BEICFMPKAEOHGNGPOJMDNPCNJPMBDFJNAKLI : Exception
    {
    }
}
