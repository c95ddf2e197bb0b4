using System;
using System.Runtime.Serialization;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp
{
    /// <summary>
    /// Defines an exception raised when the key runtime answers a call with an error status.
    /// </summary>
    [Serializable]
    public class HaspException : Exception
    {
        /// <summary>
        /// Create a new instance.
        /// </summary>
        public HaspException()
        {
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        public HaspException(string message) : base(message)
        {
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        public HaspException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <inheritdoc />
        protected HaspException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
