/*
 * Turns three kinds of existing-element check problems into localized warnings. Each public method
 * looks up a numbered message in the user's language and formats it with a shortened path. It then
 * hands the message to the progress worker as the next step and refreshes the language manager.
 * The worker, message provider and user settings are resolved from the default service container
 * at construction, so that container must already hold them.
 */
using System;
using Melvemex.Platform.Container;
using Melvemex.Platform.Progress;
using Melvemex.Platform.Services;
using Melvemex.Platform.Session;
using Melvemex.Platform.Workers;
using UserData = AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore;

namespace Melvemex.Productline.Generator
{
    public class ExistingElementCheckNotifier : ProgressNotifier
    {
        private readonly IProgressWorker _worker;
        private readonly IMessageProvider _messageProvider;
        private readonly UserData _userData;

        public ExistingElementCheckNotifier() {
            _worker = ServiceContainer.Instance().Resolve<IProgressWorker>(ContainerKeys.Default);
            _messageProvider = ServiceContainer.Instance().Resolve<IMessageProvider>(ContainerKeys.Default);
            _userData = ServiceContainer.Instance().Resolve<UserData>(ContainerKeys.Default);
        }

        public void AddModelNotLoadedMessage(string a) {
            HandleWarning(_messageProvider.GetMessage(1347420176, _userData.Language, new object[] { clearPath(a) }));
        }

        public void AddNumberOfFamiliesAndTypesWrongMessage(string a) {
            HandleWarning(_messageProvider.GetMessage(1347420178, _userData.Language, new object[] { clearPath(a) }));
        }

        public void AddDuplicateWarning(string a) {
            HandleWarning(_messageProvider.GetMessage(1347420162, _userData.Language, new object[] { clearPath(a) }));
        }

        private void HandleWarning(string a) {
            _worker.GoNextStep(a);
            Melvemex.Language.Manager.Update();
        }

        /// <summary>
        /// Keeps only the text between the first and second underscore, so "Lib_Door_v2" gives
        /// "Door"; a string without an underscore comes back unchanged.
        /// </summary>
        private string clearPath(string a) {
            var split = a.Split('_');
            if (split.Length <= 1)
                return a;
            return split[1];
        }
    }
}
