/*
 * Continents keyed by id, each with a name, its dimensions and the floor numbers it has.
 * GetMapFloor takes one of those floor numbers together with the continent id.
 */
using System.Collections.Generic;

namespace PelsaVik.GuildWars2.Models
{
    public interface IContinentDescriptions
    {
        IDictionary<int, IContinent> Continents { get; }
    }

    public class ContinentDescriptions : IContinentDescriptions
    {
        public IDictionary<int, IContinent> Continents { get; set; }
    }

    public interface IContinent
    {
        string Name { get; }
        int[] ContinentDims { get; }
        int[] Floors { get; }
    }

    public class Continent : IContinent
    {
        public string Name { get; set; }
        public int[] ContinentDims { get; set; }
        public int[] Floors { get; set; }
    }
}
