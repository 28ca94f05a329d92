using System;

namespace QuabeRa.Utils.Events
{
    /// <summary>Implemented by a listener (see EventPublisher) for each event type it handles.</summary>
    public interface IEventListener<in TEvent>
    {
        void OnEvent(TEvent e);
    }

    /// <summary>Sent before a persistent object is deleted.</summary>
    public class DeletingObjectEvent
    {
        public DeletingObjectEvent(object obj)
        {
            Object = obj;
        }

        public object Object { get; private set; }
    }

    /// <summary>Sent after an object was deleted; carries only its type.</summary>
    public class DeletedObjectEvent
    {
        public DeletedObjectEvent(Type objectType)
        {
            ObjectType = objectType;
        }

        public Type ObjectType { get; private set; }
    }
}
