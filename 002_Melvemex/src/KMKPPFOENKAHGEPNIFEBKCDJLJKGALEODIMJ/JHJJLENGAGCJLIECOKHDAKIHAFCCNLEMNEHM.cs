using System.Net.Http;

namespace KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ
{
    /// <summary>
    /// The add-in's subscription/licence check (implemented by PAFGLBDL… and DBGNLPEP…, registered
    /// by the loader under key 1718). The members its callers use.
    /// </summary>
    public interface JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM
    {
        /// <summary>Fetches the subscription token and takes the licence lock.</summary>
        void GKJIPKLEMHCHBONAPBFKGACAEIMLBBJLBPCK();

        /// <summary>The licence check: throws a licence exception (FHEMDNOE…) when the use is not allowed.</summary>
        void HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH();

        /// <summary>The current subscription token.</summary>
        string AKMHJMIAEKNLLEFDJAOJMHHHPHAJMLGBNAKF();

        /// <summary>Wraps the inner handler in one that puts the subscription token on each request.</summary>
        DelegatingHandler NPAHDMAKGKLDKOKOMAFLHJIADEIJLPOOHAHH(HttpMessageHandler innerHandler);

        /// <summary>True when the subscription grants the use (the branding's licence question and the placer, before placing bendable products, ask this).</summary>
        bool AMNMDDGKDJAMBOKNGKNFDODKEPJNNCFGEDBK();

        /// <summary>Shows the notice page at the address under the title, for the application (the licence notices' first kind).</summary>
        void FGLIECMKCJHCCNBHJILKHEOLMEABHFKCNOMJ(string title, string message, int value);

        /// <summary>Shows the notice page at the address under the title, for a functionality (the disclaimer).</summary>
        void NJHFLDFLCABIEAOFDOANCCENLHFJGDNNHHOC(string title, string message, int value);
    }
}
