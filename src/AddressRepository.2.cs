/*
 * Wraps the address operations of a remote web service. Each method builds a fresh form collection
 * whose MT entry names the server operation, adds its arguments as string fields, posts it through
 * WebServiceConnection.GetData and deserializes the JSON reply with Json.NET. Methods that change
 * data return a ServerMsg, and queries return a List<UserAddress>. There are two parallel sets:
 * one identifies the caller by Tell and Pass, the Win set by Tell and UserId. Every method
 * reassigns both fields first, so nothing carries over from one call to the next.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Newtonsoft.Json;
using System;

namespace DataLayers
{
    public class AddressRepository : IAddressRepository
    {
        /// <summary>
        /// Rebuilt at the start of every method. GetData appends WsUserName and WsPassword to
        /// whatever collection it receives, and NameValueCollection.Add under an existing key joins
        /// the values with commas, so reusing one collection across calls would send those fields
        /// twice.
        /// </summary>
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        /// <summary>
        /// Sends Tell, Pass, PAID and Address exactly as given. Nothing is checked locally, so
        /// empty values reach the server, and any rejection comes back only inside the returned
        /// ServerMsg.
        /// </summary>
        public ServerMsg AddAddress(string Tell,string Pass,string PAID,string Address)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT","AddAddress");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("PAID", PAID);
            collections.Add("Address", Address);
            // Blocks until the HTTP POST completes. A network or HTTP failure surfaces as an
            // exception from GetData, and this method does not catch it.
            var text = WebServiceConnection.GetData(collections);
            // The reply must be a single JSON object; an array reply would make DeserializeObject
            // throw.
            var ws = JsonConvert.DeserializeObject<ServerMsg>(text);
            return ws;
        }
        /// <summary>
        /// Same request shape as AddAddress, but with UserId in place of Pass and MT set to
        /// WinAddAddress.
        /// </summary>
        public ServerMsg WinAddAddress(string Tell, string UserId, string PAID, string Address)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinAddAddress");
            collections.Add("Tell", Tell);
            collections.Add("UserId", UserId);
            collections.Add("PAID", PAID);
            collections.Add("Address", Address); 
            
            var temp = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<ServerMsg>(temp);
            return ws;
        }

        /// <summary>
        /// ID selects the existing address, and PAID and Address carry its new values.
        /// </summary>
        public ServerMsg WinUpdateAddress(string Tell, string UserId, string ID, string PAID, string Address)
        {
            
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinUpdateAddress");
            collections.Add("Tell", Tell);
            collections.Add("UserId", UserId);
            collections.Add("ID", ID);
            collections.Add("PAID", PAID);
            collections.Add("Address", Address);

            var temp = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<ServerMsg>(temp);
            return ws;
        }

        /// <summary>
        /// The result of the deletion is visible only in the returned ServerMsg; no local state
        /// changes.
        /// </summary>
        public ServerMsg DeleteAddress(string Tell, string Pass, string ID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "DeleteAddress");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("ID", ID);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<ServerMsg>(text);
            return ws;
        }

        public ServerMsg WinDeleteAddress(string Tell, string UserId, string ID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinDeleteAddress");
            collections.Add("Tell", Tell);
            collections.Add("UserId", UserId);
            collections.Add("ID", ID);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<ServerMsg>(text);
            return ws;
        }

        /// <summary>
        /// Expects a JSON array. A reply that is a single object, such as a server message, makes
        /// DeserializeObject throw instead of returning an empty list.
        /// </summary>
        public List<UserAddress> GetAllAddress(string Tell,string Pass)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetAllAddress");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<UserAddress>>(text);
            return ws;
        }

        public List<UserAddress> WinGetAllAddress(string Tell, string UserId)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinGetAllAddress");
            collections.Add("Tell", Tell);
            collections.Add("UserId", UserId);

            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<UserAddress>>(text);
            return ws;
        }

        /// <summary>
        /// No user identification is sent. latitude and longitude travel as the caller formatted
        /// them, so the caller decides the decimal separator.
        /// </summary>
        public List<UserAddress> GetBraPostAddress(string latitude, string longitude)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetBraPostAddress");
            collections.Add("latitude", latitude);
            collections.Add("longitude", longitude);

            var text = WebServiceConnection.GetData(collections);
            // Floating-point numbers in the reply are read as decimal rather than double wherever
            // the target type leaves the choice open, which keeps their digits as written.
            JsonSerializerSettings js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            var ws = JsonConvert.DeserializeObject<List<UserAddress>>(text,js);

            return ws;
        }

        /// <summary>
        /// RGID is an int here and is sent as its ToString() text; for example, 5 goes out as "5".
        /// </summary>
        public List<UserAddress> GetAllAddressForSend(string Tell, string Pass, int RGID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetAllAddressForSend");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("RGID", RGID.ToString());
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<UserAddress>>(text);
            return ws;
        }

        /// <summary>
        /// UserId counterpart of GetAllAddressForSend. Note that the MT value is
        /// WinGetAddressForSend, without All.
        /// </summary>
        public List<UserAddress> WinGetAddressForSend(string Tell, string UserId, int RGID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "WinGetAddressForSend");
            collections.Add("Tell", Tell);
            collections.Add("UserId", UserId);
            collections.Add("RGID", RGID.ToString());
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<UserAddress>>(text);
            return ws;
        }
    }
}
