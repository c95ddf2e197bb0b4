/*
 * Subscribes message handlers with the broker and keeps a reference to each distinct handler, with
 * Add returning the bag so calls can be chained.
 */
using System.Collections;
using FenvaRia.Licensing.Common.PubSub;

namespace FenvaRia.Licensing.Wizard.Helper
{
    public sealed class HandlerBag
    {
        private readonly IMessageBroker mMessageBroker;
        private readonly ArrayList mSubscribedHandlers = new ArrayList();

        public HandlerBag(IMessageBroker messageBroker)
        {
            mMessageBroker = messageBroker;
        }

        public HandlerBag Add<TMessage>(IHandle<TMessage> handler)
        {
            // Subscribe is called on every Add, even for a handler already in the bag, and only
            // the local record skips duplicates.
            mMessageBroker.Subscribe(handler, true);
            if (!mSubscribedHandlers.Contains(handler))
            {
                mSubscribedHandlers.Add(handler);
            }
            return this;
        }
    }
}
