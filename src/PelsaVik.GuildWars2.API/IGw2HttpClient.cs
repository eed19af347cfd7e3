/*
 * Abstracts fetching a response body, as a stream, from a URI.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace PelsaVik.GuildWars2
{
    public interface IGw2HttpClient
    {
        Task<Stream> GetStreamAsync(Uri uri);
    }
}
