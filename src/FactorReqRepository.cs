/*
 * Reads and changes factor requests held by the remote web service. The list queries send filters
 * or search terms, and they return an empty list when the reply is a server message. The Win
 * actions record a payment, change a status or send a factor, and each returns the parsed
 * ServerMsg. Every method rebuilds the collection field with an "MT" operation name before it
 * calls WebServiceConnection.GetData, so the fields carry no state between calls.
 */
using Configs;
using System;
using System.IO;
using System.Collections.Specialized;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Diagnostics;

namespace DataLayers
{
    public class FactorReqRepository : IFactorReqRepository
    {
        NameValueCollection collections;

        //Json
        private JsonSerializer jsonSerializer;


        [DebuggerStepThrough]
        public List<ManFactorReq> GetFactorReq(string CurrentDate, string FacStatus, string FacPayStatus, string RGID, string ReqType,
            string DMID, string Shift)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            // All seven filters are sent as the strings given. No parsing or range check is done
            // on them here.
            collections.Add("MT", "WinGetAllFactor");
            collections.Add("CurrentDate", CurrentDate);
            collections.Add("FacStatus", FacStatus);
            collections.Add("FacPayStatus", FacPayStatus);
            collections.Add("RGID", RGID);
            collections.Add("ReqType", ReqType);
            collections.Add("DMID", DMID);
            collections.Add("Shift", Shift);
            string result = WebServiceConnection.GetData(collections);
            // A reply with a "Msg" key counts as a server message; a list whose data contains that
            // text is still read as a list.
            if (!result.Contains("\"Msg\":"))
            {
                return jsonSerializer.Deserialize
                     (new StringReader(result),
                     typeof(List<ManFactorReq>))
                      as List<ManFactorReq>;
            }
            else
                return new List<ManFactorReq>();
        }

        /// <summary>
        /// Takes no arguments. Only the WinGetUpdateFactor operation name is sent, and the reply is
        /// handled the same way as in GetFactorReq.
        /// </summary>
        public List<ManFactorReq> WinGetUpdateFactor()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinGetUpdateFactor");
            string result = WebServiceConnection.GetData(collections);
            if (!result.Contains("\"Msg\":"))
            {
                return jsonSerializer.Deserialize
                     (new StringReader(result),
                     typeof(List<ManFactorReq>))
                      as List<ManFactorReq>;
            }
            else
                return new List<ManFactorReq>();
        }

        /// <summary>
        /// All three search terms are sent on every call, empty ones included, under the
        /// WinGetSearchFactor operation.
        /// </summary>
        public List<ManFactorReq> GetFactorSearch(string FacNum, string UserName, string UserTell)
        {
            collections = new NameValueCollection();
            //Json
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinGetSearchFactor");
            collections.Add("FacNum", FacNum);
            collections.Add("UserName", UserName);
            collections.Add("UserTell", UserTell);
            string result = WebServiceConnection.GetData(collections);
            if (!result.Contains("\"Msg\":"))
            {
                return jsonSerializer.Deserialize
                     (new StringReader(result),
                     typeof(List<ManFactorReq>))
                      as List<ManFactorReq>;
            }
            else
                return new List<ManFactorReq>();
        }

        /// <summary>
        /// Records a payment against one FRID by sending Amount, RefId, BankTitle, Authority,
        /// Status and FacDes. It returns the reply parsed as a ServerMsg by the static JsonConvert.
        /// </summary>
        public ServerMsg WinFacPay(string FRID, string Amount, string RefId, string BankTitle, string Authority,
            string Status, string FacDes)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinFacPay");
            collections.Add("FRID", FRID);
            collections.Add("Amount", Amount);
            collections.Add("RefId", RefId);
            collections.Add("BankTitle", BankTitle);//پرداخت پوز دستی + شماره رسيد
            collections.Add("Authority", Authority);
            collections.Add("Status", Status);
            collections.Add("FacDes", FacDes);

            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        /// <summary>
        /// Sends a new Status for FacID in one request, together with UserId, FacDes, DeliveryId
        /// and TableNum. The reply is parsed as a ServerMsg.
        /// </summary>
        public ServerMsg WinChangeStatus(string Status, string FacID, string UserId, string FacDes, string DeliveryId, string TableNum)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinChangeStatus");
            collections.Add("Status", Status);
            collections.Add("FacID", FacID);
            collections.Add("UserId", UserId);

            collections.Add("FacDes", FacDes);
            collections.Add("DeliveryId", DeliveryId);
            collections.Add("TableNum", TableNum);

            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        //Send Factor Message
        public ServerMsg WinSendFac(string FacID, string UserId)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinSendFac");
            collections.Add("FacID", FacID);
            collections.Add("UserId", UserId);
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        /// <summary>
        /// Builds the same two fields as WinSendFac and differs from it only in the "MT" operation
        /// name.
        /// </summary>
        public ServerMsg WinSendOnlineLinkFac(string FacID, string UserId)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinSendOnlineLinkFac");
            collections.Add("FacID", FacID);
            collections.Add("UserId", UserId);
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        /// <summary>
        /// Unlike the list queries above, this reply goes to Deserialize without a "Msg" check. A
        /// server message object therefore makes it throw instead of returning an empty list.
        /// </summary>
        public List<FoodUpdateStep> GetMaxUpdateStep(string FacNum)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetMaxUpdateStep");
            collections.Add("FacNum", FacNum);
            string result = WebServiceConnection.GetData(collections);

            return jsonSerializer.Deserialize
                 (new StringReader(result),
                 typeof(List<FoodUpdateStep>))
                  as List<FoodUpdateStep>;
        }
    }
}
