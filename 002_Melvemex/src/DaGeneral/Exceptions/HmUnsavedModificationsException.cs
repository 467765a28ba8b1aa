using System;
using System.Runtime.Serialization;
namespace DaGeneral.Exceptions
{
    /// <summary>
    /// Exception that carries the number of unsaved modifications.
    /// </summary>
    public class HmUnsavedModificationsException :
        System.Exception
    {
        int m_unsavedModifications;

        /// <summary>
        /// Gets or sets the number of unsaved modifications.
        /// </summary>
        /// <value>The number of unsaved modifications.</value>
        public int UnsavedModifications
        {
            [System.Runtime.CompilerServices.MethodImpl(
              System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return
                  m_unsavedModifications;
            }
            [System.Runtime.CompilerServices.MethodImpl(
              System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {

                this.m_unsavedModifications =
                  value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HmUnsavedModificationsException"/> class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HmUnsavedModificationsException() :
          base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HmUnsavedModificationsException"/> class.
        /// </summary>
        /// <param name="p_str_message">
        /// The text of the message.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HmUnsavedModificationsException(string p_str_message) :
          base(p_str_message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HmUnsavedModificationsException"/> class.
        /// </summary>
        /// <param name="p_int_unsavedModifications">
        /// The number of unsaved modifications.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HmUnsavedModificationsException(
        int p_int_unsavedModifications) :
          this()
        {
            // The message stays the default one here; the count is set only after the base
            // constructor has run.
            UnsavedModifications =
              p_int_unsavedModifications;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="HmUnsavedModificationsException"/> class.
        /// </summary>
        /// <param name="p_serializationinfo">
        /// The serialization information.
        /// </param>
        /// <param name="p_streamingcontext">
        /// The streaming context.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected HmUnsavedModificationsException(
          SerializationInfo p_serializationinfo,
          StreamingContext p_streamingcontext) :
          base(p_serializationinfo, p_streamingcontext)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HmUnsavedModificationsException"/> class.
        /// </summary>
        /// <param name="p_str_message">
        /// The text of the message.
        /// </param>
        /// <param name="p_exception_inner">The inner exception.</param>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HmUnsavedModificationsException(
          string p_str_message,
          Exception p_exception_inner) :
          base(p_str_message, p_exception_inner)
        {
        }
    }
}
