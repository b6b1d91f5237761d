/*
 * Contract for managing factor requests: filtered and searched lists, payment and status updates,
 * sending a factor or its online link, and update-step queries.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IFactorReqRepository
    {
        /// <summary>
        /// All seven filters are strings, so callers format dates and numbers themselves.
        /// </summary>
        List<ManFactorReq> GetFactorReq(string CurrentDate, string FacStatus, string FacPayStatus, string RGID, string ReqType, string DMID,string Shift);
        List<ManFactorReq> GetFactorSearch(string FacNum, string UserName, string UserTell);
        ServerMsg WinFacPay(string FRID, string Amount, string RefId, string BankTitle, string Authority, string Status,string FacDes);
        ServerMsg WinChangeStatus(string Status, string FacID, string UserId,string FacDes ,string DeliveryId,string TableNum);
        ServerMsg WinSendFac(string FacID, string UserId);
        ServerMsg WinSendOnlineLinkFac(string FacID, string UserId);
        List<ManFactorReq> WinGetUpdateFactor();
        List<FoodUpdateStep> GetMaxUpdateStep(string FacNum);
    }
}
