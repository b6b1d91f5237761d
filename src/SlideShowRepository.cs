/*
 * Posts MT=GetSlideShow through WebServiceConnection.GetData and parses the reply with a
 * JsonSerializer over a StringReader into List<SlideShow>. A JSON null reply yields null after the
 * as cast.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json;

namespace DataLayers
{
    public class SlideShowRepository : ISlideShowRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        public List<SlideShow> GetSlideShow()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetSlideShow");
            var text = WebServiceConnection.GetData(collections);
            return jsonSerializer.Deserialize(new StringReader(text), typeof(List<SlideShow>)) as List<SlideShow>;
        }
    }
}
