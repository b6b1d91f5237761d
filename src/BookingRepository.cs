/*
 * Reads the bookings for a given PeDateSet, MealType and RGID from a remote web service, and books
 * new ones. Each method fills a fresh NameValueCollection whose "MT" entry names the server
 * operation. It sends the collection through WebServiceConnection.GetData and parses the JSON
 * reply with Newtonsoft.Json. Both fields are reassigned on every call and keep nothing between
 * calls.
 */
using Configs;
using System;
using System.IO;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json;

namespace DataLayers
{
    public class BookingRepository : IBookingRepository
    {
        NameValueCollection collections;

        // Json
        private JsonSerializer jsonSerializer;


        [DebuggerStepThrough]
        public Tuple<List<BookingInfo>, ServerMsg> GetDateResDet(string PeDateSet, string MealType, string RGID)
        {
            List<BookingInfo> bookings = new List<BookingInfo>();
            ServerMsg messages = new ServerMsg();
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetDateResDet");
            collections.Add("PeDateSet", PeDateSet);
            collections.Add("MealType", MealType);
            collections.Add("RGID", RGID);

            string result = WebServiceConnection.GetData(collections);
            try
            {
                // A reply that is a JSON array becomes the booking list. If the cast gives null,
                // the empty list made above is kept.
                bookings = jsonSerializer.Deserialize
                 (new StringReader(result),
                 typeof(List<BookingInfo>))
                  as List<BookingInfo> ?? bookings;
            }
            catch
            {
                try
                {
                    // A reply that is not a list is read as a single server message object.
                    messages = JsonConvert.DeserializeObject<ServerMsg>(result);
                }
                catch
                {
                    // As a last attempt, only the text up to and including the first closing brace
                    // is parsed. For example, a reply of {...} followed by extra text yields just
                    // the object.
                    messages = JsonConvert.DeserializeObject<ServerMsg>(result.Substring(0, result.IndexOf("}") + 1)) ?? messages;
                }
            }

            // The caller always gets both values. Whichever parse did not succeed leaves its value
            // at the default: an empty list or a new ServerMsg.
            return Tuple.Create(bookings, messages);
        }

        [DebuggerStepThrough]
        public ServerMsg SetDateRes(string Tell, string Pass, string PeDateSet,
            string MealType, string BookCount, string RGID, string AppDes)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "SetDateRes");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("PeDateSet", PeDateSet);
            collections.Add("MealType", MealType);
            collections.Add("BookCount", BookCount);
            collections.Add("RGID", RGID);
            collections.Add("AppDes", AppDes);

            return JsonConvert.DeserializeObject<ServerMsg>
                 (WebServiceConnection.GetData(collections));
        }
    }
}
