using System.Collections.Generic;

namespace QuabeRa.Utils.Events
{
    /// <summary>
    /// Passes events to registered listeners: a listener receives an event when it implements
    /// IEventListener&lt;T&gt; for the event's type (or a base of it).
    /// </summary>
    public static class EventPublisher
    {
        private static readonly List<object> listeners = new List<object>();

        public static void RegisterListener(object listener)
        {
            lock (listeners)
            {
                if (!listeners.Contains(listener))
                    listeners.Add(listener);
            }
        }

        public static void UnregisterListener(object listener)
        {
            lock (listeners)
                listeners.Remove(listener);
        }

        public static void SendEvent<TEvent>(TEvent e)
        {
            object[] current;
            lock (listeners)
                current = listeners.ToArray();

            foreach (var listener in current)
                (listener as IEventListener<TEvent>)?.OnEvent(e);
        }
    }
}
