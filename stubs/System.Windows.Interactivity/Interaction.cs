/*
 * Stand-in for the behaviours part of the System.Windows.Interactivity library (see Behavior.cs).
 * Holds the Interaction.Behaviors attached collection used in XAML as
 *     <i:Interaction.Behaviors><ns:SomeBehavior/></i:Interaction.Behaviors>
 */
using System.Windows;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// Attached properties that attach behaviours to elements.
    /// </summary>
    public static class Interaction
    {
        // Registered under another name than "Behaviors": XAML then finds no dependency property
        // called Behaviors and goes through GetBehaviors, which creates the collection it adds to.
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("ShadowBehaviors",
                typeof (BehaviorCollection),
                typeof (Interaction));

        /// <summary>
        /// Gets the behaviours of an element, creating the (empty) collection on first access.
        /// </summary>
        /// <param name="obj">The element.</param>
        /// <returns>The element's behaviour collection.</returns>
        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection) obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection();
                obj.SetValue(BehaviorsProperty, behaviors);
                behaviors.Attach(obj);
            }

            return behaviors;
        }
    }
}
