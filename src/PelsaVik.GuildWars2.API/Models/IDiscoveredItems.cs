/*
 * Lists the ids of discovered items; each id can be passed to GetItemDetails.
 */
using System.Collections.Generic;

namespace PelsaVik.GuildWars2.Models
{
    public interface IDiscoveredItems
    {
        IEnumerable<int> Items { get; }
    }

    public class DiscoveredItems : IDiscoveredItems
    {
        public IEnumerable<int> Items { get; set; }
    }
}
