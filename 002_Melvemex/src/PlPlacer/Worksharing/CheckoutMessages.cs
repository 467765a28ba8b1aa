/*
 * Holds the texts and owner-display flags that WorksharingManager uses when it reports or asks
 * about elements that are blocked by ownership or are behind the central model.
 */
using System.Runtime.CompilerServices;

namespace PlPlacer.Worksharing
{
    public class CheckoutMessages
    {
        private string ownedByOtherUserMessage;
        /// <summary>
        /// When true, NotifyOwnedByOtherUser appends the owner's name to OwnedByOtherUserMessage,
        /// provided the owner string is not empty.
        /// </summary>
        private bool showOwnerInMessage;
        /// <summary>
        /// An empty value makes NotifyNotUpdated skip the notification, while the checkout still
        /// fails.
        /// </summary>
        private string notUpdatedMessage;
        /// <summary>
        /// Must be set before CheckoutElementsWithQuestion meets an element owned by another user;
        /// AskOwnedByOtherUser throws ArgumentException when it is null or empty.
        /// </summary>
        private string ownedByOtherUserQuestion;
        /// <summary>
        /// Plays the same role as ShowOwnerInMessage, for the Yes/No question.
        /// </summary>
        private bool showOwnerInQuestion;

        public string OwnedByOtherUserMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.ownedByOtherUserMessage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                this.ownedByOtherUserMessage = value;
            }
        }

        public bool ShowOwnerInMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.showOwnerInMessage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                this.showOwnerInMessage = value;
            }
        }

        public string NotUpdatedMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.notUpdatedMessage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                this.notUpdatedMessage = value;
            }
        }

        public string OwnedByOtherUserQuestion
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.ownedByOtherUserQuestion;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                this.ownedByOtherUserQuestion = value;
            }
        }

        public bool ShowOwnerInQuestion
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.showOwnerInQuestion;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                this.showOwnerInQuestion = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CheckoutMessages()
        {
            // Only the two plain messages get texts here; the question stays null and both owner
            // flags stay false until a caller sets them.
            this.OwnedByOtherUserMessage = HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1465057282);
            this.NotUpdatedMessage = HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1465057283);
        }
    }
}
