/*
 * Queries and books reservations through the remote service. GetDateResDet returns a pair: the
 * reservation list when the reply parses as a JSON array, otherwise a ServerMsg parsed from the
 * same text. SetDateRes posts a booking and returns the server's ServerMsg.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json;

namespace DataLayers
{
    public class BookingRepository : IBookingRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        /// <summary>
        /// Both tuple items are created up front, so the side that is not filled keeps its default.
        /// A successful parse leaves Succ as a fresh ServerMsg, and a failed one leaves PrmresInfo
        /// as an empty list.
        /// </summary>
        public Tuple<List<BookingInfo>, ServerMsg> GetDateResDet(string PeDateSet, string MealType, string RGID)
        {
            List<BookingInfo> PrmresInfo = new List<BookingInfo>();
            ServerMsg Succ = new ServerMsg();

            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetDateResDet");
            collections.Add("PeDateSet", PeDateSet);
            collections.Add("MealType", MealType);
            collections.Add("RGID", RGID);
            var text = WebServiceConnection.GetData(collections);
            // Any exception from the list parse switches to the ServerMsg parse, for example when
            // the reply is a single JSON object. If that second parse also fails, its exception
            // reaches the caller.
            try
            {
                PrmresInfo = jsonSerializer.Deserialize(new StringReader(text), typeof(List<BookingInfo>)) as List<BookingInfo>;
            }
            catch
            {
                Succ = JsonConvert.DeserializeObject<ServerMsg>(text);

            }
            return Tuple.Create(PrmresInfo, Succ);
        }
        public ServerMsg SetDateRes(string Tell, string Pass, string PeDateSet, string MealType, string BookCount, string RGID, string AppDes)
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
            var temp = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<ServerMsg>(temp);
            return ws;
        }
    }
}
