/*
 * Validation half of the view-model base: a property setter passes its new value to
 * ValidateProperty, which checks the property's data-annotation attributes (Required,
 * StringLength, EmailAddress, ...) through the DataAnnotations Validator, keeps the resulting
 * messages per property and raises ErrorsChanged so bound controls show them.
 */
namespace FenvaRia.Licensing.Common.ViewModels;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

/// <summary>
/// Base class for view models whose properties are validated by their data-annotation attributes.
/// </summary>
/// <seealso cref="INotifyDataErrorInfo" />
public abstract class ValidationBase : INotifyDataErrorInfo
{
    /// <summary>
    /// Error messages per property name; a property without errors has no entry.
    /// </summary>
    private readonly Dictionary<string, List<string>> mErrors = new Dictionary<string, List<string>>();

    /// <summary>
    /// Occurs when the validation errors of a property have changed.
    /// </summary>
    public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

    /// <summary>
    /// Gets a value indicating whether any property has validation errors.
    /// </summary>
    public bool HasErrors
    {
        get { return mErrors.Count > 0; }
    }

    /// <summary>
    /// Gets the validation error messages of a property.
    /// </summary>
    /// <param name="propertyName">Name of the property; null or empty asks for errors of the whole object, of which there are none.</param>
    /// <returns>The property's error messages, or an empty sequence.</returns>
    public IEnumerable GetErrors(string propertyName)
    {
        if (!string.IsNullOrEmpty(propertyName) && mErrors.TryGetValue(propertyName, out var errors))
        {
            return errors;
        }

        return Enumerable.Empty<string>();
    }

    /// <summary>
    /// Validates a property's new value against the property's data-annotation attributes, keeps
    /// the error messages and raises <see cref="ErrorsChanged"/>.
    /// </summary>
    /// <param name="value">The new value of the property.</param>
    /// <param name="propertyName">Name of the property.</param>
    protected void ValidateProperty(object value, string propertyName)
    {
        var results = new List<ValidationResult>();
        var context = new ValidationContext(this) { MemberName = propertyName };

        // The validator reports only Required when that fails, else every other failing attribute.
        if (Validator.TryValidateProperty(value, context, results))
        {
            mErrors.Remove(propertyName);
        }
        else
        {
            mErrors[propertyName] = results.Select(r => r.ErrorMessage).ToList();
        }

        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
    }
}
