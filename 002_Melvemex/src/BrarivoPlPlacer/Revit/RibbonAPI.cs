/*
 * Gets a named ribbon panel for the add-in, creating its tab and panel as needed. When the
 * requested tab cannot be created or cannot take the panel, it falls back to a panel on a fixed
 * default tab, found by Id. GetOrCreateRibbonPanel drives this flow through the try-create
 * helpers, reports each fallback or failure through NotifyMessage, and raises
 * RibbonTabCreateRequested when the panel lands on the default tab. Messages produced before Revit
 * finishes starting are queued in pendingMessages and shown from the ApplicationInitialized
 * handler. Later messages are shown at once in a message box parented to the Revit window.
 */
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;


namespace BrarivoPlPlacer.Revit
{
    public class RibbonAPI : IRibbonPanelProvider
    {
        #region Fields.


        /// <summary>
        /// Startup-time application used for every tab and panel lookup or creation, and to tell
        /// whether loading happens after startup.
        /// </summary>
        private readonly Autodesk.Revit.UI.UIControlledApplication uiApplication;

        /// <summary>
        /// Title of every message box shown, also passed into the fallback and failure texts.
        /// </summary>
        private readonly string messageCaption;

        /// <summary>
        /// Messages produced during startup, held until ApplicationInitialized fires and then shown
        /// in the order they were added.
        /// </summary>
        private readonly List<string> pendingMessages = new List<string>();

        /// <summary>
        /// Lets NotifyMessage subscribe the ApplicationInitialized handler only once however many
        /// messages are queued. Each extra subscription would show the whole list again.
        /// </summary>
        private bool isInitializedHandlerRegistered;


        #endregion Fields.


        #region constructor.


        /// <summary>
        /// Both arguments are checked before anything is stored, so an instance holds a non-null
        /// application and a caption with at least one non-whitespace character.
        /// </summary>
        public RibbonAPI(Autodesk.Revit.UI.UIControlledApplication application, string caption)
        {
            if (application == null)
            {
                throw new System.ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(199132));
            }

