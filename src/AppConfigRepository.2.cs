/*
 * Fetches the configuration entries for one application: posts MT=GetAppConfig with appId through
 * WebServiceConnection.GetData and deserializes the reply into List<AppConfig>.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DataLayers
{
    public class AppConfigRepository : IAppConfigRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        public List<AppConfig> GetAll(string appId)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetAppConfig");
            // The field name goes out exactly as written, in lower-case form appId.
            collections.Add("appId", appId);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<AppConfig>>(text);

            return ws;
        }

    }
}
