/*
 * Item details from GetItemDetails. The example prints these five fields, and the tests expect
 * item 12452 to be level 80.
 */
namespace PelsaVik.GuildWars2.Models
{
    public interface IItemDetails
    {
        int ItemId { get; }
        string Name { get; }
        string Type { get; }
        int Level { get; }
        string Rarity { get; }
    }

    public class ItemDetails : IItemDetails
    {
        public int ItemId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public int Level { get; set; }
        public string Rarity { get; set; }
    }
}
