/*
 * Stand-in for the behaviours part of the System.Windows.Interactivity library, which no package
 * registry serves here. It offers only what the licensing libraries use: a behaviour that is
 * attached to one element (AssociatedObject), told when it is attached (OnAttached) and when it
 * is about to be detached (OnDetaching). Behaviours are Freezables so that, held in the element's
 * Interaction.Behaviors collection, they share the element's inheritance context and their own
 * dependency properties can take bindings.
 */
using System;
using System.Windows;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// A piece of reusable logic attached to one element through <see cref="Interaction"/>.
    /// </summary>
    public abstract class Behavior : Freezable
    {
        private DependencyObject mAssociatedObject;

        /// <summary>
        /// The element this behaviour is attached to, or null while it is not attached.
        /// </summary>
        protected DependencyObject AssociatedObjectCore
        {
            get
            {
                return mAssociatedObject;
            }
        }

        /// <summary>
        /// Attaches this behaviour to an element and calls <see cref="OnAttached"/>.
        /// </summary>
        /// <param name="associatedObject">The element to attach to.</param>
        public void Attach(DependencyObject associatedObject)
        {
            mAssociatedObject = associatedObject;
            OnAttached();
        }

        /// <summary>
        /// Calls <see cref="OnDetaching"/> and then lets go of the element.
        /// </summary>
        public void Detach()
        {
            OnDetaching();
            mAssociatedObject = null;
        }

        /// <summary>
        /// Called after the behaviour has been attached; <c>AssociatedObject</c> is set.
        /// </summary>
        protected virtual void OnAttached()
        {
        }

        /// <summary>
        /// Called before the behaviour is detached; <c>AssociatedObject</c> is still set.
        /// </summary>
        protected virtual void OnDetaching()
        {
        }

        /// <summary>
        /// Creates a new instance of the concrete behaviour type (needed by <see cref="Freezable"/>).
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return (Freezable) Activator.CreateInstance(GetType());
        }
    }

    /// <summary>
    /// A behaviour for elements of type <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T">The type of element the behaviour can be attached to.</typeparam>
    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        /// <summary>
        /// The element this behaviour is attached to, or null while it is not attached.
        /// </summary>
        protected T AssociatedObject
        {
            get
            {
                return (T) AssociatedObjectCore;
            }
        }
    }
}
