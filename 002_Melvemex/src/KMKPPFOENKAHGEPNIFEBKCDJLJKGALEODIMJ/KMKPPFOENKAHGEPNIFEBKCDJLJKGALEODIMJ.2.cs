/*
 * Declares three subscription contracts. An internal store has save methods that each take a file
 * path, a token and a day count, and it also updates the subscription type and child count. A
 * public service exposes unlock state, user name and subscription type, login, logout, refresh and
 * unlock operations, and a SubscriptionChanged event. A token provider has a get and set pair for
 * one string.
 */
using System;

namespace KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ
{
    internal interface ISubscriptionStore
    {
        void SaveAccessToken(string filePath, string token, int expiryDays);
        void SaveRefreshToken(string filePath, string token, int expiryDays);
        void SaveIdToken(string filePath, string token, int expiryDays);
        void Reset();
        void UpdateChildCount(int childCount, Melvemex.SubscriptionSystem.Enums.SubscriptionType type);
        void UpdateSubscriptionType(Melvemex.SubscriptionSystem.Enums.SubscriptionType type);
    }

    public interface ISubscriptionService
    {
        bool IsUnlocked { get; }
        string UserName { get; }
        Melvemex.SubscriptionSystem.Enums.SubscriptionType SubscriptionType { get; }
        void Initialize();
        /// <summary>
        /// The inner handler is passed in, so the returned DelegatingHandler can sit ahead of it in
        /// an HttpClient pipeline.
        /// </summary>
        System.Net.Http.DelegatingHandler CreateHandler(System.Net.Http.HttpMessageHandler innerHandler);
        void Login();
        void Logout();
        void Refresh();
        Melvemex.SubscriptionSystem.Models.UnlockResult Unlock();
        void SaveAccessToken(string filePath, string token, int depth);
        void SaveRefreshToken(string filePath, string token, int expiryDays);
        void SaveIdToken(string filePath, string token, int expiryDays);
        event EventHandler<BEKKHGDBDNIMNPBIOMILAKEBIJAOLNOIEIGI> SubscriptionChanged;
    }

    public interface ITokenProvider
    {
        string GetToken();
        void SetToken(string v);
    }
}
