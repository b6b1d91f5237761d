/*
 * Posts MT=GetAppService with no arguments through WebServiceConnection.GetData and deserializes
 * the JSON array reply into List<AppService>. A non-array reply or an HTTP failure raises an
 * exception to the caller.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DataLayers
{
    public class AppServiceRepository : IAppServiceRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;


        public List<AppService> GetAppService()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetAppService");
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<AppService>>(text);

            return ws;
        }

    }
}
