/*
 * Posts MT=GetAppServiceTime with no arguments through WebServiceConnection.GetData and
 * deserializes the JSON array reply into List<AppServiceTime>. A non-array reply or an HTTP
 * failure raises an exception to the caller.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DataLayers
{
    public class AppServiceTimeRepository : IAppServiceTimeRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        public List<AppServiceTime> GetAppServiceTime()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetAppServiceTime");
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<AppServiceTime>>(text);

            return ws;
        }

    }
}
