/*
 * Fetches a user's reservation history: posts MT=GetBookingUser with Tell and Pass through
 * WebServiceConnection.GetData and deserializes the JSON array reply into List<BookingUser>. It
 * throws if the reply is not an array.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DataLayers
{
    public class BookingUserHisRepository : IBookingUserHisRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        public List<BookingUser> GetBookingUser(string Tell,string Pass)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetBookingUser");
            collections.Add("Tell",Tell);
            collections.Add("Pass",Pass);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<BookingUser>>(text);

            return ws;
        }
    }
}
