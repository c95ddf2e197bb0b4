/*
 * A view model whose bindable properties and class-level attributes are added at runtime.
 * AddProperty and AddAttribute fill two private collections, and the ICustomTypeDescriptor
 * implementation reports the class's compiled members from TypeDescriptor merged with those
 * additions, so WPF binding and property grids see one combined set. Each added property is a
 * CompositeProperty holding the value and a CompositePropertyDescriptor; reading or writing
 * through the descriptor or the string indexer lands in that holder, whose setter raises
 * PropertyChanged. Properties and attributes should be added before a view first asks for the
 * descriptors, since nothing in this class announces that the set of properties has grown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Utils.Implementation.Extensions;

namespace FenvaRia.Licensing.Common.ViewModels
{
    /// <summary>
    /// ViewModel for a dynamically created composite view.
    /// </summary>
    public sealed class CompositeViewViewModel : ViewModelBase, ICustomTypeDescriptor, ICompositeViewModel
    {
        /// <summary>
        /// Class-level attributes added through AddAttribute, appended after the compiled ones in
        /// GetAttributes.
        /// </summary>
        private readonly List<Attribute> mDynamicAttributes = new List<Attribute>();
        /// <summary>
        /// Keyed by property name with the default ordinal, case-sensitive comparer, so "Name" and
        /// "name" are separate properties.
        /// </summary>
        private readonly Dictionary<string, CompositeProperty> mProperties = new Dictionary<string, CompositeProperty>();

        /// <summary>
        /// Allows accessing the underlying properties by name.
        /// </summary>
        /// <param name="compositePropertyName">The name of the property to access</param>
        /// <returns>The value of the underlying property</returns>
        public object this[string compositePropertyName]
        {
            // An unknown name throws KeyNotFoundException from the dictionary, on get and on set
            // alike; only names added by AddProperty are valid.
            get { return mProperties[compositePropertyName].Value; }
            // Setting goes through CompositeProperty.Value, which stores the value and raises
            // PropertyChanged with this name, even when the new value equals the old one.
            set { mProperties[compositePropertyName].Value = value; }
        }

        #region ICustomTyoeDescriptor Members

        /// <summary>
        /// Returns the collection of attributes by using the given context to give the current state of the component. Other descriptor implementors may, depending on the context, return different collections.
        /// </summary>
        /// <returns>
        /// A collection of type <see cref="T:System.ComponentModel.AttributeCollection" /> or or null, if the object does not support custom attributes.
        /// </returns>
        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            // GetAttributes(GetType()) asks for the type's own attributes, not this instance's, so
            // it does not call back into this method; the dynamic attributes follow them in order
            // of addition.
            return TypeDescriptor.GetAttributes(GetType()).OfType<Attribute>().Concat(mDynamicAttributes).AsAttributeCollection();
        }

        /// <summary>
        /// Returns the class name of this object by using the given context to give the current state of the component. Other type descriptor implementors may, depending on the context, return different class names.
        /// </summary>
        /// <returns>
        /// The class name of the object or null.
        /// </returns>
        string ICustomTypeDescriptor.GetClassName()
        {
            // Like the other members here that have no dynamic data, this forwards to
            // TypeDescriptor with the runtime type, so class name, converter, editor, events and
            // defaults are those of the compiled class.
            return TypeDescriptor.GetClassName(GetType());
        }

        /// <summary>
        /// Returns the name of this object by using the given context to give the current state of the component. Other type descriptor implementors may, depending on the context, return null.
        /// </summary>
        /// <returns>
        /// The name of the object or null.
        /// </returns>
        string ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(GetType());
        }

        /// <summary>
        /// Returns a type converter for this object by using the given context to give the current state of the component. Other type descriptor implementors may, depending on the context, return a different  type converter.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.ComponentModel.TypeConverter" /> for this object.
        /// </returns>
        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(GetType());
        }

        /// <summary>
        /// Returns the default event by using the given context to give the current state of the component. Other type descriptor implementors may, depending on the context, return a different default event.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.ComponentModel.EventDescriptor" />  that represents the default event for this object, or null if this object does not have events.
        /// </returns>
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(GetType());
        }

        /// <summary>
        /// Returns the default property by using the given context to give the current state of the component. Other type descriptor implementors may, depending on the context, return a different default property.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.ComponentModel.PropertyDescriptor" /> that represents the default property for this object, or null if this object does not have properties.
        /// </returns>
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(GetType());
        }

        /// <summary>
        /// Returns an editor of the specified type by using the given context to give the current state of the component. Other type descriptor implementors may, depending on the context, return a different editor.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Object" /> of the specified type that is the editor for this object, or null if the editor cannot be found.
        /// </returns>
        /// <param name="editorBaseType">The base type of editor, which is used to differentiate between multiple editors that a property supports.</param>
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(GetType(), editorBaseType);
        }

        /// <summary>
        /// Returns the events for this instance of a component.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.ComponentModel.EventDescriptorCollection"/> that represents the events for this component instance.
        /// </returns>
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(GetType());
        }

        /// <summary>
        /// Returns the events for this instance of a component using the attribute array as a filter.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.ComponentModel.EventDescriptorCollection" /> that represents the filtered events for this component instance.
        /// </returns>
        /// <param name="attributes">An array of type <see cref="T:System.Attribute" /> that is used as a filter.</param>
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(GetType(), attributes);
        }

        /// <summary>
        /// Returns the properties for this instance of a component.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.ComponentModel.PropertyDescriptorCollection" /> that represents the properties for this component instance.
        /// </returns>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            // The type-based lookup avoids recursing into this instance's descriptor; the added
            // properties follow the compiled ones, in dictionary enumeration order.
            return TypeDescriptor.GetProperties(GetType()).OfType<PropertyDescriptor>().Concat(mProperties.Values.Select(p => p.Descriptor)).AsPropertiesCollection();
        }

        /// <summary>
        /// Returns the properties for this instance of a component using the attribute array as a filter.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.ComponentModel.PropertyDescriptorCollection" /> that represents the filtered properties for this component instance.
        /// </returns>
        /// <param name="attributes">An array of type <see cref="T:System.Attribute" /> that is used as a filter.</param>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            // The attribute filter is applied to the compiled properties only; every added
            // property is appended whatever the filter, since its descriptor is never checked
            // against it.
            return TypeDescriptor.GetProperties(GetType(), attributes).OfType<PropertyDescriptor>().Concat(mProperties.Values.Select(p => p.Descriptor)).AsPropertiesCollection();
        }

        /// <summary>
        /// Returns an object that contains the property described by the specified property descriptor.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Object" /> that represents the owner of the specified property.
        /// </returns>
        /// <param name="pd">A <see cref="T:System.ComponentModel.PropertyDescriptor" /> that represents the property whose owner is to be found.</param>
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            // Compiled and added properties alike are owned by this instance, since the added
            // descriptors read and write through its indexer.
            return this;
        }

        #endregion

        /// <summary>
        /// Adds a new <see cref="CompositePropertyDescriptor"/> to the underlying view model.
        /// </summary>
        /// <typeparam name="TPropertyType">CLR type of the property to add.</typeparam>
        /// <param name="name">The name of the property to add to the view model</param>
        /// <param name="value">The initial value of the property to add to the view model</param>
        public CompositeViewViewModel AddProperty<TPropertyType>(string name, TPropertyType value)
        {
            // The reported type is TPropertyType, not the runtime type of value:
            // AddProperty<object>("Count", 5) gives a property of type object. A repeated name
            // makes Dictionary.Add throw ArgumentException, leaving the existing property
            // unchanged. The initializer sets Value before the entry is added, so PropertyChanged
            // for the new name is raised once while the indexer cannot yet find it.
            mProperties.Add(name, new CompositeProperty(name, this, typeof(TPropertyType)) {Value = value});
            // Returns this so calls can be chained, e.g. vm.AddProperty("A", 1).AddProperty("B",
            // "x").
            return this;
        }

        /// <summary>
        /// Adds a custom attribute to the view model.
        /// </summary>
        public CompositeViewViewModel AddAttribute(Attribute attribute)
        {
            // Reads only the AttributeUsage declared directly on the attribute's own class
            // (inherit is false), so a derived attribute class without its own declaration counts
            // as having none.
            var usages = attribute.GetType().GetAttributes<AttributeUsageAttribute>(false).ToList();

            // Accepted when some usage includes Class, or when none is declared. Example: an
            // attribute marked AttributeTargets.Method only fails the test and throws below; one
            // marked AttributeTargets.All passes, since All includes the Class flag.
            var isValidAttribute = usages.Any(a => a.ValidOn.HasFlag(AttributeTargets.Class)) || !usages.Any();

            if (isValidAttribute)
            {
                mDynamicAttributes.Add(attribute);
            }
            else
            {
                throw new ArgumentException(string.Format("attribute {0} is not valid on classes", attribute.GetType()));
            }

            return this;
        }

        #region Nested type: CompositeProperty

        /// <summary>
        /// Holder for one added property: its descriptor and its current value, with a back
        /// reference to the owning view model for change notification.
        /// </summary>
        private sealed class CompositeProperty
        {
            private readonly CompositePropertyDescriptor mDescriptor;
            private readonly CompositeViewViewModel mOwner;
            private object mValue;

            public CompositeProperty(string name, CompositeViewViewModel owner, Type propertyType)
            {
                mOwner = owner;
                // The descriptor's component type is the owner's runtime type, which is
                // CompositeViewViewModel since the class is sealed.
                mDescriptor = new CompositePropertyDescriptor(name, owner.GetType(), propertyType);
            }

            public object Value
            {
                get { return mValue; }
                set
                {
                    mValue = value;
                    // Raised after the value is stored, so a handler that reads back through the
                    // indexer sees the new value.
                    mOwner.OnPropertyChanged(mDescriptor.Name);
                }
            }

            public PropertyDescriptor Descriptor
            {
                get { return mDescriptor; }
            }
        }

        #endregion
    }
}
