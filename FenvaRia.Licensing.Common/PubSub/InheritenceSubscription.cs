/*
 * Delivers any message assignable to the subscribed type: a subscription for Base also receives a
 * Derived message.
 */
using System;

namespace FenvaRia.Licensing.Common.PubSub
{
    class InheritenceSubscription : Subscription
    {
        public InheritenceSubscription(object target, bool isInheritanceSubscription, Type messageType) : base(target, isInheritanceSubscription, messageType)
        {
        }

        public override bool Dispatch(object message)
        {
            // Read once into a local so the target cannot be collected between the check and the
            // call.
            var target = Target.Target;
            if (target != null)
            {
                if (MessageType.IsInstanceOfType(message))
                {
                    mHandleMethod.Invoke(target, new[] { message });
                    return true;
                }
            }
            return false;
        }

      
    }
}
