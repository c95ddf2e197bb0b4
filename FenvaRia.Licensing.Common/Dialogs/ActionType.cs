using System;

namespace FenvaRia.Licensing.Common.Dialogs
{
    /// <summary>
    /// Type used for indicating how the action should be displayed
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// None is the enum's default value, so an unset ActionType reads as None.
        /// </summary>
        None,
        Default,
        Cancel,
    }
}
