/*
 * Reads a user's order history from the remote service: factor headers, their payments, the food
 * lines of one factor, and the updates applied to a factor. Customer-side methods identify the
 * user by Tell and Pass, and the Win methods by Tell and UserId. Each method posts a fresh
 * collection through WebServiceConnection.GetData and deserializes a JSON array into the matching
 * list type.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DataLayers
{
    public class FoodHisReqRepository : IFoodHisReqRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        /// <summary>
        /// Shares the MT value GetFactorReq with FactorReqRepository.GetFactorReq. It sends Tell
        /// and Pass instead of that method's filter fields, and it expects FactorReq items rather
        /// than ManFactorReq.
        /// </summary>
        public List<FactorReq> GetFactorReq(string Tell, string Pass)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetFactorReq");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<FactorReq>>(text);

            return ws;
        }

        /// <summary>
        /// UserId counterpart of GetFactorReq that also narrows the result by FacID.
        /// </summary>
        public List<FactorReq> WinGetFactorReq(string Tell, string UserId, string FacID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "WinGetFactorReq");
            collections.Add("Tell", Tell);
            collections.Add("UserId", UserId);
            collections.Add("FacID", FacID);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<FactorReq>>(text);

            return ws;
        }

        /// <summary>
        /// Needs only FacID; no user fields are sent.
        /// </summary>
        public List<FactorPay> WinGetFactorPay(string FacID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "WinGetFactorPay");
            collections.Add("FacID", FacID);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<FactorPay>>(text);

            return ws;
        }

        /// <summary>
        /// FacID picks the factor whose food lines are returned, and Tell and Pass are sent
        /// alongside it.
        /// </summary>
        public List<FoodHisReq> GetFoodReq(string Tell, string Pass,string FacID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetFoodReq");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("FacID", FacID);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<FoodHisReq>>(text);

            return ws;
        }

        /// <summary>
        /// UserId counterpart of GetFoodReq, with MT set to WinGetFoodReq.
        /// </summary>
        public List<FoodHisReq> WinGetFoodReq(string Tell, string UserId, string FacID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "WinGetFoodReq");
            collections.Add("Tell", Tell);
            collections.Add("UserId", UserId);
            collections.Add("FacID", FacID);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<FoodHisReq>>(text);

            return ws;
        }

        /// <summary>
        /// Like WinGetFactorPay, it sends only FacID and expects a JSON array, here of
        /// FoodReqUpdate.
        /// </summary>
        public List<FoodReqUpdate> GetAllFoodUpdate(string FacID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetAllFoodUpdate");
            collections.Add("FacID", FacID);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<FoodReqUpdate>>(text);

            return ws;
        }
    }
}
