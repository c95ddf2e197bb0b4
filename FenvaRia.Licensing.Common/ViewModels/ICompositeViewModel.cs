namespace FenvaRia.Licensing.Common.ViewModels
{
    /// <summary>
    /// Base interface for all composite models acting as views for composite view models.
    /// All properties added by merge behavior should be also presented in view model interface.
    /// </summary>
    public interface ICompositeViewModel
    {
        /// <summary>
        /// Indexer for all properties added by merge behavior to this composite view model
        /// </summary>
        /// <param name="compositePropertyName">Name of added property</param>
        /// <returns>Returns the value defined for this property in composite view model at provided index</returns>
        object this[string compositePropertyName] { get; set; }
    }
}
