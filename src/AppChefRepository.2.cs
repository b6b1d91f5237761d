/*
 * Posts MT=GetAppChef with no other field through WebServiceConnection.GetData and deserializes
 * the JSON array reply into List<AppChef>. An HTTP failure or a non-array reply surfaces as an
 * exception.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DataLayers
{
    public class AppChefRepository : IAppChefRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        public List<AppChef> GetAppChef()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetAppChef");
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<AppChef>>(text);

            return ws;

        }

    }
}
