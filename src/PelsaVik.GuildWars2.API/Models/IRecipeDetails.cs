/*
 * Recipe details from GetRecipeDetails: which item the recipe produces and how many, plus the
 * ingredients, each an item id and count. Json.NET keeps the JSON order of the ingredients, and
 * the tests rely on it when they match 19797 and then 13094.
 */
using System.Collections.Generic;

namespace PelsaVik.GuildWars2.Models
{
    public interface IRecipeDetails
    {
        int RecipeId { get; }
        string Type { get; }
        int OutputItemId { get; }
        int OutputItemCount { get; }
        IEnumerable<IIngredient> Ingredients { get; }
    }

    public class RecipeDetails : IRecipeDetails
    {
        public int RecipeId { get; set; }
        public string Type { get; set; }
        public int OutputItemId { get; set; }
        public int OutputItemCount { get; set; }
        public IEnumerable<IIngredient> Ingredients { get; set; }
    }

    public interface IIngredient
    {
        int ItemId { get; }
        int Count { get; }
    }

    public class Ingredient : IIngredient
    {
        public int ItemId { get; set; }
        public int Count { get; set; }
    }
}
