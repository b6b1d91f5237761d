/*
 * Contract for a user's order history (factors, their payments, food lines and updates to a
 * factor), with Tell/Pass and Tell/UserId variants.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IFoodHisReqRepository
    {
        List<FactorReq> GetFactorReq(string Tell, string Pass);
        List<FactorReq> WinGetFactorReq(string Tell, string UserId, string FacID);
        List<FactorPay> WinGetFactorPay(string FacID);
        List<FoodHisReq> GetFoodReq(string Tell, string Pass,string FacID);
        List<FoodHisReq> WinGetFoodReq(string Tell, string UserId, string FacID);
        List<FoodReqUpdate> GetAllFoodUpdate(string FacID);
    }
}
