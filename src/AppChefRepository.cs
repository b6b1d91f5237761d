/*
 * Requests the chef list by sending only the "MT" entry "GetAppChef" through
 * WebServiceConnection.GetData, then deserializes the JSON array reply into a list of AppChef; a
 * JSON null reply gives null.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json;

namespace DataLayers
{
    public class AppChefRepository : IAppChefRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;
        public List<AppChef> GetAppChef() {

            collections = new NameValueCollection
            {
                { "MT", "GetAppChef" }
            };
            string data = WebServiceConnection.GetData(collections);
            jsonSerializer = new JsonSerializer();

            return jsonSerializer.Deserialize(new StringReader(data), typeof(List<AppChef>)) as List<AppChef>;
        }
    }
}
