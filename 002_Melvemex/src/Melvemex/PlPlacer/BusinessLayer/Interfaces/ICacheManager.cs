using System.Threading.Tasks;

namespace Melvemex.PlPlacer.BusinessLayer.Interfaces
{
    /// <summary>The client's local cache of downloaded content.</summary>
    public interface ICacheManager
    {
        /// <summary>Empties the cache.</summary>
        Task ClearAsync();
    }
}
