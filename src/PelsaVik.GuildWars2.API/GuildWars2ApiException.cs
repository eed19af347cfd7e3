/*
 * Exception type for failed API calls, carrying a message and the underlying failure.
 */
using System;

namespace PelsaVik.GuildWars2
{
    public class GuildWars2ApiException : Exception
    {
        public GuildWars2ApiException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
