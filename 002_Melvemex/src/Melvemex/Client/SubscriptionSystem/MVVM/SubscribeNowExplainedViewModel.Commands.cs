using Commands;

namespace Melvemex.Client.SubscriptionSystem.MVVM
{
   internal partial class SubscribeNowExplainedViewModel
   {
      private readonly RelayCommand _subscribeNowCommand;
      private readonly RelayCommand _onContentRenderedCommand;
   }
}
