/*
 * Builds key/value requests for address operations, passes them to WebServiceConnection.GetData,
 * and turns the returned JSON text into a ServerMsg or a list of UserAddress. Every method follows
 * the same path: fill a NameValueCollection whose "MT" entry names the operation, send it, then
 * deserialize the reply. Methods without the Win prefix send "Tell" and "Pass", while the Win
 * methods send "UserTell" and "UserId". The two fields are the only shared state, and each method
 * overwrites them before use, so no call depends on an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json;

namespace DataLayers
{
    public class AddressRepository : IAddressRepository
    {
        /// <summary>
        /// Replaced by a fresh collection at the start of every method; nothing reads the previous
        /// call's entries.
        /// </summary>
        NameValueCollection collections;
        /// <summary>
        /// Assigned a new JsonSerializer in each list-returning method just before use; the
        /// ServerMsg methods use the static JsonConvert instead and leave this field untouched.
        /// </summary>
        JsonSerializer jsonSerializer;

        /// <summary>
        /// Sends the four arguments unchanged under the keys shown; JsonConvert maps the reply's
        /// JSON object onto ServerMsg by its Msg property.
        /// </summary>
        public ServerMsg AddAddress(string Tell, string Pass,string PAID, string Address) {

            collections = new NameValueCollection
            {
                { "MT", "AddAddress" },
                { "Tell", Tell },
                { "Pass", Pass },
                {"PAID" ,PAID },
                { "Address", Address }
            };
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        /// <summary>
        /// Same request shape as AddAddress, but the Tell argument goes under "UserTell" and UserId
        /// takes the place of Pass.
        /// </summary>
        public ServerMsg WinAddAddress(string Tell, string UserId, string PAID, string Address)
        {
            collections = new NameValueCollection
            {
                { "MT", "WinAddAddress" },
                { "UserTell", Tell },
                { "UserId",UserId },
                {"PAID" ,PAID },
                { "Address", Address }
            };
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        /// <summary>
        /// Differs from WinAddAddress only by its MT value and the extra "ID" entry taken from the
        /// ID argument.
        /// </summary>
        public ServerMsg WinUpdateAddress(string Tell, string UserId,string ID, string PAID, string Address)
        {
            collections = new NameValueCollection
            {
                { "MT", "WinUpdateAddress" },
                { "UserTell", Tell },
                { "UserId",UserId },
                { "ID",ID },
                {"PAID" ,PAID },
                { "Address", Address }
            };
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        /// <summary>
        /// Sends ID together with Tell and Pass; no PAID or Address entry is included.
        /// </summary>
        public ServerMsg DeleteAddress(string Tell, string Pass, string ID) {

            collections = new NameValueCollection
            {
                { "MT", "DeleteAddress" },
                { "Tell", Tell },
                { "Pass", Pass },
                { "ID", ID }

            };
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        public ServerMsg WinDeleteAddress(string Tell,string UserId, string ID)
        {
            collections = new NameValueCollection
            {
                { "MT", "WinDeleteAddress" },
                { "UserTell", Tell },
                { "UserId",UserId },
                { "ID", ID }
            };
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        /// <summary>
        /// The MT value here is "GetAddress", not the method name. The reply is parsed with no
        /// check: a JSON null yields null through the as cast, and a reply that is a JSON object
        /// rather than an array makes the serializer throw.
        /// </summary>
        public List<UserAddress> GetAllAddress(string Tell, string Pass) {

            collections = new NameValueCollection
            {
                { "MT", "GetAddress" },
                { "Tell", Tell },
                { "Pass", Pass }
            };
            string data = WebServiceConnection.GetData(collections);
            jsonSerializer = new JsonSerializer();

            return jsonSerializer.Deserialize(new StringReader(data), typeof(List<UserAddress>)) as List<UserAddress>;
        }

        public List<UserAddress> WinGetAllAddress(string Tell, string UserId)
        {
            collections = new NameValueCollection
            {
                { "MT", "WinGetAddress" },
                { "UserTell", Tell },
                { "UserId", UserId},
            };
            string data = WebServiceConnection.GetData(collections);
            jsonSerializer = new JsonSerializer();
            // A reply with a "Msg" key is taken as a server message rather than a list.
            // The caller then gets an empty list, not null and not an exception.
            if (!data.Contains("\"Msg\":"))
            {
                // Reached only when the raw text lacks the exact substring "Msg": with its quotes
                // and colon, so a space before the colon would not match.
                return jsonSerializer.Deserialize(new StringReader(data), typeof(List<UserAddress>)) as List<UserAddress>;
            }
            else
            {
                return new List<UserAddress>();
            }
        }

        /// <summary>
        /// RGID is sent as its decimal string, so 12 becomes "12"; all other values pass through as
        /// given.
        /// </summary>
        public List<UserAddress> GetAllAddressForSend(string Tell, string Pass, int RGID)
        {

            collections = new NameValueCollection
            {
                { "MT", "GetAddressForSend" },
                { "Tell", Tell},
                { "Pass", Pass},
                { "RGID",RGID.ToString() }
            };
            string data = WebServiceConnection.GetData(collections);
            jsonSerializer = new JsonSerializer();

            return jsonSerializer.Deserialize(new StringReader(data), typeof(List<UserAddress>)) as List<UserAddress>;
        }

        /// <summary>
        /// Win counterpart of GetAllAddressForSend, parsed without the "Msg" check that
        /// WinGetAllAddress makes.
        /// </summary>
        public List<UserAddress> WinGetAddressForSend(string UserTell, string UserId, int RGID)
        {

            collections = new NameValueCollection
            {
                { "MT", "WinGetAddressForSend" },
                { "UserTell", UserTell},
                { "UserId", UserId},
                { "RGID", RGID.ToString() }
            };
            string data = WebServiceConnection.GetData(collections);
            jsonSerializer = new JsonSerializer();

            return jsonSerializer.Deserialize(new StringReader(data), typeof(List<UserAddress>)) as List<UserAddress>;
        }

        /// <summary>
        /// Sends no Tell, Pass or UserId at all; latitude and longitude go out as the caller's
        /// strings, without parsing or formatting.
        /// </summary>
        public List<UserAddress> GetBraPostAddress(string latitude, string longitude) {
            collections = new NameValueCollection
            {
                { "MT", "GetBraPostAddress" },
                { "latitude", latitude },
                { "longitude", longitude }
            };
            string data = WebServiceConnection.GetData(collections);
            jsonSerializer = new JsonSerializer();

            return jsonSerializer.Deserialize(new StringReader(data), typeof(List<UserAddress>)) as List<UserAddress>;
        }
    }
}
