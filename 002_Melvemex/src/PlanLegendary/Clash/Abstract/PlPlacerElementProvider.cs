namespace PlanLegendary.Clash.Abstract
{
    using AL.LanguageSystem.Library.LanguageCodeAccess.LanguageLoader;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using Melvemex.Apps.HttpCommunication.WebProxy;
    using Melvemex.Apps.ProductExport.Interfaces;
    using Melvemex.AutoUpdate;
    using Melvemex.BL.Analytics.LogManager;
    using Melvemex.BL.Analytics.LogManager.CBMelvemexInfo;
    using Melvemex.BL.Entities;
    using Melvemex.BL.FreeUsage;
    using Melvemex.PlPlacer.TransferLayer;
    using Melvemex.Revit.Services;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using WebProxyException = PlPlacer.WebProxy.WebProxyException;

    /// <summary>
    /// Elemento externo do PlanLegendary que é chamado para adicionar elementos aos menus quando o evento de montagem da aplicação é chamado
    /// </summary>
    public abstract class PlPlacerElementProvider : AbstractPlPlacerElementProvider
    {
        /// <summary>
        /// Inicializa esta instância
        /// </summary>
        protected PlPlacerElementProvider()
        {
            // The application context is set up before any derived constructor runs, because the
            // members below resolve their services through ObjectManager.
            ApplicationContext.EnsureInitialized();
        }

        /// <summary>
        /// Configura esta instância
        /// </summary>
        /// <param name="language"></param>
        public abstract void Configure(string language, IntPtr parentWindowHandle);

        /// <summary>
        /// Nome do item dentro do menu do pluging
        /// </summary>
        /// <value>Texto que será exibido na labe do botão</value>
        public virtual string MenuItemsAction
        {
            get
            {
                // The caption is looked up each time it is read, so it follows the current
                // language; derived commands may override it.
                return LanguageCodeAccess.TranslateText(9132);
            }
        }

        /// <summary>
        /// Recupera uma string vazia
        /// </summary>
        protected string GetEmptyString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Guarda o usuario em memoria e recupera os serviços disponíveis nele
        /// </summary>
        /// <returns></returns>
        protected string GetUserMarblesString()
        {
            var usuario = ObjectManager.Resolve<CBUser>();
            var servicos = usuario.GetAvailableMarbles(LanguageCodeAccess.TranslateText(4912));
            // Takes only the first entry; an empty or null list falls back to an empty string, so
            // callers must treat empty as "no service available" rather than failing.
            return servicos != null && servicos.Count > 0 ? servicos[0].Value : string.Empty;
        }

        /// <summary>
        /// Exibe o erro
        /// </summary>
        /// <param name="ex"></param>
        protected void ShowUtilError(Exception ex)
        {
            ShowErrorMessage(ex);
            // The message is shown first for every exception; only a proxy authentication failure
            // additionally clears the language resources by replacing them with an empty list.
            if ((ex as WebProxyException)?.ErrorType == WebProxyErrorType.ProxyAuthentication)
            {
                ObjectManager.Resolve<CBMelvemexInfo>().SetLanguageResources(new List<DTOLocalizationTranslation>());
            }
        }

        /// <summary>
        /// Trata o erro de coleta das informações de atualização
        /// </summary>
        /// <param name="ex"></param>
        protected void GetUpdateInformationError(Exception ex)
        {
            try
            {
                // The localizations are updated and reloaded before any sentence is looked up, so
                // the warning shown by UnknownError below uses the refreshed texts.
                var cbMelvemexInfo = ObjectManager.Resolve<CBMelvemexInfo>();
                cbMelvemexInfo.UpdateTranslatedLocalizations();
                cbMelvemexInfo.ReloadLocalizations();
                var cbUpdateManager = ObjectManager.Resolve<CBUpdateManager>();
                // Handled and Mandatory mean the update check dealt with the situation itself, so
                // no warning is shown; any other status reports the original exception as an
                // unknown error.
                switch (cbUpdateManager.GetUpdateInformation())
                {
                    case UpdateStatus.Handled:
                    case UpdateStatus.Mandatory:
                        break;
                    default:
                        UnknownError(ex);
                        break;
                }
            }
            catch (Exception ex1)
            {
                // This handler must not throw, so any failure during the refresh or the update
                // check is only logged, under the menu caption of the resolved provider, and no
                // message is shown.
                CBLogManager.RegisterApplicationError(ObjectManager.Resolve<AbstractPlPlacerElementProvider>().MenuItemsAction, ex1);
            }
        }

        /// <summary>
        /// Trata o erro de proxy
        /// </summary>
        /// <param name="ex"></param>
        protected void ProxyAuthenticationError(Exception ex)
        {
            var str = ObjectManager.Resolve<CBMelvemexInfo>();
            var cbLanguageCodeAccess = ObjectManager.Resolve<CBLanguageCodeAccess>();

            // The exception is not shown; both the body and the title come from localized
            // sentences in the current language.
            ObjectManager.Resolve<CBMessageBox>().Show(str.GetLanguageSentence(1095761922, cbLanguageCodeAccess.Language), str.GetLanguageSentence(1095761921, cbLanguageCodeAccess.Language), MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Mostra a mensagem de erro de falha de conexão
        /// </summary>
        /// <param name="ex"></param>
        protected void FreemiumError(Exception ex)
        {
            var str = ObjectManager.Resolve<CBMelvemexInfo>();
            var cbLanguageCodeAccess = ObjectManager.Resolve<CBLanguageCodeAccess>();

            // Shares its title sentence with ConnectionError but uses a different body sentence.
            ObjectManager.Resolve<CBMessageBox>().Show(str.GetLanguageSentence(1347420329, cbLanguageCodeAccess.Language), str.GetLanguageSentence(1095761939, cbLanguageCodeAccess.Language), MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Mostra um erro
        /// </summary>
        /// <param name="ex"></param>
        protected void UtilErrorError(Exception ex)
        {
            var str = ObjectManager.Resolve<CBMelvemexInfo>();
            var cbLanguageCodeAccess = ObjectManager.Resolve<CBLanguageCodeAccess>();

            ObjectManager.Resolve<CBMessageBox>().Show(ex.Message, str.GetLanguageSentence(1095761935, cbLanguageCodeAccess.Language), MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Trata falhas de conexão com a internet
        /// </summary>
        /// <param name="ex"></param>
        protected void UnknownError(Exception ex)
        {
            var str = ObjectManager.Resolve<CBMelvemexInfo>();
            var cbLanguageCodeAccess = ObjectManager.Resolve<CBLanguageCodeAccess>();

            // The exception text is passed as an argument to the localized sentence, unlike
            // UtilErrorError, which shows ex.Message alone under the same title.
            ObjectManager.Resolve<CBMessageBox>().Show(str.GetLanguageSentence(1095761933, cbLanguageCodeAccess.Language, ex.Message), str.GetLanguageSentence(1095761935, cbLanguageCodeAccess.Language), MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Mostra a mensagem de erro de conexão
        /// </summary>
        /// <param name="ex"></param>
        protected void ConnectionError(Exception ex)
        {
            var str = ObjectManager.Resolve<CBMelvemexInfo>();
            var cbLanguageCodeAccess = ObjectManager.Resolve<CBLanguageCodeAccess>();

            ObjectManager.Resolve<CBMessageBox>().Show(str.GetLanguageSentence(1347420330, cbLanguageCodeAccess.Language), str.GetLanguageSentence(1095761939, cbLanguageCodeAccess.Language), MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Exibe o erro de Acesso Negado
        /// </summary>
        /// <param name="ex"></param>
        protected void AccessDeniedError(Exception ex)
        {
            var str = ObjectManager.Resolve<CBMelvemexInfo>();
            var cbLanguageCodeAccess = ObjectManager.Resolve<CBLanguageCodeAccess>();

            // The application name from CBConfig is passed as an argument into the localized
            // access denied sentence.
            ObjectManager.Resolve<CBMessageBox>().Show(str.GetLanguageSentence(1095761943, cbLanguageCodeAccess.Language, ObjectManager.Resolve<CBConfig>().AppName), str.GetLanguageSentence(1095761935, cbLanguageCodeAccess.Language), MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Mostra a mensagem do erro com o nome da aplicação como título
        /// </summary>
        /// <param name="ex"></param>
        protected void ShowErrorMessage(Exception ex)
        {
            // The raw exception text is shown with the application name as the title, without any
            // localization.
            ObjectManager.Resolve<CBMessageBox>().Show(ex.Message, ObjectManager.Resolve<CBConfig>().AppName, MessageBoxButton.OK, MessageBoxImage.None);
        }
    }


}
