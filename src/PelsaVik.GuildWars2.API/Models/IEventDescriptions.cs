/*
 * Event details keyed by the event id string, such as B2 in the tests. Each entry gives the
 * event's name, level and the map it belongs to.
 */
using System.Collections.Generic;

namespace PelsaVik.GuildWars2.Models
{
    public interface IEventDescriptions
    {
        IDictionary<string, IEventDescription> Events { get; }
    }

    public class EventDescriptions : IEventDescriptions
    {
        public IDictionary<string, IEventDescription> Events { get; set; }
    }

    public interface IEventDescription
    {
        string Name { get; }
        int Level { get; }
        int MapId { get; }
    }

    public class EventDescription : IEventDescription
    {
        public string Name { get; set; }
        public int Level { get; set; }
        public int MapId { get; set; }
    }
}
