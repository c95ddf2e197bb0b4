/*
 * Raises PropertyChanged for derived screen models, either with the calling member's name or with
 * a name read from a lambda such as () => Title. The lambda overload turns the expression into a
 * member name through GetPropertyName, then goes through the string overload, so both paths raise
 * the event the same way. The only state is the event's handler list.
 */
namespace FenvaRia.Licensing.Common.ViewModels;

using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

/// <summary>
/// Base class for all <see cref="INotifyPropertyChanged" /> ViewModels with basic viewmodel functionality.
/// </summary>
/// <seealso cref="INotifyPropertyChanged" />
public abstract class ViewModelBase : ValidationBase, INotifyPropertyChanged
{
    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Called when [property changed].
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        // Copies the delegate to a local so that a handler removed between the null check and the
        // call cannot leave a null to invoke.
        var handler = PropertyChanged;
        if (handler is null)
        {
            return;
        }

        handler(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Called when [property changed].
    /// </summary>
    /// <typeparam name="T">A concrete type to determine the property's result type.</typeparam>
    /// <param name="propertyExpression">The property expression.</param>
    /// <exception cref="ArgumentNullException">propertyExpression</exception>
    /// <exception cref="ArgumentException">'propertyExpression' should be a member expression.</exception>
    protected void OnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
    {
        // Returns before reading the expression when nobody listens, so with no handlers even a
        // null or non-member expression throws nothing.
        if (PropertyChanged is null)
        {
            return;
        }

        this.OnPropertyChanged(GetPropertyName(propertyExpression));
    }

    /// <summary>
    /// Gets the name of the property.
    /// </summary>
    /// <typeparam name="TResult">The type of the result.</typeparam>
    /// <param name="propertyExpression">The property expression.</param>
    /// <returns>The name of the member the expression refers to.</returns>
    /// <exception cref="ArgumentNullException">propertyExpression</exception>
    /// <exception cref="ArgumentException">'propertyExpression' should be a member expression</exception>
    private static string GetPropertyName<TResult>(Expression<Func<TResult>> propertyExpression)
    {
        if (propertyExpression is null)
        {
            throw new ArgumentNullException(nameof(propertyExpression));
        }

        // Only a body that is a member access passes; a method call or a constant body leads to
        // the ArgumentException below.
        var expression = propertyExpression.Body as MemberExpression;

        if (expression is null)
        {
            throw new ArgumentException("'propertyExpression' should be a member expression");
        }

        // Member.Name is the outermost access, so () => Order.Total yields "Total", and fields
        // pass as well as properties.
        return expression.Member.Name;
    }
}
