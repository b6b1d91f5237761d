/*
 * Posts MT=GetDelivery with GID through WebServiceConnection.GetData and deserializes the JSON
 * array reply into List<Delivery>. GID goes out unchanged, so its format is whatever the caller
 * passes.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DataLayers
{
    public class DeliveryRepository : IDeliveryRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        public List<Delivery> GetDelivery(string GID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetDelivery");
            collections.Add("GID", GID);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<Delivery>>(text);

            return ws;
        }

    }
}
