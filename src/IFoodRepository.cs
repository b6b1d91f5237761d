/*
 * Contract for reading foods and food groups and for sending or updating an order whose fields are
 * passed as separate arguments.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IFoodRepository
    {
        List<Food> GetAllGroupFood(int FID);
        List<Food> GetFood(int FGID, int RGID);
        List<FoodGroup> GetAllFoodGroup();
        List<FoodGroup> GetAllFoodGroup(string RGID);
        List<Food> GetAllFood();
        List<Food> GetAllOfferFood();
        List<Food> GetAllNewFood(int RGID);
        /// <summary>
        /// RGID is an int here but a string in UpdateFoodReq.
        /// </summary>
        ServerMsg SendFoodReq(string Tell,string UserId, string Food, string OtherFood, string UserBon, string AddressID, string Des, string PayType,int RGID,string FacDes,int DMID,int SendPrice,int ReqType,string TableNum,int CusOffer,string UName,int TableID,string CreateUserId);
        ServerMsg UpdateFoodReq(string FRID,string Tell,string UserId,string Food,string AddressID,string Des,string FacDes,int SendPrice,int ReqType,int CusOffer,string UName,string CreateUserId,string RGID,string CreatorName);

    }
}
