/*
 * Map descriptions keyed by map id, each with its name, level range, region and continent.
 * GetMapDescriptions returns every map, or one map when given a map id: the tests expect "15" to
 * yield a single entry keyed 15.
 */
using System.Collections.Generic;

namespace PelsaVik.GuildWars2.Models
{
    public interface IMapDescriptions
    {
        IDictionary<int, IMapDescription> Maps { get; }
    }

    public class MapDescriptions : IMapDescriptions
    {
        public IDictionary<int, IMapDescription> Maps { get; set; }
    }

    public interface IMapDescription
    {
        string MapName { get; }
        int MinLevel { get; }
        int MaxLevel { get; }
        string RegionName { get; }
        string ContinentName { get; }
    }

    public class MapDescription : IMapDescription
    {
        public string MapName { get; set; }
        public int MinLevel { get; set; }
        public int MaxLevel { get; set; }
        public string RegionName { get; set; }
        public string ContinentName { get; set; }
    }
}
