/*
 * Gives callers one shared client that fetches a URI with WebRequest and hands back the response
 * body as a stream; the private constructor leaves Instance as the only way to get it.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace PelsaVik.GuildWars2
{
    public sealed class Gw2HttpClient : IGw2HttpClient
    {
        
        /// <summary>
        /// Keeping the instance in a nested class creates it when Instance is first read.
        /// </summary>
        private class SingletonHttpClientCreator
        {
            private SingletonHttpClientCreator() { }
            public static Gw2HttpClient Instance = new Gw2HttpClient();
        }

        public static Gw2HttpClient Instance
        {
            get
            {
                return SingletonHttpClientCreator.Instance;
            }
        }

        public async Task<Stream> GetStreamAsync(Uri uri)
        {
            var request = WebRequest.Create(uri);
            // Only the body stream from this response is returned to the caller.
            WebResponse response = await request.GetResponseAsync();

            return response.GetResponseStream();
        }
        private void InitializeHttpClient()
        {
        }

        private Gw2HttpClient()
        {
            InitializeHttpClient();
        }

    }
}
