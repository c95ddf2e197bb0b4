namespace FenvaRia.Licensing.Common.DataContextProxy
{
    /// <summary>
    /// Common interface for all proxies which allows that proxy to
    /// retrieve or set DataContext for all controls to which it is attached
    /// </summary>
    public interface IDataContextProxy
    {
        /// <summary>
        /// Property providing explicit value for DataContext
        /// </summary>
        object DataContext { get; set; }
    }
}
