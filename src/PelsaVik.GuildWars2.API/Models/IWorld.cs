/*
 * One world's numeric id and name, as listed by GetWorlds.
 */
namespace PelsaVik.GuildWars2.Models
{
    public interface IWorld
    {
        int Id { get; }
        string Name { get; }
    }

    public class World : IWorld
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
