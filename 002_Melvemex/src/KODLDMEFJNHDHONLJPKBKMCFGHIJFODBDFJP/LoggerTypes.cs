namespace KODLDMEFJNHDHONLJPKBKMCFGHIJFODBDFJP
{
    /// <summary>A logger the factory makes (no member of it is called in the tree).</summary>
    public interface NMAKMHJECOAPEECGGKICMJNIMCHHBEFPDGAE
    {
    }

    /// <summary>What a LogEventHandler is raised with.</summary>
    public class PJKACFMLGBGNBNMLENGKKEHKECEEOGFFEPIO : System.EventArgs
    {
    }
}

namespace DPHPOBMCNBALFJDBCGMKAJDBEKCKEGCDCGPJ
{
    /// <summary>The type a logger is made for.</summary>
    public interface IBECKFBDDEFDEELEIJHCEDBGNEHBEHMGKGPK
    {
    }
}
