/*
 * Covers the management side of factor requests on the remote service: filtered and searched
 * listings, payment recording, status changes, sending a factor or its online link, and
 * update-step lookups. Every method fills a new NameValueCollection with an MT operation name plus
 * its string arguments, posts it through WebServiceConnection.GetData and deserializes the JSON
 * reply. Actions deserialize into ServerMsg and queries into a list. None of these requests
 * carries Tell or Pass; apart from UserId where present, they carry only the service credentials
 * that GetData adds.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DataLayers
{
    public class FactorReqRepository : IFactorReqRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        /// <summary>
        /// Every filter goes out as text exactly as given, including empty strings. The method does
        /// no parsing or defaulting, so the server decides what each value means. The reply must be
        /// a JSON array.
        /// </summary>
        public List<ManFactorReq> GetFactorReq(string CurrentDate, string FacStatus, string FacPayStatus, string RGID, string ReqType, string DMID, string Shift)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetFactorReq");
            collections.Add("CurrentDate", CurrentDate);
            collections.Add("FacStatus", FacStatus);
            collections.Add("FacPayStatus", FacPayStatus);
            collections.Add("RGID", RGID);
            collections.Add("ReqType", ReqType);
            collections.Add("DMID", DMID);
            collections.Add("Shift", Shift);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<ManFactorReq>>(text);

            return ws;
        }

        /// <summary>
        /// Searches by FacNum, UserName and UserTell. These keys differ from the Tell key used by
        /// the customer-side calls.
        /// </summary>
        public List<ManFactorReq> GetFactorSearch(string FacNum, string UserName, string UserTell)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetFactorSearch");
            collections.Add("FacNum", FacNum);
            collections.Add("UserName", UserName);
            collections.Add("UserTell", UserTell);
    
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<ManFactorReq>>(text);
            return ws;
        }

        /// <summary>
        /// Records a payment against the factor identified by FRID. Amount, RefId, BankTitle,
        /// Authority and Status are passed through as the caller formatted them; this method
        /// converts nothing.
        /// </summary>
        public ServerMsg WinFacPay(string FRID, string Amount, string RefId, string BankTitle, string Authority, string Status,string FacDes)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinFacPay");
            collections.Add("FRID", FRID);
            collections.Add("Amount", Amount);
            collections.Add("RefId", RefId);
            collections.Add("BankTitle", BankTitle);
            collections.Add("Authority", Authority);
            collections.Add("Status", Status);
            collections.Add("FacDes", FacDes);
            
            var temp = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<ServerMsg>(temp);
            return ws;
        }

        /// <summary>
        /// DeliveryId and TableNum are added on every call whatever the status, and the server
        /// decides which of them apply.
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
            var temp = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<ServerMsg>(temp);
            return ws;
        }

        /// <summary>
        /// The MT value is SendFac, without the Win prefix used in the method name.
        /// </summary>
        public ServerMsg WinSendFac(string FacID, string UserId)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "SendFac");
            collections.Add("FacID", FacID);
            collections.Add("UserId", UserId);
            var temp = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<ServerMsg>(temp);
            return ws;
        }

        /// <summary>
        /// Same shape as WinSendFac, with MT set to SendOnlineLinkFac.
        /// </summary>
        public ServerMsg WinSendOnlineLinkFac(string FacID, string UserId)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "SendOnlineLinkFac");
            collections.Add("FacID", FacID);
            collections.Add("UserId", UserId);
            var temp = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<ServerMsg>(temp);
            return ws;
        }

        /// <summary>
        /// Returns a list even for one FacNum, because the reply is read as a JSON array of
        /// FoodUpdateStep.
        /// </summary>
        public List<FoodUpdateStep> GetMaxUpdateStep(string FacNum)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetMaxUpdateStep");
            collections.Add("FacNum", FacNum);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<FoodUpdateStep>>(text);

            return ws;
        }

        /// <summary>
        /// Sends only the MT field, so the server alone decides which factors are returned.
        /// </summary>
        public List<ManFactorReq> WinGetUpdateFactor()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            
            collections.Add("MT", "WinGetUpdateFactor");
    
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<ManFactorReq>>(text);
            return ws;
        }
    }
}
