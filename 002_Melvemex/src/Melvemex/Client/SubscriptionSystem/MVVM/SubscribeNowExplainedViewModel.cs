/*
 * Backs a dialog that invites the user to subscribe for one application, functionality or
 * manufacturer. One of three factory methods validates the name and builds the instance. The
 * constructor normalizes the names, creates the commands and loads translated texts.
 * LoadTranslations picks the message by which name is non-empty and splits it into two display
 * parts. The subscribe command sets the dialog result and opens the subscribe page.
 */
using Melvemex.AppsStore.Interop;
using Melvemex.AppsStore.Localization;
using Melvemex.Apps.PresentationFramework.MVVM;
using Commands;
using System;
using System.Windows.Forms;

namespace Melvemex.Client.SubscriptionSystem.MVVM
{
   internal partial class SubscribeNowExplainedViewModel : BaseViewModel
   {
      /// <summary>
      /// The constructor rejects null, so SubscribeNow can call this without a check.
      /// </summary>
      private readonly AppsStoreHelper _appsStoreHelper;
      private string _currentApplication;
      private string _currentManufacturer;
      private string _currentDisplayedText;
      private readonly string _currentFunctionality;
      private string _subscribeNowButtonText;
      private string[] _subscribeNowMessageText;
      private string _subscribeNowMessageText1;
      private string _subscribeNowMessageText2;
      private WebBrowser _webBrowserSubscribeNowInfo;
      /// <summary>
      /// Set by the factories' object initializers, which run only after the constructor and
      /// LoadTranslations have finished.
      /// </summary>
      private int _heightWebBrowserPage;
      public string CurrentApplication { get => _currentApplication; set => _currentApplication = value; }
      public string CurrentManufacturer { get => _currentManufacturer; set => _currentManufacturer = value; }
      public string CurrentDisplayedText { get => _currentDisplayedText; set => _currentDisplayedText = value; }
      public string CurrentFunctionality => _currentFunctionality;
      public RelayCommand SubscribeNowCommand => _subscribeNowCommand;

      public RelayCommand OnContentRenderedCommand => _onContentRenderedCommand;
      public string SubscribeNowButtonText { get => _subscribeNowButtonText; private set => _subscribeNowButtonText = value; }

      public string[] SubscribeNowMessageText { get => _subscribeNowMessageText; private set => _subscribeNowMessageText = value; }

      public string SubscribeNowMessageText1 { get => _subscribeNowMessageText1; private set => _subscribeNowMessageText1 = value; }

      public string SubscribeNowMessageText2 { get => _subscribeNowMessageText2; private set => _subscribeNowMessageText2 = value; }

      public WebBrowser WebBrowserSubscribeNowInfo { get => _webBrowserSubscribeNowInfo; private set => _webBrowserSubscribeNowInfo = value; }

      public int HeightWebBrowserPage { get => _heightWebBrowserPage; private set => _heightWebBrowserPage = value; }

      /// <summary>
      /// Each factory passes exactly one non-null name, which decides the message chosen in
      /// LoadTranslations.
      /// </summary>
      private SubscribeNowExplainedViewModel(AppsStoreHelper appsStoreHelper, string manufacturerName, string functionality, string applicationName)
      {
         if (appsStoreHelper == null)
         {
            throw new ArgumentNullException("appsStoreHelper should not be null");
         }

         _appsStoreHelper = appsStoreHelper;
         // Interpolating the ?. result turns null into an empty string, so none of the three names
         // is ever null; e.g. null gives "", "  Paint  " gives "Paint".
         CurrentManufacturer = $"{manufacturerName?.Trim()}";
         _currentFunctionality = $"{functionality?.Trim()}";
         CurrentApplication = $"{applicationName?.Trim()}";
         WebBrowserSubscribeNowInfo = new WebBrowser();
         _subscribeNowCommand = new RelayCommand(new Action(SubscribeNow), (Func<bool>)null);
         // RemoveIcon receives the command parameter as its sender, so the view must pass its
         // Window as that parameter.
         _onContentRenderedCommand = new RelayCommand(new Action<object>(HwndSourceHelper.RemoveIcon), (Func<bool>)null);
         // Runs last because it reads the three names assigned above.
         LoadTranslations();
      }

