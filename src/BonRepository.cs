/*
 * Adds and lists UserBon records. Each method fills a NameValueCollection with an "MT" operation
 * name plus Tell and Pass, sends it via WebServiceConnection.GetData, and deserializes the
 * returned text.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json;

namespace DataLayers
{
    public class BonRepository : IBonRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        /// <summary>
        /// The Code argument is sent as a string, although UserBon.Code is an int; the reply is a
        /// single ServerMsg.
        /// </summary>
        public ServerMsg AddBon(string Tell, string Pass, string Code) {

            collections = new NameValueCollection
            {
                { "MT", "AddUserBon" },
                { "Tell", Tell },
                { "Pass", Pass },
                { "Code", Code }
            };

            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        /// <summary>
        /// A JSON null reply gives null through the as cast, and a JSON object instead of an array
        /// makes the serializer throw.
        /// </summary>
        public List<UserBon> GetAllBon(string Tell, string Pass) {

            collections = new NameValueCollection
            {
                { "MT", "GetUserBon" },
                { "Tell", Tell },
                { "Pass", Pass }
            };

            string data = WebServiceConnection.GetData(collections);
            jsonSerializer = new JsonSerializer();

            return jsonSerializer.Deserialize(new StringReader(data), typeof(List<UserBon>)) as List<UserBon>;
        }

        /// <summary>
        /// Identical to GetAllBon except for the MT value "GetUserBonFree"; which records come back
        /// is decided by the reply alone.
        /// </summary>
        public List<UserBon> GetAllBonFree(string Tell, string Pass)
        {

            collections = new NameValueCollection
            {
                { "MT", "GetUserBonFree" },
                { "Tell", Tell },
                { "Pass", Pass }
            };

            string data = WebServiceConnection.GetData(collections);
            jsonSerializer = new JsonSerializer();

            return jsonSerializer.Deserialize(new StringReader(data), typeof(List<UserBon>)) as List<UserBon>;
        }
    }
}
