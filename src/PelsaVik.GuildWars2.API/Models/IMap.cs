/*
 * One map's numeric id and name, from GetMapNames.
 */
namespace PelsaVik.GuildWars2.Models
{
    public interface IMap
    {
        int Id { get; }
        string Name { get; }
    }

    public class Map : IMap
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
