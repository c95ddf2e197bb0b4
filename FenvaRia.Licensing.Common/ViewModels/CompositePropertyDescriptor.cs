/*
 * Describes one runtime-added property to System.ComponentModel so data binding and property grids
 * can treat it like a compiled one. It keeps only the name, owner type and property type; reading
 * and writing go through the owning object's string indexer, so the value itself lives in the view
 * model and the descriptor holds no value of its own. Reset and serialization are switched off.
 */
using System;
using System.ComponentModel;
using Utils.Implementation.Extensions;

namespace FenvaRia.Licensing.Common.ViewModels
{
    /// <summary>
    /// Represents a property within an <see cref="ICompositeViewModel"/>.
    /// </summary>
    public sealed class CompositePropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Reported as ComponentType; CompositeViewViewModel passes its own runtime type here.
        /// </summary>
        private readonly Type mOwnerType;
        /// <summary>
        /// Comes from the generic argument of AddProperty, not from the stored value, so it may be
        /// wider than the runtime type of the value.
        /// </summary>
        private readonly Type mPropertyType;


        /// <summary>
        /// Initializes a new instance of <see cref="CompositePropertyDescriptor"/>.
        /// </summary>
        /// <param name="name">Property name</param>
        /// <param name="ownerType">Type of the object to whom the property belongs to.</param>
        /// <param name="propertyType">Property type</param>
        public CompositePropertyDescriptor(string name, Type ownerType, Type propertyType) : base(name, new Attribute[0])
        {
            mOwnerType = ownerType;
            mPropertyType = propertyType;
        }

        /// <summary>
        /// Gets the type of the component this property is bound to.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Type"/> that represents the type of component this property is bound to.
        /// </returns>
        public override Type ComponentType
        {
            get { return mOwnerType; }
        }

        /// <summary>
        /// Gets a value indicating whether this property is read-only.
        /// </summary>
        /// <returns>
        /// true if the property is read-only; otherwise, false.
        /// </returns>
        public override bool IsReadOnly
        {
            // Always writable, so WPF bindings on these properties can run two-way and SetValue is
            // reached.
            get { return false; }
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Type"/> that represents the type of the property.
        /// </returns>
        public override Type PropertyType
        {
            get { return mPropertyType; }
        }

        /// <summary>
        /// When overridden in a derived class, returns whether resetting an object changes its value.
        /// </summary>
        /// <returns>
        /// true if resetting the component changes its value; otherwise, false.
        /// </returns>
        /// <param name="component">The component to test for reset capability.</param>
        public override bool CanResetValue(object component)
        {
            // No reset is offered, matching ResetValue below, which throws; callers that check
            // CanResetValue first never reach that throw.
            return false;
        }

        /// <summary>
        /// When overridden in a derived class, gets the current value of the property on a component.
        /// </summary>
        /// <returns>
        /// The value of a property for a given component.
        /// </returns>
        /// <param name="component">The component with the property for which to retrieve the value.</param>
        public override object GetValue(object component)
        {
            // The component must implement ICompositeViewModel; the value is fetched by this
            // descriptor's Name, so a name unknown to the view model is rejected by its indexer
            // rather than here.
            return component.DoCast<ICompositeViewModel>()[Name];
        }

        /// <summary>
        /// Resets the value for this property of the component.
        /// </summary>
        /// <param name="component">The component with the property value that is to be reset to the default value.</param>
        public override void ResetValue(object component)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// When overridden in a derived class, sets the value of the component to a different value.
        /// </summary>
        /// <param name="component">The component with the property value that is to be set.</param>
        /// <param name="value">The new value.</param>
        public override void SetValue(object component, object value)
        {
            // Writing goes through the same indexer; in CompositeViewViewModel that setter raises
            // PropertyChanged for Name, so the descriptor raises no change event itself.
            component.DoCast<ICompositeViewModel>()[Name] = value;
        }

        /// <summary>
        /// When overridden in a derived class, determines a value indicating whether the value of this property needs to be persisted.
        /// </summary>
        /// <returns>
        /// true if the property should be persisted; otherwise, false.
        /// </returns>
        /// <param name="component">The component with the property to be examined for persistence.</param>
        public override bool ShouldSerializeValue(object component)
        {
            // Returning false tells designers and serializers that the value never needs
            // persisting, whatever it holds.
            return false;
        }
    }
}
