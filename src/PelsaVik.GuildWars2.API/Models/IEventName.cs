/*
 * Pairs an event's string id with its name in the requested language.
 */
namespace PelsaVik.GuildWars2.Models
{
    public interface IEventName
    {
        string Id { get; }
        string Name { get; }
    }

    public class EventName : IEventName
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
