/*
 * Fetches blog entries from the remote service. Each method posts a new collection carrying an MT
 * operation name through WebServiceConnection.GetData and deserializes the JSON array reply into
 * List<AppBlog>.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DataLayers
{
    public class AppBlogRepository : IAppBlogRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        /// <summary>
        /// Returns a list even for a single ID, because the reply is read as a JSON array. ID is
        /// sent as its decimal text.
        /// </summary>
        public List<AppBlog> GetAppSingleBlog(int ID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetAppSingleBlog");
            collections.Add("ID", ID.ToString());
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<AppBlog>>(text);

            return ws;

        }

        public List<AppBlog> GetAppBlog()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetAppBlog");
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<AppBlog>>(text);

            return ws;

        }
    }
}
