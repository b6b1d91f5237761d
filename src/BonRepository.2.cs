/*
 * Reads and adds user bons through the remote service, identifying the user by Tell and Pass. Each
 * method posts a fresh collection through WebServiceConnection.GetData. The two queries
 * deserialize a JSON array into List<UserBon>, and AddBon deserializes a single ServerMsg.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DataLayers
{
    public class BonRepository : IBonRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        /// <summary>
        /// The server operation is GetAllRemain, not a name matching the method. This method and
        /// GetAllBonFree differ only in their MT value.
        /// </summary>
        public List<UserBon> GetAllBon(string Tell, string Pass)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetAllRemain");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<UserBon>>(text);
            return ws;
        }

        public List<UserBon> GetAllBonFree(string Tell, string Pass)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetAllRemainFree");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<UserBon>>(text);
            return ws;
        }

        /// <summary>
        /// Code is sent unchanged, and whether it was accepted is reported only through the
        /// returned ServerMsg.
        /// </summary>
        public ServerMsg AddBon(string Tell, string Pass, string Code)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "AddBon");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("Code", Code);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<ServerMsg>(text);
            return ws;
        }

    }
}
