using FenvaRia.Licensing.Common.ViewModels;
namespace FenvaRia.Licensing.Common.DataContextProxy
{
    /// <summary>
    /// Starpnieks, kurš glabā datu kontekstu, lai to varētu izmantot piesaistēs,
    /// kurās tas nav tieši pieejams.
    /// </summary>
    public class DataContextProxy : ViewModelBase, IDataContextProxy
    {
        private object                      mDataContext;
        /// <summary>
        /// Glabātais datu konteksts.
        /// </summary>
        public object DataContext
        {
            get
            {
                return mDataContext;
            }
            set
            {
                mDataContext = value;

                // Notification lets bindings that go through the proxy follow later context
                // changes.
                OnPropertyChanged(nameof(DataContext));
            }
        }
    }
}
