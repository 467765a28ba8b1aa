using System;

namespace Managers
{
    /// <summary>
    /// Outcome of checking elements out for editing: the workset another user owns, or that the
    /// local model is out of date. Whether to go on when another user owns an element is asked
    /// through the question given to the constructor; with no question the answer is no.
    /// </summary>
    public class CheckoutResult
    {
        private readonly Func<string, bool> confirmOwnedByOtherUser;

        public CheckoutResult(Func<string, bool> confirmOwnedByOtherUser = null)
        {
            this.confirmOwnedByOtherUser = confirmOwnedByOtherUser;
        }

        public bool IsOwnedByOtherUser { get; private set; }

        public string Workset { get; private set; }

        public bool IsOutOfDate { get; private set; }

        public void SetOwnedByOtherUser(string workset)
        {
            IsOwnedByOtherUser = true;
            Workset = workset;
        }

        public void SetOutOfDate()
        {
            IsOutOfDate = true;
        }

        public bool ConfirmOwnedByOtherUser(string workset)
        {
            SetOwnedByOtherUser(workset);
            return confirmOwnedByOtherUser != null && confirmOwnedByOtherUser(workset);
        }
    }
}
