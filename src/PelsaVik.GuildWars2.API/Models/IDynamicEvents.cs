/*
 * Event states returned by GetEvents. Each entry names its world, map and event id and carries the
 * state as text, such as Active or Fail in the tests.
 */
using System.Collections.Generic;

namespace PelsaVik.GuildWars2.Models
{
    public interface IDynamicEvents
    {
        IEnumerable<IDynamicEvent> Events { get; }
    }

    public class DynamicEvents : IDynamicEvents
    {
        public IEnumerable<IDynamicEvent> Events { get; set; }
    }

    public interface IDynamicEvent
    {
        int WorldId { get; }
        int MapId { get; }
        string EventId { get; }
        string State { get; }
    }

    public class DynamicEvent : IDynamicEvent
    {
        public int WorldId { get; set; }
        public int MapId { get; set; }
        public string EventId { get; set; }
        public string State { get; set; }
    }
}
