// Stand-in for Prism 6 (not served): event aggregator, written from the setup wizard's callers
// (one event instance per type; PubSubEvent<T>.Subscribe/Publish, delivered synchronously; subscribers
// are held strongly, where Prism holds them weakly).
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                EventBase existing;
                if (!_events.TryGetValue(typeof(TEventType), out existing))
                {
                    existing = new TEventType();
                    _events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }

    public abstract class EventBase
    {
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            lock (_subscribers) _subscribers.Add(action);
        }

        /// <summary>Calls every subscriber on the publishing thread, in subscription order.</summary>
        public void Publish(TPayload payload)
        {
            Action<TPayload>[] subscribers;
            lock (_subscribers) subscribers = _subscribers.ToArray();
            foreach (var subscriber in subscribers) subscriber(payload);
        }
    }
}
