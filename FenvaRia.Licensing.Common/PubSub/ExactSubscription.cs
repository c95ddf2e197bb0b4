/*
 * Delivers a message only when its runtime type equals the subscribed type, so a subscription for
 * Base ignores a Derived message.
 */
using System;

namespace FenvaRia.Licensing.Common.PubSub
{
    class ExactSubscription : Subscription
    {
        public ExactSubscription(object target, bool isInheritanceSubscription, Type messageType)
            : base(target, isInheritanceSubscription, messageType)
        {
        }

        public override bool Dispatch(object message)
        {
            var target = Target.Target;
            if (target != null)
            {
                // Exact comparison; implementing an interface or deriving from the type is not
                // enough.
                if (message.GetType() == MessageType)
                {
                    mHandleMethod.Invoke(target, new[] { message });
                    return true;
                }
            }
            return false;
        }
    }
}
