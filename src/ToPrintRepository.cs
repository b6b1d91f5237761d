/*
 * Reads ToPrint and ToPrintFree items from the remote service and updates their IsPrint state. The
 * two readers post an MT-only request and return an empty list instead of throwing when the reply
 * carries a server message. The two editors post the item's ID, plus FacID for ToPrint, and return
 * the parsed ServerMsg.
 */
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;
using System;
using Newtonsoft.Json;
using System.IO;

namespace DataLayers
{
    public class ToPrintRepository : IToPrintRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        /// <summary>
        /// ID and FacID go out as decimal text; for example, 12 becomes "12".
        /// </summary>
        public ServerMsg EditToPrint(int ID, int FacID, bool IsPrint)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "EditToPrint");
            collections.Add("ID", ID.ToString());
            collections.Add("FacID", FacID.ToString());
            collections.Add("IsPrint", "True");
            // The reply must be a single JSON object for DeserializeObject<ServerMsg> to succeed.
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        public List<ToPrint> GetAllToPrint()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetToPrint");
            
            var text = WebServiceConnection.GetData(collections);
            
            // When the reply has a "Msg" key, it is taken as a server message rather than a list,
            // and an empty list is returned.
            if (!text.Contains("\"Msg\":"))
            {
                return jsonSerializer.Deserialize(new StringReader(text), typeof(List<ToPrint>)) as List<ToPrint>;
            }
            else
            {
                return new List<ToPrint>();
            }
            
        }

        public List<ToPrintFree> GetAllToPrintFree()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetToPrintFree");

            var text = WebServiceConnection.GetData(collections);

            // The test is a plain substring search on the raw reply, done before any parsing. It
            // expects the key written with no space before the colon.
            if (!text.Contains("\"Msg\":"))
            {
                return jsonSerializer.Deserialize(new StringReader(text), typeof(List<ToPrintFree>)) as List<ToPrintFree>;
            }
            else
            {
                return new List<ToPrintFree>();
            }

        }

        /// <summary>
        /// Unlike EditToPrint, this sends only ID, with no FacID.
        /// </summary>
        public ServerMsg EditToPrintFree(int ID, bool IsPrint)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "EditToPrintFree");
            collections.Add("ID", ID.ToString());
            collections.Add("IsPrint", "True");
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }
    }
}
