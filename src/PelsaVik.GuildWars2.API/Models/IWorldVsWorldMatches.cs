/*
 * World vs. World matches, each pairing a match id with its red, blue and green world ids. The
 * JSON key wvw_match_id maps onto WvwMatchId through the snake-case naming, and
 * GetWorldVsWorldMatchDetails takes that id.
 */
using System.Collections.Generic;

namespace PelsaVik.GuildWars2.Models
{
    public interface IWorldVsWorldMatches
    {
        IEnumerable<IWorldVsWorldMatch> WvwMatches { get; }
    }

    public class WorldVsWorldMatches : IWorldVsWorldMatches
    {
        public IEnumerable<IWorldVsWorldMatch> WvwMatches { get; set; }
    }

    public interface IWorldVsWorldMatch
    {
        string WvwMatchId { get; }
        int RedWorldId { get; }
        int BlueWorldId { get; }
        int GreenWorldId { get; }
    }

    public class WorldVsWorldMatch : IWorldVsWorldMatch
    {
        public string WvwMatchId { get; set; }
        public int RedWorldId { get; set; }
        public int BlueWorldId { get; set; }
        public int GreenWorldId { get; set; }
    }
}
