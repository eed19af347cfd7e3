/*
 * Scores for one match from GetWorldVsWorldMatchDetails, both overall and per map. The tests read
 * three overall scores and expect the last map's type to be Center.
 */
using System.Collections.Generic;

namespace PelsaVik.GuildWars2.Models
{
    public interface IWorldVsWorldMatchDetails
    {
        string MatchId { get; }
        int[] Scores { get; }
        IEnumerable<IWorldVsWorldMap> Maps { get; }
    }

    public class WorldVsWorldMatchDetails : IWorldVsWorldMatchDetails
    {
        public string MatchId { get; set; }
        public int[] Scores { get; set; }
        public IEnumerable<IWorldVsWorldMap> Maps { get; set; }
    }

    public interface IWorldVsWorldMap
    {
        string Type { get; }
        int[] Scores { get; }
    }

    public class WorldVsWorldMap : IWorldVsWorldMap
    {
        public string Type { get; set; }
        public int[] Scores { get; set; }
    }
}
