/*
 * Publish-subscribe contract routing messages to IHandle subscribers, optionally including derived
 * message types, directly or via a given Dispatcher.
 */
using System.Windows.Threading;

namespace FenvaRia.Licensing.Common.PubSub
{
    public interface IMessageBroker
    {
        void Subscribe<T>(IHandle<T> subscriber, bool inheritedTypes);

        void UnsubscribeAll(object subscriber);

        void RemoveDeadReferences();

        void Publish<T>(T message);

        void Publish<T>(T message, Dispatcher dispatcher);
    }
}
