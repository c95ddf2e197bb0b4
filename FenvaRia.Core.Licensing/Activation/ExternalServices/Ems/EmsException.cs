using System;
using System.Runtime.Serialization;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Ems
{
    /// <summary>
    /// Defines an exception raised by the Ems service.
    /// </summary>
    [Serializable]
    public class EmsException : Exception
    {
        /// <summary>
        /// Create a new instance.
        /// </summary>
        public EmsException()
        {
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        public EmsException(string message) : base(message)
        {
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        public EmsException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <inheritdoc />
        protected EmsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
