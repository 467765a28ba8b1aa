/*
 * Plain mutable container for five strings describing the user, the application, its version, the
 * language and the Revit version. Two values are exposed as properties and three as Get/Set method
 * pairs. Every accessor reads or writes its backing field directly with no checks, so null, empty
 * and repeated values are stored as given and read back unchanged.
 */
namespace PlPlacer.Model {
    using System.Runtime.CompilerServices;
    
    
    public class UsageInfo {
        
        /// <summary>
        /// Reached only through GetUserName and SetUserName, not a property, so code that reads
        /// properties by reflection sees only ApplicationName and RevitVersion.
        /// </summary>
        private string userName;
        
        private string applicationName;
        
        /// <summary>
        /// Like userName and language, this value has no property, only a Get/Set method pair.
        /// </summary>
        private string applicationVersion;
        
        private string language;
        
        private string revitVersion;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetUserName() {
            return this.userName;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetUserName(string value) {
            this.userName = value;
        }
        
        public string ApplicationName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.applicationName;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.applicationName = value;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetApplicationVersion() {
            return this.applicationVersion;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetApplicationVersion(string value) {
            this.applicationVersion = value;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetLanguage() {
            return this.language;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLanguage(string value) {
            this.language = value;
        }
        
        public string RevitVersion {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.revitVersion;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.revitVersion = value;
            }
        }
        
        /// <summary>
        /// Sets nothing, so each of the five fields reads as null until its setter runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UsageInfo() {
        }
    }
}
