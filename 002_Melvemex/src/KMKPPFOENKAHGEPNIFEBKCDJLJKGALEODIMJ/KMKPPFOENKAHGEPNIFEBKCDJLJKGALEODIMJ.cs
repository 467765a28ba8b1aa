/*
 * Keeps a session token and a licence lock result, both obtained through an injected client,
 * refreshes them on demand and releases them at sign-out. A caller reads the token through
 * AKMHJMIAEKNLLEFDJAOJMHHHPHAJMLGBNAKF. Under a one-slot semaphore, it asks
 * DKAFDIJOADFLHFHENIEENHPFGANIFPJEICFM whether a refresh is due and, if so, requests a new token
 * and then locks with it. A lock held by another machine clears both fields and throws. Client
 * calls run on the thread pool and are waited on synchronously, so their failures arrive wrapped
 * in AggregateException. DBGNLPEPALCNIBKAHPOMFKLHHDGOLBFAHHJL is the concrete subclass that
 * implements the interface NPAHDMAKGKLDKOKOMAFLHJIADEIJLPOOHAHH casts to.
 */
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using ACDLNHBIMCKDBEFPHJNPNKHPHBLAEBEHKCCI;
using BFKHGDAKCMOBGHIOFDMJFFFAGMJAAJGFJEHH;
using FHEMDNOEAIIGCBIJGEGAOEAPJDPOJHJLGAAH;
using PEMDCNFGPCFABMIDCNNFCNKJDGLAKDHLBAJD;
using Melvemex.SubscriptionSystem.Enums;
using Melvemex.SubscriptionSystem.Models;

namespace KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ
{
    public abstract class LANEKANIOLBBGJDNNAAEOGKEBGAMACAKIANP : Melvemex.UIPlPlacer.Client.BL.Session.ISessionManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected LANEKANIOLBBGJDNNAAEOGKEBGAMACAKIANP(PEMDCNFGPCFABMIDCNNFCNKJDGLAKDHLBAJD.ALILDLPHGODPKPAFPOHEEBGHAHEIALMCPPNN client)
        {
            _tokenLock = new SemaphoreSlim(1, 1);

            // A null client throws at once, since every token request, lock and unlock goes
            // through it.
            if (client == null)
            {
                throw new ArgumentNullException(
                    MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(
                        209202));
            }

