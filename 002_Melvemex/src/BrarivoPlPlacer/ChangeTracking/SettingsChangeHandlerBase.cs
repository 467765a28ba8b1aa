/*
 * Base for change handlers that are switched on or off per document by a boolean file setting.
 * Each instance also carries its own updater Guid.
 */
namespace BrarivoPlPlacer.ChangeTracking
{
    using Autodesk.Revit.DB;
    using BrarivoPlPlacer.Documents;
    using Melvemex.Shared.MiriNor.UserinterfaceLayer.General;
    using System;

    public abstract class SettingsChangeHandlerBase
    {
        private readonly Lazy<Guid> m_updaterGuid;

        protected SettingsChangeHandlerBase()
        {
            // NewGuid runs once, on first read, so the Guid stays stable for this instance but
            // differs between instances.
            this.m_updaterGuid = new Lazy<Guid>(new Func<Guid>(System.Guid.NewGuid));
        }

        public virtual Guid UpdaterGuid => 
            this.m_updaterGuid.Value;

        public bool IsEnabled(Autodesk.Revit.DB.Document document)
        {
            DocumentIdentity documentIdentity = new DocumentIdentity(document);
            BaseFileSettings settings = new BaseFileSettings(252012L) {
                FileID = documentIdentity.GetFileId()
            };
            // A missing setting counts as true, so handlers are enabled by default.
            return ((BaseSettings) settings).GetSettingBoolean(this.SettingName, true);
        }

        protected abstract string SettingName { get; }
    }
}
