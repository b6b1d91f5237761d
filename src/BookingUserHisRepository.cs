/*
 * Asks the remote web service for the booking history of the user given by Tell and Pass. The JSON
 * reply is returned as a list of BookingUser.
 */
using Configs;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using System.Diagnostics;

namespace DataLayers
{
    public class BookingUserHisRepository : IBookingUserHisRepository
    {
        NameValueCollection collections;

        // Json
        private JsonSerializer jsonSerializer;


        [DebuggerStepThrough]
        public List<BookingUser> GetBookingUser(string Tell, string Pass)
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new JsonSerializer();

            //বুকিং লিস্টি আনা
            collections.Add("MT", "GetBookingUser");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            string result = WebServiceConnection.GetData(collections);
            // There is no check for a server message here. A reply that is not a JSON array makes
            // Deserialize throw instead of giving an empty list.
            return jsonSerializer.Deserialize
                (new StringReader(result),
                typeof(List<BookingUser>))
                 as List<BookingUser>;
        }
    }
}
