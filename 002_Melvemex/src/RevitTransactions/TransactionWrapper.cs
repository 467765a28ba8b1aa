/*
 * Runs a caller's delegate inside one Revit transaction obtained from
 * Transactions.TransactionManager for the document. The transaction is committed when the delegate
 * returns and rolled back when any step in the try block throws, after which the exception
 * propagates. The full overloads can also install a failures preprocessor, run a cleanup delegate
 * before the rollback, and run a final delegate on every exit. The short overloads pass null for
 * all three.
 */
using Autodesk.Revit.DB;
using System;

namespace RevitTransactions
{
	public static class TransactionWrapper
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Wrap(Autodesk.Revit.DB.Document document, string strTransactionName, System.Action action)
		{
			// Forwards to the full overload with no failures preprocessor, no cleanup delegate and
			// no final delegate.
			Wrap(document, strTransactionName, (Autodesk.Revit.DB.IFailuresPreprocessor)null, action, (System.Action)null, (System.Action)null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Wrap(Autodesk.Revit.DB.Document document, string strTransactionName, Autodesk.Revit.DB.IFailuresPreprocessor failuresPreprocessor, System.Action actionTry, System.Action actionCatch = null, System.Action actionFinally = null)
		{
			Transactions.TransactionManager transaction = Transactions.TransactionManager.GetInstance(document);
			try
			{
				transaction.Start(strTransactionName);
				if (failuresPreprocessor != null)
				{
					// Failure handling is changed only when a preprocessor is given.
					// SetClearAfterRollback(true) makes Revit drop the failures recorded in a
					// transaction that ends up rolled back.
					Autodesk.Revit.DB.FailureHandlingOptions failureHandlingOptions = transaction.GetFailureHandlingOptions().SetFailuresPreprocessor(failuresPreprocessor);
					failureHandlingOptions.SetClearAfterRollback(true);
					transaction.SetFailureHandlingOptions(failureHandlingOptions);
				}
				actionTry();
				transaction.Commit();
			}
			catch
			{
				// actionCatch runs while the transaction is still open, before RollBack. The inner
				// finally makes RollBack run even if actionCatch throws, and in that case
				// actionCatch's exception replaces the original one.
				try
				{
					if (actionCatch != null)
					{
						actionCatch();
					}
				}
				finally
				{
					transaction.RollBack();
				}
				throw;
			}
			finally
			{
				// actionFinally runs after Commit on success and after RollBack on failure, so it
				// always sees the transaction already ended.
				if (actionFinally != null)
				{
					actionFinally();
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TResult Wrap<TResult>(Autodesk.Revit.DB.Document document, string strTransactionName, System.Func<TResult> function)
		{
			// Same forwarding as the non-generic short overload, but to the generic full overload,
			// which returns functionTry's value.
			return Wrap(document, strTransactionName, (Autodesk.Revit.DB.IFailuresPreprocessor)null, function);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TResult Wrap<TResult>(Autodesk.Revit.DB.Document document, string strTransactionName, Autodesk.Revit.DB.IFailuresPreprocessor failuresPreprocessor, System.Func<TResult> functionTry, System.Action actionCatch = null, System.Action actionFinally = null)
		{
			TResult result = default(TResult);
			Transactions.TransactionManager transaction = Transactions.TransactionManager.GetInstance(document);
			try
			{
				transaction.Start(strTransactionName);
				if (failuresPreprocessor != null)
				{
					Autodesk.Revit.DB.FailureHandlingOptions failureHandlingOptions = transaction.GetFailureHandlingOptions().SetFailuresPreprocessor(failuresPreprocessor);
					failureHandlingOptions.SetClearAfterRollback(true);
					transaction.SetFailureHandlingOptions(failureHandlingOptions);
				}
				result = functionTry();
				transaction.Commit();
			}
			catch
			{
				try
				{
					if (actionCatch != null)
					{
						actionCatch();
					}
				}
				finally
				{
					transaction.RollBack();
				}
				throw;
			}
			finally
			{
				if (actionFinally != null)
				{
					actionFinally();
				}
			}
			// result is returned only after Commit has succeeded, so a value produced inside a
			// rolled-back transaction never reaches the caller.
			return result;
		}
	}
}
