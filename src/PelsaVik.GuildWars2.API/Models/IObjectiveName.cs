/*
 * Pairs a World vs. World objective's numeric id with its name.
 */
namespace PelsaVik.GuildWars2.Models
{
    public interface IObjectiveName
    {
        int Id { get; }
        string Name { get; }
    }

    public class ObjectiveName : IObjectiveName
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
