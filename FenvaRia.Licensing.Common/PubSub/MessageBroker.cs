/*
 * Routes published messages to subscribers without keeping them alive. Subscribe wraps each
 * subscriber in a weakly held subscription, placed either in one list offered every message or in
 * per-type lists looked up by the message's static type; Publish snapshots the matching
 * subscriptions under a single lock and then calls each one's Handle method on the chosen
 * dispatcher's thread. A DispatcherTimer started in the constructor prunes subscriptions whose
 * subscribers have been collected, and UnsubscribeAll removes a live subscriber explicitly. All
 * list changes happen under mLock, so subscribing, unsubscribing, pruning and snapshotting may run
 * from different threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using FenvaRia.Licensing.Common.Extensions;

namespace FenvaRia.Licensing.Common.PubSub
{
    /// <summary>
    /// Messagebroker for publish/subscribe operations.
    /// </summary>
    public class MessageBroker : IMessageBroker
    {
        /// <summary>
        /// Every inheritance subscription is offered every published message; each decides by a
        /// type check whether to handle it.
        /// </summary>
        private readonly List<ISubscription> mInheritanceSubscriptions = new List<ISubscription>();
        /// <summary>
        /// Keyed by the exact message type given at subscribe time; lists are created on first use
        /// and stay in place, possibly empty, after removals.
        /// </summary>
        private readonly Dictionary<Type, List<ISubscription>> mExactSubscriptions = new Dictionary<Type, List<ISubscription>>();
        private readonly object mLock = new object();

        /// <summary>
        /// Initializes a new instance of <see cref="MessageBroker"/>.
        /// </summary>
        public MessageBroker()
        {
            // DispatcherTimer ties the ticks to the dispatcher of the thread that builds the
            // broker, and SystemIdle priority queues each tick behind all other pending work on
            // that dispatcher.
            var timer = new DispatcherTimer(DispatcherPriority.SystemIdle);
            timer.Tick += (o, e) => RemoveDeadReferences();
            timer.Interval = new TimeSpan(0, 0, 60);
            timer.Start();
        }

        #region IMessageBroker Members

        /// <summary>
        /// Subscribes a subscriber for all messages of the requested type.
        /// </summary>
        /// <typeparam name="T">Type of message the subscriber is interested in.</typeparam>
        /// <param name="subscriber">Subscriber that want's to receive messages.</param>
        /// <param name="inheritedTypes">
        /// True if results should include messages which inherit from the message type.
        /// </param>
        public void Subscribe<T>(IHandle<T> subscriber, bool inheritedTypes)
        {
            if (subscriber == null) throw new ArgumentNullException("subscriber");

            RunLocked(() =>
                          {
                              if (inheritedTypes)
                              {
                                  // AddSubscription skips the add when the same subscriber already
                                  // has a subscription for T, so subscribing twice does not cause
                                  // double delivery.
                                  AddSubscription(mInheritanceSubscriptions, new InheritenceSubscription(subscriber, true, typeof(T)));
                              }
                              else
                              {
                                  var messageType = typeof(T);
                                  List<ISubscription> subscriptions;
                                  if (mExactSubscriptions.ContainsKey(messageType))
                                  {
                                      subscriptions = mExactSubscriptions[messageType];
                                  }
                                  else
                                  {
                                      subscriptions = new List<ISubscription>();
                                      mExactSubscriptions.Add(messageType, subscriptions);
                                  }
                                  AddSubscription(subscriptions, new ExactSubscription(subscriber, false, messageType));
                              }
                          });

        }

        /// <summary>
        /// Removes all subscriptions regardless of type of an object that previously subscribed to the message broker.
        /// </summary>
        /// <param name="subscriber">Subscriber that want's to be removed from the notification list of all subscribed message types.</param>
        public void UnsubscribeAll(object subscriber)
        {
            if (subscriber == null) throw new ArgumentNullException("subscriber");
            RunLocked(() =>
                          {
                              // Matches by reference on the weakly held target, so every
                              // subscription of this object is removed; entries whose target is
                              // already collected are left for the timer.
                              mInheritanceSubscriptions.RemoveAll(s => s.Target.Target == subscriber);
                              mExactSubscriptions.Values.ForEach(list => list.RemoveAll(s => subscriber == s.Target.Target));
                          });
        }

        /// <summary>
        /// <para>Loops through all subscriptions and removes those that refer to an object that has already been collected.</para>
        /// <para>
        /// Usually it's not neccessary to call this method manually since is triggered every
        /// 60 seconds while running through the windows messageloop (started when the messagebroker is created.)
        /// </para>
        /// </summary>
        public void RemoveDeadReferences()
        {
            RunLocked(
                () =>
                    {
                        RemoveDeadReferences(mInheritanceSubscriptions);
                        mExactSubscriptions.Values.ForEach(RemoveDeadReferences);
                    });
        }

        /// <summary>
        /// Publishes a message to all subscribers waiting for that specific message or one which derives from it.
        /// The messages will be published on the calling thread.
        /// </summary>
        /// <typeparam name="T">Type of message to be published.</typeparam>
        /// <param name="message">Message to be published to subscribers.</param>
        public void Publish<T>(T message)
        {
            if (message == null) throw new ArgumentNullException("message");

            // Dispatcher.CurrentDispatcher is the calling thread's dispatcher, so handlers run on
            // this thread.
            Publish(message, Dispatcher.CurrentDispatcher);
        }

        /// <summary>
        /// Publishes a message to all subscribers waiting for that specific message or one which derives from it.
        /// The messages will be published on the thread of the given dispatcher.
        /// </summary>
        /// <typeparam name="T">Type of message to be published.</typeparam>
        /// <param name="message">Message to be published.</param>
        /// <param name="dispatcher">Target dispatcher, useful to publish messages from background threads to the ui thread.</param>
        /// <remarks>
        /// Please make sure that <paramref name="dispatcher"/> is not null before calling this method.
        /// Use <code>if(Dispatcher.CurrentDispatcher != null)</code> before calling this method.
        /// </remarks>
        public void Publish<T>(T message, Dispatcher dispatcher)
        {
            if (dispatcher == null) throw new ArgumentNullException("dispatcher");
            if (message == null) throw new ArgumentNullException("message");

            // Invoke is synchronous: Publish returns only after every handler has run on the
            // dispatcher's thread. The lookup uses typeof(T), the static type, not the runtime
            // type of message.
            dispatcher.Invoke(() => Publish(message, typeof (T)));

        }

        #endregion

        private void Publish(object message, Type type)
        {
            IList<ISubscription> copiedSubscriptions = null;
            RunLocked(() =>
                          {
                              var subscriptions = mInheritanceSubscriptions.AsEnumerable();
                              if (mExactSubscriptions.ContainsKey(type))
                              {
                                  // Inheritance subscriptions come first in the snapshot, then
                                  // exact ones for this type. Example:
                                  // Publish<Base>(derivedInstance) reads the Base list, and those
                                  // ExactSubscriptions then skip it because the runtime type is
                                  // not Base.
                                  subscriptions = subscriptions.Concat(mExactSubscriptions[type]);
                              }
                              // ToList copies inside the lock; handlers then run outside it, so
                              // other threads are not held up by handler code.
                              copiedSubscriptions = subscriptions.ToList();
                          });
            // don't operate on subscriber list, which could be modified whilst we loop over it
            copiedSubscriptions.ForEach(s => s.Dispatch(message));

        }

        private static bool AddSubscription(List<ISubscription> targetList, ISubscription subscription)
        {
            // Duplicate means the same target instance and the same message type; the return value
            // tells whether the subscription was added.
            if (!targetList.Any(s => s.Target.Target == subscription.Target.Target && s.MessageType == subscription.MessageType))
            {
                targetList.Add(subscription);
                return true;
            }
            return false;
        }

        private static void RemoveDeadReferences(List<ISubscription> targetList)
        {
            // IsAlive turns false once the subscriber has been garbage collected; no other
            // subscription is removed here.
            targetList.RemoveAll(s => !s.Target.IsAlive);
        }

        private void RunLocked(Action action)
        {
            lock (mLock)
            {
                action();
            }
        }
    }
}
