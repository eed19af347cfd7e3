/*
 * One floor of a continent, from GetMapFloor: its texture dimensions plus regions keyed by id.
 * Each region has a name and label coordinates, such as 9344, 19584 for region 4 in the tests.
 */
using System.Collections.Generic;

namespace PelsaVik.GuildWars2.Models
{
    public interface IMapFloor
    {
        int[] TextureDims { get; }
        IDictionary<int, IRegion> Regions { get; }
    }

    public class MapFloor : IMapFloor
    {
        public int[] TextureDims { get; set; }
        public IDictionary<int, IRegion> Regions { get; set; }
    }

    public interface IRegion
    {
        string Name { get; }
        int[] LabelCoord { get; }
    }

    public class Region : IRegion
    {
        public string Name { get; set; }
        public int[] LabelCoord { get; set; }
    }
}
