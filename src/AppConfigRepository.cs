/*
 * Loads AppConfig entries for one appId via WebServiceConnection.GetData and deserializes the
 * reply as a list.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json;

namespace DataLayers
{
    public class AppConfigRepository : IAppConfigRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;
        /// <summary>
        /// The MT value sent is "TestServer", so this call depends on that operation returning
        /// AppConfig rows for the given appId.
        /// </summary>
        public List<AppConfig> GetAll(string appId) {

            collections = new NameValueCollection
            {
                { "MT", "TestServer" },
                {"appId",appId }
            };
            string data = WebServiceConnection.GetData(collections);
            jsonSerializer = new JsonSerializer();

            return jsonSerializer.Deserialize(new StringReader(data), typeof(List<AppConfig>)) as List<AppConfig>;
        }
    }
}
