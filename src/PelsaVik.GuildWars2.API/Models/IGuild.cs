/*
 * Guild identity from GetGuild: its id string, full name and tag, which the tests look up both by
 * id and by name.
 */
namespace PelsaVik.GuildWars2.Models
{
    public interface IGuild
    {
        string GuildId { get; }
        string GuildName { get; }
        string Tag { get; }
    }

    public class Guild : IGuild
    {
        public string GuildId { get; set; }
        public string GuildName { get; set; }
        public string Tag { get; set; }
    }
}
