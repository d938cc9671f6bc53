// Stand-in for the Composite UI Application Block's event broker attribute, which no registry
// serves. It only records the topic and scope; the broker that reads it belongs to the host.
using System;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    public enum PublicationScope
    {
        Global
    }

    [AttributeUsage(AttributeTargets.Event, AllowMultiple = true)]
    public class EventPublicationAttribute : Attribute
    {
        public EventPublicationAttribute(string topic, PublicationScope scope)
        {
            Topic = topic;
            Scope = scope;
        }

        public string Topic { get; }

        public PublicationScope Scope { get; }
    }
}
