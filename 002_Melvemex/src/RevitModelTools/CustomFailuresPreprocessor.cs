/*
 * Handles the failures Revit raises when a transaction ends, deleting warnings and resolving
 * errors automatically while the two flags allow it. The constructor turns both flags on. For each
 * failure message, PreprocessFailures first builds a log text from the description and a summary
 * of every failing element it can find. It then acts on the message's severity and logs what it
 * did. It returns ProceedWithCommit only when every message was handled, and otherwise waits for
 * user input.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;

namespace RevitModelTools
{
	public class CustomFailuresPreprocessor : IFailuresPreprocessor
	{
		/// <summary>
		/// Passed to get_Parameter in GetElementSummaryInfo, and the value found is logged under
		/// the label Mark.
		/// </summary>
		private const BuiltInParameter MarkParameter = (BuiltInParameter)(-1114240);

		private bool DeleteWarnings;

		private bool ResolveErrors;

		public bool DoDeleteWarnings()
		{
			return DeleteWarnings;
		}

		public void SetDeleteWarnings(bool value)
		{
			DeleteWarnings = value;
		}

		public bool DoResolveErrors()
		{
			return ResolveErrors;
		}

		public void SetResolveErrors(bool value)
		{
			ResolveErrors = value;
		}

		public FailureProcessingResult PreprocessFailures(FailuresAccessor accessor)
		{
			IList<FailureMessageAccessor> failureMessages = accessor.GetFailureMessages();
			// With no messages there is nothing to resolve, so the transaction continues
			// unchanged.
			if (failureMessages.Count == 0)
			{
				return FailureProcessingResult.Continue;
			}
			// Counts the handled messages, and the count is compared with the total to choose the
			// result. For example, 3 messages where one throws gives 2 of 3, and so
			// WaitForUserInput.
			int num = 0;
			foreach (FailureMessageAccessor item in failureMessages)
			{
				// Built before the try so that the catch can name the failure in its log entry.
				string failuresMessage = GetFailuresMessage(accessor, item);
				try
				{
					FailureSeverity severity = item.GetSeverity();
					if (severity == FailureSeverity.Warning && DoDeleteWarnings())
					{
						accessor.DeleteWarning(item);
						num++;
						Logger.write_warning(string.Format("Warning {0} deleted automatically by the CAD system.", failuresMessage));
					}
					else if (severity == FailureSeverity.Error && DoResolveErrors())
					{
						// DeleteElements is chosen when it is offered, so the error is resolved by
						// removing the involved elements. Otherwise the message's current
						// resolution type is applied.
						if (item.HasResolutionOfType(FailureResolutionType.DeleteElements))
						{
							item.SetCurrentResolutionType(FailureResolutionType.DeleteElements);
						}
						accessor.ResolveFailure(item);
						Logger.write_error($"Error {failuresMessage} deleted automatically by the CAD system.");
						num++;
					}
				}
				catch (Exception ex)
				{
					// A message that throws is logged and not counted, and the loop goes on with
					// the rest.
					Logger.write_error($"Failure {failuresMessage} could not be processed automatically.");
					Logger.LogException(ex);
				}
			}
			// Messages of any other severity, or whose flag is off, are not counted either, so
			// they also lead to WaitForUserInput.
			if (num == failureMessages.Count)
			{
				return FailureProcessingResult.ProceedWithCommit;
			}
			return FailureProcessingResult.WaitForUserInput;
		}

		private string GetFailuresMessage(FailuresAccessor a, FailureMessageAccessor failureMessage)
		{
			string failureMessageText = GetFailureMessageText(failureMessage);
			string modelElementInfo = GetModelElementInfo(a, failureMessage);
			return string.Format("{0}\r\n  Involved elements:\r\n{1}", failureMessageText, modelElementInfo);
		}

		private string GetFailureMessageText(FailureMessageAccessor a)
		{
			try
			{
				// Falls back to a fixed text when the description cannot be read.
				return a.GetDescriptionText();
			}
			catch
			{
				return "No description text available for failure message.";
			}
		}

		private string GetModelElementInfo(FailuresAccessor a, FailureMessageAccessor failureMessage)
		{
			// Starts with a line break so that the element list begins below the header line.
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder("\r\n");
			Document document = a.GetDocument();
			foreach (ElementId failingElementId in failureMessage.GetFailingElementIds())
			{
				// Elements that are missing or that throw are skipped and left out of the list.
				try
				{
					Element element = document.GetElement(failingElementId);
					if (element != null)
					{
						stringBuilder.AppendFormat("   {0}\r\n", GetElementSummaryInfo(element));
					}
				}
				catch
				{
				}
			}
			return stringBuilder.ToString();
		}

		private string GetElementSummaryInfo(Element elm)
		{
			// Yields one line such as "ElementType: FamilyInstance, Name: X, Category: Y; Mark:
			// 12", with each later part added only when it is present.
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(string.Format("ElementType: {0}, Name: {1}", elm.GetType().Name, elm.Name));
			if (elm is FamilyInstance familyInstance)
			{
				Category category = ((Element)familyInstance).Category;
				if (category != null)
				{
					stringBuilder.AppendFormat(", Category: {0}", category.Name);
				}
				if (familyInstance.MEPModel is MechanicalFitting mechanicalFitting)
				{
					stringBuilder.AppendFormat(", FittingType: {0}", mechanicalFitting.PartType);
				}
			}
			Parameter parameter = elm.get_Parameter(MarkParameter);
			if (parameter != null)
			{
				stringBuilder.AppendFormat("; Mark: {0}", ParameterValueHelper.GetValueAsString(parameter));
			}
			// The shared parameters are looked up by definition id and logged as Projektnummer and
			// Erstauftrag.
			parameter = ParameterLookup.GetParameter(elm, SharedParameters.Definitions.ProjectNumber.GetDefinitionId());
			if (parameter != null)
			{
				stringBuilder.AppendFormat("; Projektnummer: {0}", ParameterValueHelper.GetValueAsString(parameter));
			}
			parameter = ParameterLookup.GetParameter(elm, SharedParameters.Definitions.FirstOrder.GetDefinitionId());
			if (parameter != null)
			{
				stringBuilder.AppendFormat("; Erstauftrag: {0}", ParameterValueHelper.GetValueAsString(parameter));
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Both automatic actions are on unless a caller switches them off with the setters.
		/// </summary>
		public CustomFailuresPreprocessor()
		{
			RuntimeInitializer.Initialize();
			DeleteWarnings = true;
			ResolveErrors = true;
		}
	}
}
