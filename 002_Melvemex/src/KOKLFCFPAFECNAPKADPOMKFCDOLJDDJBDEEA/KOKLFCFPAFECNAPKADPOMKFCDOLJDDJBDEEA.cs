/*
 * Declares a void callback delegate taking a single message string.
 */
namespace KOKLFCFPAFECNAPKADPOMKFCDOLJDDJBDEEA
{
    public delegate void MessageHandler(string strMessage);
}
