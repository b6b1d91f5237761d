/*
 * Fetches AppBlog entries: each method sends an "MT" operation name, plus an ID for a single
 * entry, through WebServiceConnection.GetData and reads the reply as a list of AppBlog.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json;

namespace DataLayers
{
    public class AppBlogRepository:IAppBlogRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;
        public List<AppBlog> GetAppBlog() {

            collections = new NameValueCollection
            {
                { "MT", "GetAppBlog" }
            };
            string data = WebServiceConnection.GetData(collections);
            // Only deserialization sits in the try; a failure there gives an empty list, while any
            // exception from GetData above still reaches the caller.
            try
            {
                jsonSerializer = new JsonSerializer();
                return jsonSerializer.Deserialize(new StringReader(data), typeof(List<AppBlog>)) as List<AppBlog>;
            }
            catch {
                return new List<AppBlog>();
            }
           
        }

        /// <summary>
        /// Returns a list even for one ID, and has no try around parsing, so a malformed reply
        /// throws here instead of yielding an empty list.
        /// </summary>
        public List<AppBlog> GetAppSingleBlog(int ID) {
            collections = new NameValueCollection
            {
                { "MT", "GetAppSingleBlog" },
                { "ID", ID.ToString()}
            };
            string data = WebServiceConnection.GetData(collections);
            jsonSerializer = new JsonSerializer();

            return jsonSerializer.Deserialize(new StringReader(data), typeof(List<AppBlog>)) as List<AppBlog>;
        }
    }
}
