/*
 * Builds request URIs from a route, named query parameters and positional arguments, and can send
 * them to another host through GW2_API_URL.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PelsaVik.GuildWars2.Infrastructure
{
    public interface IRouteManager
    {
        Uri Resolve(string route, params object[] arguments);
        Uri Resolve(string route, IEnumerable<KeyValuePair<string, object>> parameters, params object[] arguments);
    }

    public class RouteManager : IRouteManager
    {
        private readonly IDictionary<string, string[]> _argumentNames;

        public RouteManager(IDictionary<string, string[]> argumentNames)
        {
            _argumentNames = argumentNames;
        }

        public Uri Resolve(string route, params object[] arguments)
        {
            return Resolve(route, Enumerable.Empty<KeyValuePair<string, object>>(), arguments);
        }

        public Uri Resolve(string route, IEnumerable<KeyValuePair<string, object>> parameters, params object[] arguments)
        {
            // Named parameters come first, then each argument, named by its position in the
            // route's list. For example, parameter lang=en and argument 1 on the item_details.json
            // route give lang=en&item_id=1. The name lookup runs only when there are arguments, so
            // routes without them need no entry.
            var pairs = parameters.Concat(arguments.Select((argument, i) =>
                new KeyValuePair<string, object>(_argumentNames[route][i], argument)));
            var uri = new UriBuilder(route)
            {
                Query = string.Join("&", pairs.Select(pair => Uri.EscapeDataString(pair.Key) + "=" +
                    Uri.EscapeDataString(Convert.ToString(pair.Value, CultureInfo.InvariantCulture))))
            };

            // This is read on every call, so setting it at any time redirects later requests. Only
            // the scheme, host and port are replaced, and the route's path and query are kept.
            var apiUrl = Environment.GetEnvironmentVariable("GW2_API_URL");
            if (!string.IsNullOrEmpty(apiUrl))
            {
                var host = new Uri(apiUrl);
                uri.Scheme = host.Scheme;
                uri.Host = host.Host;
                uri.Port = host.Port;
            }

            return uri.Uri;
        }
    }
}
