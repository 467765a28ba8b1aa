using System.Net.Http;

namespace KFEDFDOCDLHKFEBLGLMMCKNHGKGLMOPEBCPE
{
    /// <summary>
    /// The update client as the command setup and the web API client (IGIEBNDJ…) reach it, resolved under key
    /// 1718: its handler wraps the client's request pipeline (IUpdateService.CreateHandler under this name).
    /// </summary>
    public interface EECOINFFHGBNKINKEJEMJCECFEDHPCOOHDDD
    {
        DelegatingHandler MPNMPFMDGGJDADGJGDFNAOEBHOGAJGIJFOIH(HttpMessageHandler innerHandler);
    }
}
