/*
 * Requests the service list by sending only "MT" = "GetAppService" through
 * WebServiceConnection.GetData and deserializes the JSON array reply into a list of AppService,
 * returning null if the reply is JSON null.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json;

namespace DataLayers
{
    public class AppServiceRepository : IAppServiceRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;
        public List<AppService> GetAppService() {

            collections = new NameValueCollection
            {
                { "MT", "GetAppService" }
            };
            string data = WebServiceConnection.GetData(collections);
            jsonSerializer = new JsonSerializer();

            return jsonSerializer.Deserialize(new StringReader(data), typeof(List<AppService>)) as List<AppService>;
        }
    }
}
