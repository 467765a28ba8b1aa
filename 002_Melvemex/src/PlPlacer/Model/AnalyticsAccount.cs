/*
 * Holds an analytics account string and a client GUID, and hands out one shared instance built
 * once by the static constructor. The constructor is private, so within this class the static
 * constructor creates the only instance, and GetDefault returns it as IAnalyticsAccount. Both
 * setters stay public, so code holding that instance can change the values every other caller
 * sees.
 */
namespace PlPlacer.Model {
    using PlPlacer.Analytics;
    using System;
    using System.Runtime.CompilerServices;
    
    
    public class AnalyticsAccount : IAnalyticsAccount, ServiceContracts.IAuthenticationInfo {
        
        private string account;
        
        private System.Guid clientId;
        
        /// <summary>
        /// Created the first time the type is used; its ClientId is a new random GUID, so it
        /// differs each time the process starts.
        /// </summary>
        private static readonly IAnalyticsAccount defaultAccount;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static AnalyticsAccount() {
            // The object initializer runs after the private constructor, so the default ends up
            // with the string table account plus a fresh GUID.
            AnalyticsAccount.defaultAccount = new AnalyticsAccount() {
                        ClientId = System.Guid.NewGuid()};
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private AnalyticsAccount() {
            // Without this assignment Account would start as null, since nothing else sets it on
            // creation.
            this.account = Common.StringTable.Get(361330);
        }
        
        public string Account {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.account;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.account = value;
            }
        }
        
        public System.Guid ClientId {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.clientId;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.clientId = value;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IAnalyticsAccount GetDefault() {
            return AnalyticsAccount.defaultAccount;
        }
    }
}
