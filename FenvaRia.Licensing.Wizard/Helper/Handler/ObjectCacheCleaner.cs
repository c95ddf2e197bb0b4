#region

using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Helper.Cache;
using FenvaRia.Licensing.Wizard.Helper.Message;
using FenvaRia.Licensing.Wizard.ViewModels;
#endregion

namespace FenvaRia.Licensing.Wizard.Helper.Handler
{
    /// <summary>
    ///     Removes the cached <see cref="ProductKeyActivationViewModel" /> from the view model cache.
    /// </summary>
    public class ObjectCacheCleaner : IHandle<ObjectCacheCleanProductKeyActivationViewModelMessage>
    {
        private readonly IObjectCache<ViewModelBase> mViewModelCache;

        /// <summary>
        ///     Instantiations only from Messagebroker.
        /// </summary>
        /// <param name="viewModelCache"></param>
        public ObjectCacheCleaner(IObjectCache<ViewModelBase> viewModelCache)
        {
            mViewModelCache = viewModelCache;
        }

        /// <summary>
        ///     Clears the cached <see cref="ProductKeyActivationViewModel" />.
        /// </summary>
        /// <param name="message"></param>
        public void Handle(ObjectCacheCleanProductKeyActivationViewModelMessage message)
        {
            // Only the exact type ProductKeyActivationViewModel is removed. After this, the next
            // factory call creates and caches a fresh instance.
            mViewModelCache.Clear<ProductKeyActivationViewModel>();
        }
    }
}
