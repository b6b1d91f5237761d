/*
 * Fetches Gallary pictures and GallaryGroup records from the remote web service. Both methods send
 * only an "MT" operation name and parse the JSON reply straight into a list, with no check for a
 * server message.
 */
using Configs;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;

namespace DataLayers
{
    public class GallaryPicRepository : IGallaryPicRepository
    {
        NameValueCollection collections;

        // Json
        private Newtonsoft.Json.JsonSerializer jsonSerializer;

        [DebuggerStepThrough]
        public List<Gallary> GetAllGallaryPic()
        {
            collections = new NameValueCollection();
            //Json
            jsonSerializer = new Newtonsoft.Json.JsonSerializer();

            collections.Add("MT", "GetAllGallaryPic");
            string result = WebServiceConnection.GetData(collections);
            // A reply that is not a JSON array makes Deserialize throw, and a JSON null gives
            // null.
            return jsonSerializer.Deserialize
                 (new StringReader(result),
                 typeof(List<Gallary>))
                  as List<Gallary>;
        }

        [DebuggerStepThrough]
        public List<GallaryGroup> GetGallaryGroup()
        {
            collections = new NameValueCollection();

            //Json
            jsonSerializer = new Newtonsoft.Json.JsonSerializer();

            collections.Add("MT", "GetGallaryGroup");
            string result = WebServiceConnection.GetData(collections);
            return jsonSerializer.Deserialize
                 (new StringReader(result),
                 typeof(List<GallaryGroup>))
                  as List<GallaryGroup>;
        }
    }
}