            OKLDEDKGMNBEJFCICGBIHMOLKBDCKFPGKLHO = client;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string AKMHJMIAEKNLLEFDJAOJMHHHPHAJMLGBNAKF()
        {
            // Waits at most LockWaitTimeout, which the static constructor sets to two seconds; if
            // another caller holds the slot longer, string.Empty is returned instead of a token.
            if (_tokenLock.Wait(LockWaitTimeout))
            {
                try
                {
                    // The refresh runs inside the semaphore, so two callers cannot request a token
                    // and lock at the same time; its exceptions still propagate after the finally
                    // block releases the slot.
                    DBCAABAEKPBAMGEIMAIPJCMDIJDAJFKJNPNH();
                    return OPFMNCPKDJHPPMAFGFBOKPGENLENFKNANLAB;
                }
                finally
                {
                    _tokenLock.Release();
                }
            }

            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegatingHandler NPAHDMAKGKLDKOKOMAFLHJIADEIJLPOOHAHH(HttpMessageHandler innerHandler)
        {
            if (innerHandler == null)
            {
                throw new ArgumentNullException(
                    MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(
                        183732));
            }

            // The cast succeeds only for subclasses that implement
            // JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM, such as DBGNLPEPALCNIBKAHPOMFKLHHDGOLBFAHHJL;
            // any other subclass gets InvalidCastException here.
            return new JDEFMFGNJGOPMIIFBINPALFEHAPPAEOIMOEF.KFHKHKIBMGLHNBNGNGDODDKOGPEJBPHMOBAI(
                (JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM)this,
                innerHandler);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void GKJIPKLEMHCHBONAPBFKGACAEIMLBBJLBPCK()
        {
            // The token must be stored before KLDGCLFPBEOAIEDAHPMLGHGCHPDMFCJGGPFN runs, because
            // LockAsync sends the current token field; if the request fails, Result throws
            // AggregateException and the old token and lock stay in place.
            OPFMNCPKDJHPPMAFGFBOKPGENLENFKNANLAB =
                Task.Run(RequestTokenAsync).Result;

            KLDGCLFPBEOAIEDAHPMLGHGCHPDMFCJGGPFN();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UnlockResult OLAKCKJBLMENBGGHGMKAEMFFBMDBJDMNBEDN()
        {
            // With the fields emptied first, a failed unlock still leaves no token or lock behind,
            // and the next token read finds no lock result and requests afresh.
            KKOHACHLAMEBHEFHMECKGMKJLBHCFLOBAAND();

            return Task.Run(UnlockAsync).Result;
        }

        /// <summary>
        /// Sign-out from the hamburger menu ends the subscription session first: the licence lock is released. The
        /// local token and lock are cleared before the unlock call; a refused unlock is logged, and sign-out goes on.
        /// </summary>
        void Melvemex.UIPlPlacer.Client.BL.Session.ISessionManager.EndSession()
        {
            try
            {
                OLAKCKJBLMENBGGHGMKAEMFFBMDBJDMNBEDN();
            }
            catch (AggregateException exception)
            {
                // GetBaseException unwraps the AggregateException thrown by Result down to the
                // innermost cause, so the log shows the client's error rather than the wrapper;
                // exceptions of other types are not caught here.
                Exception refusal = exception.GetBaseException();
                CNFCMFEDEKLKCACOPIGKBBPGMBHJEPDMNNEB.PBNAMHPNLGMLKOPBNGDLPCKHLPMMJMGKABNP.IEHPJNMODEHINLGPAFLMFLODJIFCLDHFCCED(GetType().Namespace, Melvemex.Logger.LogMessages.ERROR_FOUND, $"{refusal.GetType().Name} {refusal.Message}{Environment.NewLine}{refusal.StackTrace}");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void KKOHACHLAMEBHEFHMECKGMKJLBHCFLOBAAND()
        {
            CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF = null;
            OPFMNCPKDJHPPMAFGFBOKPGENLENFKNANLAB = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void KLDGCLFPBEOAIEDAHPMLGHGCHPDMFCJGGPFN()
        {
            try
            {
                // Result wraps any failure in AggregateException; ThrowIfConnectionFailure
                // searches its InnerException chain, and when nothing matches, the bare throw
                // rethrows the original wrapper with its stack.
                CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF =
                    Task.Run(LockAsync).Result;
            }
            catch (Exception ex)
            {
                ThrowIfConnectionFailure(ex);
                throw;
            }

            // A lock held by another machine is not kept: both fields are cleared, so the next
            // check sees no lock result and requests again.
            if (CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF.Locked ==
                LockResult.AlreadyLockedByOtherMachine)
            {
                KKOHACHLAMEBHEFHMECKGMKJLBHCFLOBAAND();
                throw new FDGOLPNEGKFCJAGCLGOHIJFPLIBGODLACMJK();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DBCAABAEKPBAMGEIMAIPJCMDIJDAJFKJNPNH()
        {
            if (DKAFDIJOADFLHFHENIEENHPFGANIFPJEICFM())
            {
                GKJIPKLEMHCHBONAPBFKGACAEIMLBBJLBPCK();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool DKAFDIJOADFLHFHENIEENHPFGANIFPJEICFM()
        {
            // No lock result, on first use or after clearing, always means a refresh is due.
            if (CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF == null)
            {
                return true;
            }

            var timeSpan =
                CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF
                    .NFLBBCPDCELHILCHJKJAPPECOGDDIDONPPKO()
                    .Subtract(DateTime.UtcNow);

            // A refresh is due when less than two minutes remain before the returned time, or when
            // that time has already passed. With that time at 12:05 UTC and now 12:04,
            // TotalMinutes is 1.0 and the result is true; at 12:10 it is 6.0 and the result is
            // false.
            return timeSpan.TotalMinutes < 2.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal NFJBIODOPHONFAKFJAMCEAOPBHGEENDOHJKB LMDBOMBFELCFDCMFPDLNPLHNOHBMKKAOKADJ()
        {
            // Returns the field without taking the semaphore, so the value may be null before the
            // first refresh or after the fields are cleared.
            return CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string NEGPHEGMEOKDFEBEMMCGOILOPCIEOKLOFPPK()
        {
            // Also unguarded by the semaphore; it gives null after clearing, unlike
            // AKMHJMIAEKNLLEFDJAOJMHHHPHAJMLGBNAKF, which gives string.Empty on a timeout.
            return OPFMNCPKDJHPPMAFGFBOKPGENLENFKNANLAB;
        }

        /// <summary>
        /// Shared by all instances; its value is assigned in the static constructor.
        /// </summary>
        private static readonly TimeSpan LockWaitTimeout;

        /// <summary>
        /// A single slot, so at most one caller at a time refreshes or reads the token through
        /// AKMHJMIAEKNLLEFDJAOJMHHHPHAJMLGBNAKF.
        /// </summary>
        readonly SemaphoreSlim _tokenLock;
        protected readonly ALILDLPHGODPKPAFPOHEEBGHAHEIALMCPPNN OKLDEDKGMNBEJFCICGBIHMOLKBDCKFPGKLHO;

        /// <summary>
        /// Latest lock answer from the client; null means no lock is held and forces a refresh.
        /// </summary>
        protected NFJBIODOPHONFAKFJAMCEAOPBHGEENDOHJKB CDHMHBIPBFBLGNAGMMHAGKHBJLMNMCKAFKOF;
        protected string OPFMNCPKDJHPPMAFGFBOKPGENLENFKNANLAB;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThrowIfConnectionFailure(Exception error)
        {
            // Checks the exception and then each InnerException in turn. The first
            // CBHMAELNCBKDCAFCMKDMFOHHBJNOEAACFCBC found is wrapped in
            // JJDLBPFHONPCJIEEBFMFCHHNPLALFEADBJPG; if none is found, the method returns and the
            // caller rethrows.
            for (Exception exception = error; exception != null; exception = exception.InnerException)
            {
                if (exception is CBHMAELNCBKDCAFCMKDMFOHHBJNOEAACFCBC)
                {
                    throw new JJDLBPFHONPCJIEEBFMFCHHNPLALFEADBJPG(
                        HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.FKDELHDIMPFMPBNACNCAHINLBMOLOGIOAGCK(
                            HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.HLGBGHPMGDDCJKBNNGCADDJOHBKOHNKDHNDB(),
                            1347616783),
                        exception);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static LANEKANIOLBBGJDNNAAEOGKEBGAMACAKIANP()
        {
            LockWaitTimeout = TimeSpan.FromSeconds(2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<string> RequestTokenAsync()
        {
            // Returns the client's task unawaited; callers pass this method to Task.Run and block
            // on Result.
            return OKLDEDKGMNBEJFCICGBIHMOLKBDCKFPGKLHO.JAEJMEPDFEIECHHLPLFLLECCPIJAKAPCADNA();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<UnlockResult> UnlockAsync()
        {
            return OKLDEDKGMNBEJFCICGBIHMOLKBDCKFPGKLHO.DCFNBMBNHEOHKFKFLIHPKKKKOFODBIAOBICH();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<NFJBIODOPHONFAKFJAMCEAOPBHGEENDOHJKB> LockAsync()
        {
            // Sends the token field as it stands at call time, so a token request must have stored
            // a token first.
            return OKLDEDKGMNBEJFCICGBIHMOLKBDCKFPGKLHO.NFKGGEOPFJFCPMEPEFDDNGNDANFIOBENIGCB(OPFMNCPKDJHPPMAFGFBOKPGENLENFKNANLAB);
        }
    }

    public class DBGNLPEPALCNIBKAHPOMFKLHHDGOLBFAHHJL : LANEKANIOLBBGJDNNAAEOGKEBGAMACAKIANP,
        JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DBGNLPEPALCNIBKAHPOMFKLHHDGOLBFAHHJL(ALILDLPHGODPKPAFPOHEEBGHAHEIALMCPPNN client) : base(client)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AMNMDDGKDJAMBOKNGKNFDODKEPJNNCFGEDBK()
        {
            // Always true here, just as HCAFHBJAONMMNLKIJFDIPKLPHFDKBMPFPLKG always reports
            // SubscriptionType.Free.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SubscriptionType HCAFHBJAONMMNLKIJFDIPKLPHFDKBMPFPLKG()
        {
            return SubscriptionType.Free;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void JFAEPCBPHAIDFLLFKCMFNCKIAIGNJCKBNEPA()
        {
            // Token request and lock come first and can throw, for example when another machine
            // holds the lock; on a throw, the following call does not run.
            GKJIPKLEMHCHBONAPBFKGACAEIMLBBJLBPCK();
            HKCNBGDKAKDHMNCAFAPJJGPGAMBOMEHEIHBH();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LPKEKBBALAFEMALDMAOIDJJFFIOBAIOBJHAM()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FGLIECMKCJHCCNBHJILKHEOLMEABHFKCNOMJ(string first, string second, int number)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NJHFLDFLCABIEAOFDOANCCENLHFJGDNNHHOC(string first, string second, int number)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CCBOOMMKCHFLHJAGLOODLPMBFLAHJCGKOHDL(string first, string second, int number)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BDNJONFPKPLEGJJGJBHINJPIAGCOMPJDIGJK(EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI> handler)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AOJIEKAHJEHFIAOPCFJPABEEKDOLMKGNENOH(EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI> handler)
        {
        }
    }
}
