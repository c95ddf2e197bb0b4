/*
 * Base for the broker's subscriptions: it holds the subscriber only through a WeakReference and
 * resolves, once at construction, the public Handle method that takes exactly the subscribed
 * message type. Subclasses decide in Dispatch whether a given message matches and then call that
 * method by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Globalization;
using System.Windows;

namespace FenvaRia.Licensing.Common.PubSub
{
    /// <summary>
    /// Object which holds information about the target to notify when a message gets sent 
    /// as well as the message type.
    /// </summary>
    abstract class Subscription : ISubscription
    {
        private const string MethodName = "Handle";
        /// <summary>
        /// Kept strongly; a MethodInfo does not reference the subscriber, so only Target decides
        /// whether the subscriber can be collected.
        /// </summary>
        protected readonly MethodInfo mHandleMethod;


        public abstract bool Dispatch(object message);

        /// <summary>
        /// Weakreference to the target which subscribed to the messagebroker.
        /// </summary>
        public WeakReference Target { get; set; }

        /// <summary>
        /// Initializes a new instance of <see cref="Subscription"/>.
        /// </summary>
        /// <param name="target">Instance of the object to invoke</param>
        /// <param name="isInheritanceSubscription">True if the target subscribes to all messages deriving from the messagebase, false otherwise.</param>
        /// <param name="messageType">Type of the message the subscriber is interested in.</param>
        protected Subscription(object target, bool isInheritanceSubscription, Type messageType)
        {
            Target = new WeakReference(target);
            IsInheritanceSubscription = isInheritanceSubscription;
            MessageType = messageType;
            try
            {
                // Needs exactly one public instance Handle with one parameter of exactly
                // messageType. An explicitly implemented IHandle<T>.Handle is not public under
                // this name, so it is not found.
                mHandleMethod = target
                    .GetType()
                    .GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .Where(m => m.Name == MethodName && m.GetParameters().Count() == 1 && m.GetParameters().First().ParameterType == messageType)
                    .Single();
            }
            catch (Exception e)
            {
                // No match and several matches both end here, wrapped as ArgumentException with
                // the Single failure as inner exception.
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Subscriber does not implement IHandle<{0}>!", messageType.FullName), e);
            }
        }

        /// <summary>
        /// Determines if this subscription is suitable for inheritance.
        /// </summary>
        public bool IsInheritanceSubscription { get; private set; }

        /// <summary>
        /// Type of the message to subscriber is interested in.
        /// </summary>
        public Type MessageType { get; private set; }
    }
}
