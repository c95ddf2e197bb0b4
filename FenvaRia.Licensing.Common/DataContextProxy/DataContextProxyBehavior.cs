using System.Windows;
using System.Windows.Interactivity;
namespace FenvaRia.Licensing.Common.DataContextProxy
{ 
    /// <summary>
    /// Uzvedība, kura elementa datu kontekstu nodod <see cref="DataContextProxy"/> objektam.
    /// </summary>
    public class DataContextProxyBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Atkarības īpašība <see cref="DataContextProxy"/>.
        /// </summary>
        public static readonly DependencyProperty DataContextProxyProperty =
            DependencyProperty.Register("DataContextProxy",
                typeof (DataContextProxy),
                typeof (DataContextProxyBehavior));
        /// <summary>
        /// Starpnieks, kuram tiek nodots elementa datu konteksts.
        /// </summary>
        public DataContextProxy DataContextProxy
        {
            get { return (DataContextProxy) GetValue(DataContextProxyProperty); }
            set { SetValue(DataContextProxyProperty, value); }
        }

        //Behavior must have OnAttached and OnDetaching overridden if they add event handlers
        protected override void OnAttached()
        {
            base.OnAttached();
            // The proxy is seeded once at attach time because DataContextChanged does not fire for
            // a context that was already set.
            UpdateDataContext();
            AssociatedObject.DataContextChanged += AssociatedObjectOnDataContextChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Unsubscribing releases the element's reference to this behavior.
            AssociatedObject.DataContextChanged -= AssociatedObjectOnDataContextChanged;
        }

        private void AssociatedObjectOnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            UpdateDataContext();
        }

        private void UpdateDataContext()
        {
            // Until a proxy is assigned, updates are dropped. A proxy set after attach receives
            // nothing until the next context change.
            if (AssociatedObject != null && DataContextProxy != null)
            {
                DataContextProxy.DataContext = AssociatedObject.DataContext;
            }
        }
    }
}
