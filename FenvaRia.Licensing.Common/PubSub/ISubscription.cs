/*
 * Internal subscription record: a weakly referenced subscriber, its message type, and whether
 * derived message types also match.
 */
using System;

namespace FenvaRia.Licensing.Common.PubSub
{
    internal interface ISubscription
    {
        WeakReference Target { get; set; }

        bool IsInheritanceSubscription { get; }

        Type MessageType { get; }

        bool Dispatch(object message);
    }
}
