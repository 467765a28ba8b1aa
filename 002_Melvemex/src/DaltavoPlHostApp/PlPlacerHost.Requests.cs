/*
 * Validates a set of analytics data items and throws RequestValidateException at the first rule
 * that fails. Validate runs the checks in a fixed order: the general required parameters, the
 * numeric or dotted platform version in CustomDimension1, the digit-only id in CustomDimension2,
 * and CustomDimension8. Four more parameters are checked only when an EventAction item names a
 * trial or registration event. Each check enumerates the given sequence again, so a lazily built
 * sequence is evaluated repeatedly.
 */
namespace DaltavoPlHostApp
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LSApplicationInitializer.Analytics;
    using LSApplicationInitializer.Analytics.Exceptions;
    using Melvemex.Statistics.Enumerations;

    public class RequestValidator : IRequestValidator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Validate(IEnumerable<DataItem> dataElements)
        {
            // A null sequence raises ArgumentNullException rather than RequestValidateException,
            // while an empty sequence passes here and then fails at the ApplicationName check.
            if (dataElements == null)
            {
                throw new ArgumentNullException(nameof(dataElements));
            }

            this.InformationCheck(AnalyticsParameterType.ApplicationName, dataElements);
            this.InformationCheck(AnalyticsParameterType.ApplicationVersion, dataElements);

            this.PlatformVersionValidate(dataElements);
            this.CustomDimension2Validate(dataElements);
            this.InformationCheck(AnalyticsParameterType.CustomDimension8, dataElements);

            // Only EventAction items are compared against the trial and registration constants,
            // case-insensitively under the current culture. With neither present, the four checks
            // below are skipped and those parameters may be absent.
            if (this.IsTrialEvent(dataElements) || this.IsRegistrationEvent(dataElements))
            {
                this.InformationCheck(AnalyticsParameterType.EventLable, dataElements);
                this.InformationCheck(AnalyticsParameterType.Language, dataElements);

                this.InformationCheck(AnalyticsParameterType.CustomDimension3, dataElements);
                this.InformationCheck(AnalyticsParameterType.CustomDimension4, dataElements);
            }
        }

        #region Private

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsTrialEvent(IEnumerable<DataItem> dataElements)
        {
            return dataElements.Any(x => x.Type == AnalyticsParameterType.EventAction &&
                                         string.Equals(x.Value, AnalyticsConstants.EventTypeTrial,
                                             StringComparison.CurrentCultureIgnoreCase));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsRegistrationEvent(IEnumerable<DataItem> dataElements)
        {
            return dataElements.Any(x => x.Type == AnalyticsParameterType.EventAction &&
                                         string.Equals(x.Value, AnalyticsConstants.EventTypeRegistration,
                                             StringComparison.CurrentCultureIgnoreCase));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InformationCheck(AnalyticsParameterType parameterType, IEnumerable<DataItem> dataElements)
        {
            var searchParameter = new
            {
                type = parameterType
            };

            // Only the first item of the requested type is examined, so when duplicates exist, a
            // later non-empty copy cannot make up for an empty first one.
            var dataElement =
                dataElements.FirstOrDefault(item => item.Type == parameterType);

            // A missing parameter and a present but empty or whitespace value raise different
            // resource messages, each formatted with the parameter type's name.
            if (dataElement == null)
            {
                throw new RequestValidateException(string.Format(LsPlPlacerHost.Resources.Strings.irc_REQUIRED_ANALYTICS_PARAMETER_NOT_SET, searchParameter.type), null);
            }

            if (string.IsNullOrWhiteSpace(dataElement.Value))
            {
                throw new RequestValidateException(string.Format(LsPlPlacerHost.Resources.Strings.irc_EMPTY_REQUIRED_ANALYTICS_PARAMETER, searchParameter.type), null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PlatformVersionValidate(IEnumerable<DataItem> dataElements)
        {
            var parameter = new
            {
                platformVersionParameter = AnalyticsParameterType.CustomDimension1
            };

            // Running the presence check first guarantees that the lookup below finds an item with
            // a non-blank value, so its Value can be read without a null check.
            this.InformationCheck(parameter.platformVersionParameter, dataElements);

            var platformVersionString = dataElements.FirstOrDefault(item => item.Type == parameter.platformVersionParameter).Value;

            // Either form is accepted: "10" passes as an int even though Version.TryParse needs at
            // least two parts, and "10.0.19041" passes as a Version even though it is not an int;
            // "10.x" fails both.
            if (!(int.TryParse(platformVersionString, out var platformVersionInt)
                  || Version.TryParse(platformVersionString, out var platformVersionVersion)))
            {
                throw new RequestValidateException(LsPlPlacerHost.Resources.Strings.irc_ERROR_DURING_TEXT_FORMATTING, null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CustomDimension2Validate(IEnumerable<DataItem> dataElements)
        {
            var parameter = new
            {
                salesForceIdParameter = AnalyticsParameterType.CustomDimension2
            };

            this.InformationCheck(parameter.salesForceIdParameter, dataElements);

            var salesForceId = dataElements.FirstOrDefault(item => item.Type == parameter.salesForceIdParameter).Value;

            // The pattern allows only ASCII digits, so with the length and prefix rules
            // "001234567890123" (15 digits) passes, while "0012345678901234" (16 digits) or
            // "002234567890123" fails.
            var regexSalesForceId = new System.Text.RegularExpressions.Regex("^[0-9]+$");

            // The id must be 15 or 18 characters, all digits, and start with "001" or "006".
            if (!(salesForceId.Length == 15 || salesForceId.Length == 18)
                || !regexSalesForceId.IsMatch(salesForceId)
                || !(salesForceId.StartsWith("001", StringComparison.OrdinalIgnoreCase)
                     || (salesForceId.StartsWith("006", StringComparison.OrdinalIgnoreCase))))
            {
                // All three failures report the same message, which does not say which rule was
                // broken.
                throw new RequestValidateException(LsPlPlacerHost.Resources.Strings.irc_not_allow_label_key, null);
            }
        }

        #endregion
    }
}
