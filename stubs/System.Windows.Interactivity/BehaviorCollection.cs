/*
 * Stand-in for the behaviours part of the System.Windows.Interactivity library (see Behavior.cs).
 * The collection behind Interaction.Behaviors: once it knows its element, every behaviour added
 * is attached to that element and every behaviour removed is detached from it.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// The behaviours attached to one element.
    /// </summary>
    public sealed class BehaviorCollection : FreezableCollection<Behavior>
    {
        private readonly List<Behavior> mAttached = new List<Behavior>();
        private DependencyObject mOwner;

        /// <summary>
        /// Creates an empty collection, not yet tied to an element.
        /// </summary>
        public BehaviorCollection()
        {
            ((INotifyCollectionChanged) this).CollectionChanged += OnCollectionChanged;
        }

        /// <summary>
        /// Ties the collection to its element and attaches the behaviours already in it.
        /// </summary>
        /// <param name="owner">The element the behaviours work on.</param>
        public void Attach(DependencyObject owner)
        {
            mOwner = owner;
            Synchronize();
        }

        /// <summary>
        /// Creates a new, empty collection (needed by <see cref="Freezable"/>).
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BehaviorCollection();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Synchronize();
        }

        private void Synchronize()
        {
            if (mOwner == null)
            {
                return;
            }

            // Comparing with the list of attached behaviours covers every kind of change,
            // including Clear, whose notification does not name the removed items.
            foreach (var behavior in mAttached.Where(b => !Contains(b)).ToList())
            {
                mAttached.Remove(behavior);
                behavior.Detach();
            }

            foreach (var behavior in this.Where(b => !mAttached.Contains(b)).ToList())
            {
                mAttached.Add(behavior);
                behavior.Attach(mOwner);
            }
        }
    }
}
