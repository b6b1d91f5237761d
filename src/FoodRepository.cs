/*
 * Reads the food catalogue and food groups from the remote web service, and sends or updates food
 * requests. The queries send an "MT" operation name plus any ids turned into strings, and parse
 * the JSON reply into Food or FoodGroup lists. Only GetFood and the RGID overload of
 * GetAllFoodGroup turn a server message into an empty list. SendFoodReq and UpdateFoodReq post all
 * of their fields in one request and return the reply as a ServerMsg.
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
    public class FoodRepository : IFoodRepository
    {
        NameValueCollection collections;

        // Json
        private JsonSerializer jsonSerializer;


        [DebuggerStepThrough]
        public List<Food> GetAllGroupFood(int FID)
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetAllGroupFood");
            // The int id is sent as its text; for example, FID 12 goes out as "12".
            collections.Add("FID", FID.ToString());
            string result = WebServiceConnection.GetData(collections);
            return jsonSerializer.Deserialize
                 (new StringReader(result),
                 typeof(List<Food>))
                  as List<Food>;
        }

        /// <summary>
        /// Filters by both FGID and RGID through WinGetFood, and returns an empty list when the
        /// reply has a "Msg" key.
        /// </summary>
        public List<Food> GetFood(int FGID, int RGID)
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinGetFood");
            collections.Add("FGID", FGID.ToString());
            collections.Add("RGID", RGID.ToString());
            string result = WebServiceConnection.GetData(collections);
            if (!result.Contains("\"Msg\":"))
            {
                return jsonSerializer.Deserialize
                     (new StringReader(result),
                     typeof(List<Food>))
                      as List<Food>;
            }
            else
                return new List<Food>();
        }

        /// <summary>
        /// GetAllFood, GetAllOfferFood and GetAllNewFood differ only in the operation name, plus an
        /// RGID field in GetAllNewFood. None of them checks for a server message before parsing.
        /// </summary>
        [DebuggerStepThrough]
        public List<Food> GetAllFood()
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetAllFood");
            string result = WebServiceConnection.GetData(collections);
            return jsonSerializer.Deserialize
                 (new StringReader(result),
                 typeof(List<Food>))
                  as List<Food>;
        }

        [DebuggerStepThrough]
        public List<Food> GetAllOfferFood()
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetOfferFood");
            string result = WebServiceConnection.GetData(collections);
            return jsonSerializer.Deserialize
                 (new StringReader(result),
                 typeof(List<Food>))
                  as List<Food>;
        }

        [DebuggerStepThrough]
        public List<Food> GetAllNewFood(int RGID)
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetNewFood");
            collections.Add("RGID", RGID.ToString());
            string result = WebServiceConnection.GetData(collections);

            return jsonSerializer.Deserialize
                 (new StringReader(result),
                 typeof(List<Food>))
                  as List<Food>;
        }



        /// <summary>
        /// This overload sends no filter and parses the reply directly. The string RGID overload
        /// below uses WinGetAllFoodGroupByRes and has the "Msg" check.
        /// </summary>
        [DebuggerStepThrough]
        public List<FoodGroup> GetAllFoodGroup()
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetAllFoodGroup");
            string result = WebServiceConnection.GetData(collections);
            return jsonSerializer.Deserialize
                 (new StringReader(result),
                 typeof(List<FoodGroup>))
                  as List<FoodGroup>;
        }

        public List<FoodGroup> GetAllFoodGroup(string RGID)
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinGetAllFoodGroupByRes");
            collections.Add("RGID", RGID);
            string result = WebServiceConnection.GetData(collections);

            if (!result.Contains("\"Msg\":"))
            {
                return jsonSerializer.Deserialize
                     (new StringReader(result),
                     typeof(List<FoodGroup>))
                      as List<FoodGroup>;
            }
            else
                return new List<FoodGroup>();
        }


        /// <summary>
        /// Sends a new food request in one WinSendFoodReq call. The int fields are turned into text
        /// with ToString, and Food and OtherFood go out as the strings the caller built.
        /// </summary>
        [DebuggerStepThrough]
        public ServerMsg SendFoodReq(string Tell, string UserId, string Food, string OtherFood,
             string UserBon, string AddressID, string Des, string PayType, int RGID, string FacDes,
             int DMID, int SendPrice, int ReqType, string TableNum, int CusOffer, string UName, int TableID, string CreateUserId)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinSendFoodReq");
            collections.Add("Tell", Tell);
            collections.Add("UserId", UserId);
            collections.Add("Food", Food);
            collections.Add("OtherFood", OtherFood);
            collections.Add("UserBon", UserBon);
            collections.Add("AddressID", AddressID);
            collections.Add("Des", Des);
            collections.Add("PayType", PayType);//UPOS
            collections.Add("RGID", RGID.ToString());
            collections.Add("FacDes", FacDes);
            collections.Add("DMID", DMID.ToString());
            collections.Add("SendPrice", SendPrice.ToString());
            collections.Add("ReqType", ReqType.ToString());
            collections.Add("TableNum", TableNum);
            collections.Add("CusOffer", CusOffer.ToString());
            collections.Add("UName", UName);
            //سرور بودن استفاده شد و مشخص می کند که
            //0 = برای درخواست با صفحه نوبت است
            //True = برای درخواست از صفحه فاکتور بدون نوبت است
            collections.Add("IsWaiter", "False");
            // TableID is sent as the text of an int, alongside the string TableNum, so both table
            // fields reach the server.
            collections.Add("TableID", TableID.ToString());
            collections.Add("CreateUserId", CreateUserId);
            
            // Whatever the server replies is parsed as a ServerMsg and handed to the caller as is.
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));

        }

        /// <summary>
        /// Updates the request given by FRID through WinUpdateFoodReq. Unlike SendFoodReq, it sends
        /// no OtherFood, UserBon, PayType, DMID or table fields, and it adds CreatorName. RGID is a
        /// string here and is passed through unchanged.
        /// </summary>
        [DebuggerStepThrough]
        public ServerMsg UpdateFoodReq(string FRID, string Tell, string UserId, string Food, string AddressID, string Des,
            string FacDes, int SendPrice, int ReqType, int CusOffer, string UName, string CreateUserId, string RGID, string CreatorName)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinUpdateFoodReq");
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
            //سرور بودن استفاده شد و مشخص می کند که
            //0 = برای درخواست با صفحه نوبت است
            //True = برای درخواست از صفحه فاکتور بدون نوبت است
            collections.Add("IsWaiter", "False");
            collections.Add("CreateUserId", CreateUserId);
            collections.Add("RGID", RGID);
            collections.Add("CreatorName", CreatorName);

            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }
    }
}
