/*
 * Requests the service time list by sending only "MT" = "GetAppServiceTime" through
 * WebServiceConnection.GetData and deserializes the JSON array reply into a list of
 * AppServiceTime, returning null if the reply is JSON null.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json;

namespace DataLayers
{
    public class AppServiceTimeRepository : IAppServiceTimeRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;
        public List<AppServiceTime> GetAppServiceTime() {

            collections = new NameValueCollection
            {
                { "MT", "GetAppServiceTime" }
            };
            string data = WebServiceConnection.GetData(collections);
            jsonSerializer = new JsonSerializer();

            return jsonSerializer.Deserialize(new StringReader(data), typeof(List<AppServiceTime>)) as List<AppServiceTime>;
        }
    }
}
