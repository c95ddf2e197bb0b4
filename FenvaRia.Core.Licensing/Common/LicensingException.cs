/*
 * Defines the library's exception type. Besides the standard constructors, an internal one builds
 * the message from a key status and the name of the failed operation and keeps that status for
 * code in the assembly.
 */
namespace FenvaRia.Core.Licensing.Common
{
	using Aladdin.HASP;
	using FenvaRia.Core.Licensing.Common.Helpers;
	using FenvaRia.Core.Licensing.Properties;
	using System;
	using System.Globalization;
	using System.Runtime.Serialization;

	/// <summary>
	/// Exception thrown by the library.
	/// </summary>
	[Serializable]
	public class LicensingException : Exception
	{
		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public LicensingException()
		{
		}

		/// <summary>
		/// Constructor specifying the message.
		/// </summary>
		/// <param name="message">The message.</param>
		public LicensingException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Constructor specifying the message and inner exception.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="innerException">The inner exception.</param>
		public LicensingException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Constructor specifying serialization stream and streaming context.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		protected LicensingException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Fills the format string with the operation first and the status text from ErrorLookup
		/// second, e.g. "Operation: Login, failed with error: " followed by that text.
		/// </summary>
		internal LicensingException(HaspStatus status, string operation)
			: base(string.Format(
			CultureInfo.CurrentCulture,
			Resources.LicensingException_MessageFmtString,
			operation,
			ErrorLookup.GetStatusString(status)))
		{
			// Only this constructor sets HaspStatus; the others leave it at the enum's default
			// value.
			this.HaspStatus = status;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The <see cref="HaspStatus"/> for the exception if applicable.
		/// </summary>
		internal HaspStatus HaspStatus { get; }

		#endregion
	}
}
