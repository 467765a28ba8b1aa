/*
 * Runs a caller's delegate inside a Revit transaction group. On success, Assimilate merges the
 * transactions committed inside the delegate into one undo entry. If anything in the try block
 * throws, the group is rolled back and the same exception is rethrown. The generic overload does
 * the same and returns the delegate's value.
 */
using Autodesk.Revit.DB;
using System;

namespace RevitTransactions
{
	public static class TransactionGroupWrapper
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Wrap(Autodesk.Revit.DB.Document document, string strGroupName, System.Action action)
		{
			Autodesk.Revit.DB.TransactionGroup transactionGroup = new Autodesk.Revit.DB.TransactionGroup(document, strGroupName);
			try
			{
				transactionGroup.Start();
				action();
				transactionGroup.Assimilate();
			}
			catch
			{
				transactionGroup.RollBack();
				throw;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TResult Wrap<TResult>(Autodesk.Revit.DB.Document document, string strGroupName, System.Func<TResult> function)
		{
			TResult result = default(TResult);
			Autodesk.Revit.DB.TransactionGroup transactionGroup = new Autodesk.Revit.DB.TransactionGroup(document, strGroupName);
			try
			{
				transactionGroup.Start();
				result = function();
				transactionGroup.Assimilate();
			}
			catch
			{
				transactionGroup.RollBack();
				throw;
			}
			// This line is reached only when nothing threw, so the value returned always comes
			// from function rather than default(TResult).
			return result;
		}
	}
}
