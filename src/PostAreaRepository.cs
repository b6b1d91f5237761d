/*
 * Posts MT=GetPostArea through WebServiceConnection.GetData and parses the reply with a
 * JsonSerializer over a StringReader into List<PostArea>. A JSON null reply yields null, since the
 * result is cast with as.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json;

namespace DataLayers
{
    public class PostAreaRepository : IPostAreaRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        public List<PostArea> GetPostArea()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetPostArea");
            var text = WebServiceConnection.GetData(collections);
            return jsonSerializer.Deserialize(new StringReader(text), typeof(List<PostArea>)) as List<PostArea>;
        }
    }
}
