namespace KODLDMEFJNHDHONLJPKBKMCFGHIJFODBDFJP
{
    public interface ILoggerFactory
    {
        /// <summary>
        /// The wrapper string is passed along with the type when the logger is created.
        /// </summary>
        NMAKMHJECOAPEECGGKICMJNIMCHHBEFPDGAE CreateLogger(DPHPOBMCNBALFJDBCGMKAJDBEKCKEGCDCGPJ.IBECKFBDDEFDEELEIJHCEDBGNEHBEHMGKGPK type, string wrapper);
    }

    public delegate void LogEventHandler(object sender, PJKACFMLGBGNBNMLENGKKEHKECEEOGFFEPIO e);
}
