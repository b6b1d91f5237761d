/*
 * Fetches gallery data from the remote service: GetGallaryGroup returns the groups and
 * GetAllGallaryPic the pictures. Each posts an MT-only collection through
 * WebServiceConnection.GetData and deserializes a JSON array reply.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DataLayers
{
    public class GallaryPicRepository : IGallaryPicRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        public List<GallaryGroup> GetGallaryGroup()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetGallaryGroup");
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<GallaryGroup>>(text);

            return ws;
        }

        /// <summary>
        /// No group field is sent with this request.
        /// </summary>
        public List<Gallary> GetAllGallaryPic()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetAllGallaryPic");
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<Gallary>>(text);
            return ws;
        }

    }
}
