/*
 * Posts MT=GetResGroup, not a name matching GetAll, through WebServiceConnection.GetData and
 * parses the reply with a JsonSerializer over a StringReader into List<ResGroup>. A JSON null
 * reply yields null.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json;

namespace DataLayers
{
    public class ResGroupRepository : IResGroupRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        public List<ResGroup> GetAll()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetResGroup");
            var text = WebServiceConnection.GetData(collections);
            return jsonSerializer.Deserialize(new StringReader(text), typeof(List<ResGroup>)) as List<ResGroup>;
        }
    }
}
