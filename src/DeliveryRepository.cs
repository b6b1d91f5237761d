/*
 * Loads the Delivery list for one GID from the remote web service through the WinGetDelivery
 * operation.
 */
using Configs;
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace DataLayers
{
    public class DeliveryRepository : IDeliveryRepository
    {
        NameValueCollection collections;

        // Json
        private JsonSerializer jsonSerializer;

        public List<Delivery> GetDelivery(string GID)
        {

            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinGetDelivery");
            collections.Add("GID", GID);
            string result = WebServiceConnection.GetData(collections);

            // A reply with a "Msg" key is treated as a server message rather than data. It becomes
            // an empty list and is never parsed.
            if (!result.Contains("\"Msg\":"))
            {
                return jsonSerializer.Deserialize
                     (new StringReader(result),
                     typeof(List<Delivery>))
                      as List<Delivery>;
            }
            else
                return new List<Delivery>();
        }
    }
}