            if (string.IsNullOrWhiteSpace(caption))
            {
                throw new System.ArgumentException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67886), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67960));
            }

            uiApplication = application;
            messageCaption = caption;
        }


        #endregion constructor.


        /// <summary>
        /// Raised only when a panel ends up on the default tab instead of the requested one, so
        /// subscribers learn which tab actually holds it.
        /// </summary>
        public event EventHandler<RibbonTabCreateRequestEventArgs> RibbonTabCreateRequested;


        #region Methods.


        /// <summary>
        /// Hides the panel when it is missing or has no visible item, and the tab too when no other
        /// panel on it is visible, so a tab holding only this panel does not stay on the ribbon empty.
        /// </summary>
        public void HideEmptyRibbonPanel(string tab, string curPanel)
        {

            // Tab visibility is set through the Autodesk.Windows ribbon model; this lookup matches
            // tabs by Name ignoring case.
            var ribTab = Autodesk.Windows.ComponentManager.Ribbon.Tabs.FirstOrDefault(item => string.Equals(item.Name, tab, System.StringComparison.InvariantCultureIgnoreCase));

            var panelComparer = uiApplication.GetRibbonPanels(tab).FirstOrDefault(ite => string.Equals(ite.Name, curPanel, System.StringComparison.InvariantCultureIgnoreCase));

            if (panelComparer?.GetItems().FirstOrDefault(item => item.Visible) == null)
            {
                // The tab is hidden only if it exists and no panel other than this one, compared
                // by name ignoring case, is still visible on it.
                if (ribTab != null && !uiApplication.GetRibbonPanels(tab).Any(ite => ite.Visible && !string.Equals(ite.Name, curPanel, System.StringComparison.InvariantCultureIgnoreCase)))
                {
                    ribTab.IsVisible = false;
                }

                // A missing panel also makes the outer test pass, so this check keeps the hide
                // step from running on null.
                if (panelComparer != null)
                {
                    panelComparer.Visible = false;
                }
            }
        }


        /// <summary>
        /// The interface member forwards here, so both entry points share the same validation and
        /// fallback.
        /// </summary>
        RibbonPanel IRibbonPanelProvider.EnsureRibbonPanel(string tabText, string panelText) => GetOrCreateRibbonPanel(tabText, panelText);
        /// <summary>
        /// Both names must hold non-whitespace text. Example: for tab "Tools" and panel "Place", if
        /// the tab exists or is created and the panel is found or created there, the panel is made
        /// visible and returned. If the panel cannot be made there, it goes on the default tab with
        /// a notice and the event. If even that fails, a message is shown and null is returned, so
        /// callers must handle null.
        /// </summary>
        public RibbonPanel GetOrCreateRibbonPanel(string tabText, string panelText)
        {
            if (string.IsNullOrWhiteSpace(tabText))
            {
                throw new System.ArgumentException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67886), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(199746));
            }

            if (string.IsNullOrWhiteSpace(panelText))
            {
                throw new System.ArgumentException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67886), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(199776));
            }

            if (TryCreateRibbonTab(tabText))
            {
                var ribTab = Autodesk.Windows.ComponentManager.Ribbon.Tabs.FirstOrDefault(item => string.Equals(item.Name, tabText, System.StringComparison.InvariantCultureIgnoreCase));

                if (ribTab != null)
                {
                    // The tab may have been hidden earlier, for example by HideEmptyRibbonPanel,
                    // so it is shown again before the panel is looked up.
                    ribTab.IsVisible = true;
                }

                var ribPanel = GetOrCreatePanelInTab(tabText, panelText);

                if (ribPanel != null)
                {
                    ribPanel.Visible = true;

                    return ribPanel;
                }

                // Reached when the tab is usable but the panel could neither be found nor created
                // on it.
                var recordFirstTab = GetDefaultRibbonTab();

                recordFirstTab.IsVisible = true;

                ribPanel = GetOrCreatePanelInDefaultTab(panelText);

                if (ribPanel != null)
                {
                    var information = HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1381105667, tabText, panelText, messageCaption, recordFirstTab.Title);

                    NotifyMessage(information);

                    // The default tab's Id, not its title, goes into the event as the placed tab.
                    OnRibbonTabCreateRequested(panelText, tabText, recordFirstTab.Id);

                    ribPanel.Visible = true;

                    return ribPanel;
                }
                else
                {
                    // Neither tab could take the panel; the message names the default tab, the
                    // requested tab and panel, and the caption.
                    var message = HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1381105666, recordFirstTab.Title, tabText, panelText, messageCaption);

                    NotifyMessage(message);

                    return null;
                }
            }
            else
            {
                // Tab creation was refused, so the requested tab is skipped and the panel goes
                // straight to the default tab.
                var recordFirstTab = GetDefaultRibbonTab();

                recordFirstTab.IsVisible = true;

                var panel = GetOrCreatePanelInDefaultTab(panelText);

                if (panel != null)
                {
                    var information = HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1381105665, panelText, messageCaption, recordFirstTab.Title, tabText);

                    NotifyMessage(information);

                    OnRibbonTabCreateRequested(panelText, tabText, recordFirstTab.Id);

                    panel.Visible = true;

                    return panel;
                }
                else
                {
                    var message = HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1381105666, recordFirstTab.Title, tabText, panelText, messageCaption);

                    NotifyMessage(message);

                    return null;
                }
            }
        }
        private void OnRibbonTabCreateRequested(string panelText, string tabText, string firstTabText)
        {
            if (this.RibbonTabCreateRequested != null)
            {
                var argument = new RibbonTabCreateRequestEventArgs();

                argument.SetPanelName(panelText);
                argument.SetTabName(tabText);
                argument.SetPlacedTabId(firstTabText);

                this.RibbonTabCreateRequested(this, argument);
            }
        }
        /// <summary>
        /// Revitの起動がすでに済んでいる場合はForm Messengerを使用してメッセージを表示し、
        /// 起動中である場合は起動後に表示するためにメッセージをフィールドの内部リストに登録する。
        /// </summary>
        private void NotifyMessage(string message)
        {
            // True means Revit has already finished starting, so the message can be shown at once
            // instead of queued.
            if (this.uiApplication.IsLateAddinLoading)
            {
                this.ShowMessage(message);
            }
            else
            {
                if (!this.isInitializedHandlerRegistered)
                {
                    this.uiApplication.ControlledApplication.ApplicationInitialized += this.OnApplicationInitialized;

                    this.isInitializedHandlerRegistered = true;
                }

                this.pendingMessages.Add(message);
            }
        }
        private bool TryCreateRibbonTab(string textTab)
        {
            // Only InvalidOperationException counts as failure. An ArgumentException from
            // CreateRibbonTab is swallowed and true is still returned, so the tab is then looked
            // up by name as usable.
            try
            {
                this.uiApplication.CreateRibbonTab(textTab);
            }
            catch (Autodesk.Revit.Exceptions.ArgumentException)
            {
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException)
            {
                return false;
            }

            return true;
        }
        private RibbonPanel GetOrCreatePanelInTab(string tabText, string panelText)
        {
            // An existing panel with the same name, ignoring case, is reused, so repeated calls
            // return it instead of creating another.
            var panelContainer = this.uiApplication.GetRibbonPanels(tabText).FirstOrDefault(ite => string.Equals(ite.Name, panelText, System.StringComparison.InvariantCultureIgnoreCase));

            if (panelContainer != null)
            {
                return panelContainer;
            }

            // An InvalidOperationException from creation yields null, which sends the caller to
            // the default tab.
            try
            {
                return this.uiApplication.CreateRibbonPanel(tabText, panelText);
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException)
            {
            }

            return null;
        }
        private RibbonPanel GetOrCreatePanelInDefaultTab(string panelText)
        {
            // Uses the overloads that take no tab name, so lookup and creation happen on the tab
            // those overloads target, with the same case-insensitive name match.
            var existingPanel = this.uiApplication.GetRibbonPanels().FirstOrDefault(ite => string.Equals(ite.Name, panelText, System.StringComparison.InvariantCultureIgnoreCase));

            if (existingPanel != null)
            {
                return existingPanel;
            }

            try
            {
                return this.uiApplication.CreateRibbonPanel(panelText);
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException)
            {
            }

            return null;
        }
        private static Autodesk.Windows.RibbonTab GetDefaultRibbonTab()
        {
            // Returns the first tab whose Id equals the looked-up value, or null when none
            // matches.
            foreach (var item in Autodesk.Windows.ComponentManager.Ribbon.Tabs)
            {
                if (item.Id == MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(199810))
                {
                    return item;
                }
            }

            return null;
        }
        private void OnApplicationInitialized(object sender, ApplicationInitializedEventArgs e)

        {
            // Unsubscribes itself so the queued messages are shown at this event only.
            if (sender is Autodesk.Revit.ApplicationServices.Application application)
            {
                application.ApplicationInitialized -= this.OnApplicationInitialized;
            }

            // Messages are shown one after another, in the order they were queued.
            foreach (var item in this.pendingMessages)
            {
                this.ShowMessage(item);
            }
        }
        private void ShowMessage(string message)
        {
            // The box is parented to Revit's main window, with an OK button, no icon and
            // messageCaption as title.
            HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IMessageBoxProvider messenger = new HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.LEGBPLHNPODCIMKKPKPDKAIKMOAFBJDEAMJB(Autodesk.Windows.ComponentManager.ApplicationWindow);
            messenger.ShowMessageBox(message, messageCaption, MessageBoxButton.OK, MessageBoxImage.None);
        }


        #endregion Methods.
    }
}
