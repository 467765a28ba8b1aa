/*
 * Checks a bound value for being an email address that System.Net.Mail.MailAddress can parse.
 * Null, empty and whitespace-only values fail before any parsing is tried.
 */
using System;
using System.Globalization;
using System.Net.Mail;
using System.Windows.Controls;
using BrarivoPlPlacer.Resources;

namespace BrarivoPlPlacer.Assets.Validations
{
    public class EmailVerificateValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            bool isValid = value != null;
            string text = value as string;
            isValid &= !string.IsNullOrWhiteSpace(text);
            if (isValid)
            {
                try
                {
                    // The parsed address is discarded. Only a FormatException from the constructor
                    // counts as a failure.
                    MailAddress mailAddress = new MailAddress((string)value);
                }
                catch (FormatException)
                {
                    isValid = false;
                }
            }
            // The same error content is attached whether the value passed or failed, and isValid
            // alone decides the outcome.
            return new ValidationResult(isValid, StringResources.Get(206674));
        }
    }
}
