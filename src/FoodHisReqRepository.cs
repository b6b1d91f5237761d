/*
 * Reads factor and food-request history from the remote web service. The plain methods identify
 * the user by Tell and Pass, and the Win methods by Tell and UserId. Factor lists and the food
 * rows of one FacID are fetched separately, as are food update rows and the payment history of a
 * factor. The Win methods and GetAllFoodUpdate turn a reply with a "Msg" key into an empty list,
 * while GetFactorReq and GetFoodReq parse the reply directly.
 */
using Configs;
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using System.Diagnostics;

namespace DataLayers
{
    public class FoodHisReqRepository : IFoodHisReqRepository
    {
        NameValueCollection collections;

        //Json
        private JsonSerializer jsonSerializer;

        [DebuggerStepThrough]
        public List<FactorReq> GetFactorReq(string Tell, string Pass)
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new JsonSerializer();

            // Only Tell and Pass are sent. Because there is no "Msg" check, a reply that is not a
            // JSON array makes Deserialize throw.
            collections.Add("MT", "GetFactorReq");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            string result = WebServiceConnection.GetData(collections);
            return jsonSerializer.Deserialize
                 (new StringReader(result),
                 typeof(List<FactorReq>))
                  as List<FactorReq>;
        }

        /// <summary>
        /// Sends the same Tell and Pass as GetFactorReq plus a FacID, and parses the reply as
        /// FoodHisReq rows.
        /// </summary>
        [DebuggerStepThrough]
        public List<FoodHisReq> GetFoodReq(string Tell, string Pass, string FacID)
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetFoodReq");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("FacID", FacID);
            string result = WebServiceConnection.GetData(collections);
            return jsonSerializer.Deserialize
                 (new StringReader(result),
                 typeof(List<FoodHisReq>))
                  as List<FoodHisReq>;
        }

        /// <summary>
        /// Takes UserId where GetFoodReq takes Pass, and uses the WinGetFoodReq operation.
        /// </summary>
        [DebuggerStepThrough]
        public List<FoodHisReq> WinGetFoodReq(string Tell, string UserId, string FacID)
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinGetFoodReq");
            collections.Add("Tell", Tell);
            collections.Add("UserId", UserId);
            collections.Add("FacID", FacID);
            string result = WebServiceConnection.GetData(collections);
            if (!result.Contains("\"Msg\":"))
            {
                return jsonSerializer.Deserialize
                     (new StringReader(result),
                     typeof(List<FoodHisReq>))
                      as List<FoodHisReq>;
            }
            else
                return new List<FoodHisReq>();
        }

        /// <summary>
        /// Sends the same fields as WinGetFoodReq, but parses the reply as FactorReq rows.
        /// </summary>
        public List<FactorReq> WinGetFactorReq(string Tell, string UserId, string FacID)
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinGetFactorReq");
            collections.Add("Tell", Tell);
            collections.Add("UserId", UserId);
            collections.Add("FacID", FacID);
            string result = WebServiceConnection.GetData(collections);
            if (!result.Contains("\"Msg\":"))
            {
                return jsonSerializer.Deserialize
                     (new StringReader(result),
                     typeof(List<FactorReq>))
                      as List<FactorReq>;
            }
            else
                return new List<FactorReq>();
        }

        public List<FoodReqUpdate> GetAllFoodUpdate(string FacID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetAllFoodUpdate");
            // The FacID argument is sent under the key "FacNum", not "FacID".
            collections.Add("FacNum", FacID);
            string result = WebServiceConnection.GetData(collections);
            if (!result.Contains("\"Msg\":"))
            {
                return jsonSerializer.Deserialize
                       (new StringReader(result),
                       typeof(List<FoodReqUpdate>))
                        as List<FoodReqUpdate>;
            }
            else
                return new List<FoodReqUpdate>();
        }

        /// <summary>
        /// Fetches the payment history of one FacID as FactorPay rows, using the WinFacPayHis
        /// operation.
        /// </summary>
        [DebuggerStepThrough]
        public List<FactorPay> WinGetFactorPay(string FacID)
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinFacPayHis");
            collections.Add("FacID", FacID);
            string result = WebServiceConnection.GetData(collections);
            // A reply containing "MsgText" is still parsed as a payment list, so payment rows may
            // carry a message field; only a reply with a "Msg" key but no "MsgText" gives an empty
            // list.
            if (result.Contains("MsgText"))
            {
                return jsonSerializer.Deserialize
                     (new StringReader(result),
                     typeof(List<FactorPay>))
                      as List<FactorPay>;
            }
            else if (!result.Contains("\"Msg\":"))
            {
                // This call is the same as the one in the first branch. Only the test that leads
                // to it differs.
                return jsonSerializer.Deserialize
                     (new StringReader(result),
                     typeof(List<FactorPay>))
                      as List<FactorPay>;
            }
            else
                return new List<FactorPay>();
        }
    }
}
