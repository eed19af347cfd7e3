/*
 * Dye colors keyed by numeric id, each with a name and base RGB values. The tests read color 11 as
 * Dawn with base_rgb 128, 26, 27.
 */
using System.Collections.Generic;

namespace PelsaVik.GuildWars2.Models
{
    public interface IColorDescriptions
    {
        IDictionary<int, IColor> Colors { get; }
    }

    public class ColorDescriptions : IColorDescriptions
    {
        public IDictionary<int, IColor> Colors { get; set; }
    }

    public interface IColor
    {
        string Name { get; }
        int[] BaseRgb { get; }
    }

    public class Color : IColor
    {
        public string Name { get; set; }
        public int[] BaseRgb { get; set; }
    }
}
