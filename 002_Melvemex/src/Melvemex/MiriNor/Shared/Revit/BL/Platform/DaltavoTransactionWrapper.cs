using System;

namespace Melvemex.MiriNor.Shared.Revit.BL.Platform
{
	/// <summary>
	/// Helper class to wrap transactions.
	/// </summary>
	public static class DaltavoTransactionWrapper
	{
		public static void Wrap(Autodesk.Revit.DB.Document document, string strTransactionName, Action action)
		{
			Wrap(document, strTransactionName, null, action);
		}

		/// <summary>Wraps the action in a transaction step when a new transaction is asked for; otherwise it runs in the caller's.</summary>
		public static void Wrap(Autodesk.Revit.DB.Document document, General.NewTransaction newTransaction, Action action)
		{
			if (newTransaction == General.NewTransaction.Yes)
				Wrap(document, nameof(Wrap), action);
			else
				action();
		}

		public static void Wrap(Autodesk.Revit.DB.Document document, string strTransactionName, Autodesk.Revit.DB.IFailuresPreprocessor failuresPreprocessor, Action actionTry, Action actionCatch = null, Action actionFinally = null)
		{
			DaltavoTransaction daltavoTransaction = DaltavoTransaction.GetTransaction(document);
			try
			{
				daltavoTransaction.Start(strTransactionName);

				// GetFailureHandlingOptions returns null when the step is nested, so passing a
				// preprocessor to an inner wrapper while a root is open elsewhere throws, and that
				// throw goes through the rollback path.
				if (failuresPreprocessor != null)
				{
					var failureHandlingOptions = daltavoTransaction.GetFailureHandlingOptions()
																 .SetFailuresPreprocessor(failuresPreprocessor);
					// Failure messages are cleared when the transaction is rolled back.
					failureHandlingOptions.SetClearAfterRollback(true);
					daltavoTransaction.SetFailureHandlingOptions(failureHandlingOptions);
				}

				// Nested Wrap calls inside this action share the same DaltavoTransaction and push
				// sub-steps.
				actionTry();

				daltavoTransaction.Commit();
			}
			catch
			{
				try
				{
					// The catch action runs before the rollback, while the failed changes are still
					// in the document.
					if (actionCatch != null)
						actionCatch();
				}
				finally
				{
					// Rolls back only the innermost open step, then rethrows so that outer wrappers
					// also roll back their own step.
					daltavoTransaction.RollBack();
				}
				throw;
			}
			finally
			{
				// Runs on success and on failure, after the commit or the rollback.
				if (actionFinally != null)
					actionFinally();
			}
		}

		/// <summary>
		/// Wrap a function in a transaction.
		/// </summary>
		/// <remarks>
		/// Each MiriNor function must be wrapped into a transaction.
		/// Putting this method around each MiriNor function, will
		/// create the transaction and will commit it at the end or shipping
		/// any unhandled exception (after performing a roll back).
		/// </remarks>
		public static TResult Wrap<TResult>(Autodesk.Revit.DB.Document document, string strTransactionName, Func<TResult> function)
		{
			return Wrap<TResult>(document, strTransactionName, null, function);
		}

		public static TResult Wrap<TResult>(Autodesk.Revit.DB.Document document, string strTransactionName, Autodesk.Revit.DB.IFailuresPreprocessor failuresPreprocessor, Func<TResult> functionTry, Action actionCatch = null, Action actionFinally = null)
		{
			// The default value is never returned when an exception is thrown; the rethrow leaves
			// the method instead.
			TResult result = default;
			DaltavoTransaction daltavoTransaction = DaltavoTransaction.GetTransaction(document);
			try
			{
				daltavoTransaction.Start(strTransactionName);

				if (failuresPreprocessor!=null)
				{
					var failureHandlingOptions = daltavoTransaction.GetFailureHandlingOptions()
																 .SetFailuresPreprocessor(failuresPreprocessor);
					failureHandlingOptions.SetClearAfterRollback(true);
					daltavoTransaction.SetFailureHandlingOptions(failureHandlingOptions);
				}
				
				result=functionTry();

				daltavoTransaction.Commit();
			}
			catch
			{
				// The wrapped function failed, the document will (with a high
				// possibility) be in an inconsistent state.
				try
				{
					if (actionCatch != null)
						actionCatch();
				}
				finally
				{
					daltavoTransaction.RollBack();
				}
				throw;
			}
			finally
			{
				if (actionFinally != null)
					actionFinally();
			}
			return result;
		}

	}
}
