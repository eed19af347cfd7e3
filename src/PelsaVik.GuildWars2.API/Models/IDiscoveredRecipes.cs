/*
 * Lists the ids of discovered recipes; each id can be passed to GetRecipeDetails.
 */
using System.Collections.Generic;

namespace PelsaVik.GuildWars2.Models
{
    public interface IDiscoveredRecipes
    {
        IEnumerable<int> Recipes { get; }
    }

    public class DiscoveredRecipes : IDiscoveredRecipes
    {
        public IEnumerable<int> Recipes { get; set; }
    }
}
