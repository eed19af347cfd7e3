/*
 * Holds the game build number returned by GetBuild.
 */
namespace PelsaVik.GuildWars2.Models
{
    public interface IBuild
    {
        int BuildId { get; }
    }

    public class Build : IBuild
    {
        public int BuildId { get; set; }
    }
}
