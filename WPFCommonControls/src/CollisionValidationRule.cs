/*
 * A WPF validation rule that fails any value equal to a name in CollisionNames and reports
 * ErrorMessage; every other value is valid.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

namespace WPFCommonControls.ValidationRules
{
    /// <summary>
    /// A value equal to one of CollisionNames is invalid, with ErrorMessage.
    /// </summary>
    public class CollisionValidationRule : ValidationRule
    {
        public IEnumerable<string> CollisionNames { get; set; }

        public string ErrorMessage { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The match is exact and case-sensitive, so "Blue" does not collide with "blue"; a
            // value that is not a string becomes null here, and CollisionNames must be set before
            // Validate runs.
            if (CollisionNames.Contains(value as string))
            {
                return new ValidationResult(false, ErrorMessage);
            }

            return ValidationResult.ValidResult;
        }
    }
}
