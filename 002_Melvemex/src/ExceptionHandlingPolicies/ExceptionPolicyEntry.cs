namespace ExceptionHandlingPolicies
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ExceptionHandlers;
    using Melvemex.ErrorHandler.Utils;

    /// <summary>
    /// One entry of an exception policy: the exception type it is for, its handlers (run in
    /// order, each getting what the previous one returned) and what happens afterwards.
    /// </summary>
    public class ExceptionPolicyEntry
    {
        private readonly List<IPolicyExceptionHandler> _handlers;

        public ExceptionPolicyEntry(Type exceptionType, PostHandlingAction postHandlingAction, IEnumerable<IPolicyExceptionHandler> handlers)
        {
            ExceptionType = exceptionType ?? throw new ArgumentNullException(nameof(exceptionType));
            PostHandlingAction = postHandlingAction;
            _handlers = (handlers ?? throw new ArgumentNullException(nameof(handlers))).ToList();
        }

        public Type ExceptionType { get; }

        public PostHandlingAction PostHandlingAction { get; }

        /// <summary>
        /// Runs the handlers. Returns true when the caller should rethrow; exceptionToThrow is set
        /// for ThrowNewException to what the last handler returned.
        /// </summary>
        public bool Handle(Exception exception, out Exception exceptionToThrow)
        {
            var handlingInstanceId = Guid.NewGuid();
            var current = exception;
            foreach (var handler in _handlers)
            {
                current = handler.HandleException(current, handlingInstanceId);
            }

            exceptionToThrow = null;
            switch (PostHandlingAction)
            {
                case PostHandlingAction.NotifyRethrow:
                    return true;
                case PostHandlingAction.ThrowNewException:
                    exceptionToThrow = current;
                    return true;
                default:
                    return false;
            }
        }
    }
}
