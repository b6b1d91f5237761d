/*
 * Reads the menu from the remote service and places or edits food orders. The query methods post
 * an MT name, plus group or RGID numbers where needed, and deserialize a JSON array into
 * List<Food> or List<FoodGroup>. SendFoodReq and UpdateFoodReq post the whole order as form fields
 * and return the server's ServerMsg. Integer arguments are turned into text with ToString() before
 * sending, since every form field is a string. Each method starts from a new collection, because
 * GetData adds its credential fields to the one it receives.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DataLayers
{
    public class FoodRepository : IFoodRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        /// <summary>
        /// Sends FID alone, and the reply must be a JSON array of Food.
        /// </summary>
        public List<Food> GetAllGroupFood(int FID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetAllGroupFood");
            collections.Add("FID", FID.ToString());
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<Food>>(text);

            return ws;
        }

        /// <summary>
        /// Filters by both FGID and RGID, each sent as decimal text; for example, FGID 2 and RGID 1
        /// go out as "2" and "1".
        /// </summary>
        public List<Food> GetFood(int FGID, int RGID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetFood");
            collections.Add("FGID", FGID.ToString());
            collections.Add("RGID", RGID.ToString());
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<Food>>(text);

            return ws;
        }

        /// <summary>
        /// This overload sends MT=GetAllFoodGroup with no other field.
        /// </summary>
        public List<FoodGroup> GetAllFoodGroup()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetAllFoodGroup");
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<FoodGroup>>(text);

            return ws;
        }
        /// <summary>
        /// This overload switches the operation to WinGetAllFoodGroup and adds RGID as a string.
        /// The two overloads therefore reach different server operations, not just different
        /// filters.
        /// </summary>
        public List<FoodGroup> GetAllFoodGroup(string RGID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinGetAllFoodGroup");
            collections.Add("RGID", RGID);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<FoodGroup>>(text);

            return ws;
        }

        /// <summary>
        /// Sends only MT, and the reply must be a JSON array of Food.
        /// </summary>
        public List<Food> GetAllFood()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetAllFood");
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<Food>>(text);

            return ws;
        }

        /// <summary>
        /// Differs from GetAllFood only in its MT value.
        /// </summary>
        public List<Food> GetAllOfferFood()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetAllOfferFood");
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<Food>>(text);

            return ws;
        }

        /// <summary>
        /// Adds RGID as decimal text, which the other two list-everything calls do not send.
        /// </summary>
        public List<Food> GetAllNewFood(int RGID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetAllNewFood");
            collections.Add("RGID", RGID.ToString());
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<Food>>(text);

            return ws;
        }

        /// <summary>
        /// Posts a whole order in one request. Food, OtherFood and UserBon arrive as strings and
        /// are forwarded untouched, so any encoding of their contents is the caller's job. The int
        /// fields RGID, DMID, SendPrice, ReqType, CusOffer and TableID are converted with
        /// ToString(), so a SendPrice of 15000 travels as "15000". All eighteen arguments are added
        /// along with MT, giving nineteen fields before GetData appends its two.
        /// </summary>
        public ServerMsg SendFoodReq(string Tell, string UserId, string Food, string OtherFood, string UserBon, string AddressID, string Des, string PayType, int RGID, string FacDes, int DMID, int SendPrice, int ReqType, string TableNum, int CusOffer, string UName, int TableID,string CreateUserId)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "SendFoodReq");
            collections.Add("Tell", Tell);
            collections.Add("UserId", UserId);
            collections.Add("Food", Food);
            collections.Add("OtherFood", OtherFood);
            collections.Add("UserBon", UserBon);
            collections.Add("AddressID", AddressID);
            collections.Add("Des", Des);
            collections.Add("PayType", PayType);
            collections.Add("RGID", RGID.ToString());
            collections.Add("FacDes", FacDes);
            collections.Add("DMID", DMID.ToString());
            collections.Add("SendPrice", SendPrice.ToString());
            collections.Add("ReqType", ReqType.ToString());
            collections.Add("TableNum", TableNum);
            collections.Add("CusOffer", CusOffer.ToString());
            collections.Add("UName", UName);
            collections.Add("TableID", TableID.ToString());
            collections.Add("CreateUserId", CreateUserId);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<ServerMsg>(text);
            return ws;
        }

        /// <summary>
        /// Edits the order identified by FRID. Unlike SendFoodReq, it sends no OtherFood, UserBon,
        /// PayType, DMID, TableNum or TableID, and it adds CreatorName. RGID arrives here as a
        /// string rather than an int and is sent unchanged.
        /// </summary>
        public ServerMsg UpdateFoodReq(string FRID, string Tell, string UserId, string Food, string AddressID, string Des, string FacDes, int SendPrice, int ReqType, int CusOffer, string UName,string CreateUserId,string RGID,string CreatorName)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "UpdateFoodReq");
            collections.Add("FRID", FRID);
            collections.Add("Tell", Tell);
            collections.Add("UserId", UserId);
            collections.Add("Food", Food);
            collections.Add("AddressID", AddressID);
            collections.Add("Des", Des);
            collections.Add("FacDes", FacDes);
            collections.Add("SendPrice", SendPrice.ToString());
            collections.Add("ReqType", ReqType.ToString());
            collections.Add("CusOffer", CusOffer.ToString());
            collections.Add("UName", UName);
            collections.Add("CreateUserId", CreateUserId);
            collections.Add("RGID", RGID);
            collections.Add("CreatorName", CreatorName);
           
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<ServerMsg>(text);
            return ws;
        }
    }
}
