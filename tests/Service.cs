/*
 * Runs one HttpServer on a fixed loopback address as an xUnit collection fixture, started in the
 * constructor and stopped on dispose, and gives tests a blocking helper that posts a body and
 * reads back a ResponseBody.
 */
using Newtonsoft.Json;
using RequestServer.HttpServer;
using ResponseServer.HttpServer;
using System;
using System.Net.Http;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fanuc_HttpServer.Tests
{
    /// <summary>The service, started once for the tests that post to it.</summary>
    public class Service : IDisposable
    {
        public const string Url = "http://127.0.0.1:18090/";
        private static readonly HttpClient client = new HttpClient();
        private readonly HttpServer server = new HttpServer(Url);

        public Service() => server.Start();

        public void Dispose() => server.Stop();

        public static ResponseBody Post(object body)
        {
            // A string is sent unchanged, so tests can post raw text; any other object is
            // serialized to JSON first.
            string json = body as string ?? JsonConvert.SerializeObject(body);
            var reply = client.PostAsync(Url, new StringContent(json)).Result;
            return JsonConvert.DeserializeObject<ResponseBody>(reply.Content.ReadAsStringAsync().Result);
        }
    }

    /// <summary>
    /// Test classes marked with this collection name share one Service instance.
    /// </summary>
    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<Service> { }
}