      public static SubscribeNowExplainedViewModel CreateForApplication(AppsStoreHelper appsStoreHelper, string applicationName, int heighHtmlPage)
      {
         // Empty and whitespace-only names are rejected too, because after trimming they would
         // leave every name empty and fall to the application message with nothing to display.
         if (string.IsNullOrWhiteSpace(applicationName))
         {
            throw new ArgumentNullException("applicationName should not be null or whitespace.");
         }

         return new SubscribeNowExplainedViewModel(appsStoreHelper, null, null, applicationName)
         {
            HeightWebBrowserPage = heighHtmlPage
         };
      }
      public static SubscribeNowExplainedViewModel CreateForFunctionality(AppsStoreHelper appsStoreHelper, string functionality, int heighHtmlPage)
      {
         if (string.IsNullOrWhiteSpace(functionality))
         {
            throw new ArgumentNullException("functionality should not be null or whitespace.");
         }

         return new SubscribeNowExplainedViewModel(appsStoreHelper, null, functionality, null)
         {
            HeightWebBrowserPage = heighHtmlPage
         };
      }
      public static SubscribeNowExplainedViewModel CreateForManufacturer(AppsStoreHelper appsStoreHelper, string manufacturerName, int heighHtmlPage)
      {
         if (string.IsNullOrWhiteSpace(manufacturerName))
         {
            throw new ArgumentNullException("manufacturerName should not be null or whitespace.");
         }

         return new SubscribeNowExplainedViewModel(appsStoreHelper, manufacturerName, null, null)
         {
            HeightWebBrowserPage = heighHtmlPage
         };
      }
      private void LoadTranslations()
      {
         string translationsGroup = TranslationCatalog.GetViewTranslationsGroup();

         WindowTitle = TranslationCatalog.GetTranslation(translationsGroup, 1347616769);
         SubscribeNowButtonText = TranslationCatalog.GetTranslation(translationsGroup, 1347616770);
         string subscribeNowMessage;
         // Checked in the order manufacturer, functionality, application; e.g.
         // CreateForFunctionality(h, "Export", 300) leaves the manufacturer "", takes the second
         // branch and displays "Export".
         if (!string.IsNullOrEmpty(CurrentManufacturer))
         {
            subscribeNowMessage = TranslationCatalog.GetTranslation(translationsGroup, 1347616771);
            CurrentDisplayedText = CurrentManufacturer;
         }
         else if (!string.IsNullOrEmpty(CurrentFunctionality))
         {
            subscribeNowMessage = TranslationCatalog.GetTranslation(translationsGroup, 1347616781);
            CurrentDisplayedText = CurrentFunctionality;
         }
         else
         {
            subscribeNowMessage = TranslationCatalog.GetTranslation(translationsGroup, 1347616772);
            CurrentDisplayedText = CurrentApplication;
         }
         // StringSplitOptions.None keeps empty pieces; e.g. "A |#| B" becomes ["A ", " B"],
         // trimmed below to "A" and "B".
         SubscribeNowMessageText = subscribeNowMessage.Split(new string[] { "|#|" }, StringSplitOptions.None);
         // With any other piece count, Text1 and Text2 stay null and only the raw array is
         // available.
         if (SubscribeNowMessageText.Length == 2)
         {
            SubscribeNowMessageText1 = SubscribeNowMessageText[0].Trim();
            SubscribeNowMessageText2 = SubscribeNowMessageText[1].Trim();
         }
      }

      private void SubscribeNow()
      {
         // The result is assigned first, so it is already recorded if opening the page throws.
         DialogResult = true;
         _appsStoreHelper.OpenSubscribePage();
      }
   }
}
