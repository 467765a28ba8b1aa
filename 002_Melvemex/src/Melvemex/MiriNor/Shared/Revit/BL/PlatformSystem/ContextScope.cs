using System;

namespace Melvemex.MiriNor.Shared.Revit.BL.PlatformSystem
{
    /// <summary>Holds the context the MiriNor platform calls currently run in.</summary>
    public sealed class ContextManager
    {
        private static readonly ContextManager Instance = new ContextManager();

        private object context;

        public static ContextManager GetInstance() => Instance;

        public object GetContext() => context;

        internal void SetContext(object value) => context = value;
    }

    /// <summary>Makes a context current from Enter until the scope is disposed, then puts back the one before.</summary>
    public sealed class ContextScope : IDisposable
    {
        private readonly object context;
        private object previous;
        private bool entered;

        public ContextScope(object context)
        {
            this.context = context;
        }

        public void Enter()
        {
            previous = ContextManager.GetInstance().GetContext();
            ContextManager.GetInstance().SetContext(context);
            entered = true;
        }

        public void Dispose()
        {
            if (entered)
            {
                ContextManager.GetInstance().SetContext(previous);
                entered = false;
            }
        }
    }

    /// <summary>Runs an edit in a new transaction (NewTransaction.Yes) or in the one already open.</summary>
    public static class TransactionRunner
    {
        public static void Run(Autodesk.Revit.DB.Document document, General.NewTransaction newTransaction, Action action) =>
            Utilities.TransactionHelper.Execute(document, newTransaction, action);
    }

    public static class DoubleUtils
    {
        /// <summary>Whether the two values differ by less than the tolerance.</summary>
        public static bool Eq(double a, double b, double tolerance) => BL.Platform.Math.EqualDoubles(a, b, tolerance);
    }
}
