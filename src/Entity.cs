/*
 * Declares the plain data classes that the repositories fill from the JSON text returned by
 * WebServiceConnection.GetData, plus ServerMsg for single-message replies. None of them has logic:
 * Json.NET matches JSON keys to member names, leaves a member at its default when its key is
 * absent (0, false or null), and converts tokens to the declared type. A JSON null in a
 * non-nullable value member such as int or DateTime makes deserialization throw, while string and
 * DateTime? members accept it. Renaming a member or changing its type changes which replies parse.
 */
using System;

namespace DataLayers
{
    /// <summary>
    /// Filled by both AppBlogRepository calls. DateSetStr keeps the date as the text the reply
    /// carries; nothing here parses it.
    /// </summary>
    public class AppBlog
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string ShortText { get; set; }
        public string LongText { get; set; }
        public string Path { get; set; }
        public string DateSetStr { get; set; }
    }

    /// <summary>
    /// Has the same members as AppService and AppServiceTime, yet the three are separate types,
    /// each bound to its own repository's list.
    /// </summary>
    public class AppChef
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string Path { get; set; }
        public int Ind { get; set; }
    }
    /// <summary>
    /// KeyTitle and Val are both strings, so any typed setting must be converted by the code that
    /// reads it.
    /// </summary>
    public class AppConfig
    {
        public int ID { get; set; }
        public string KeyTitle { get; set; }
        public string Val { get; set; }
    }

    public class AppService
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string Path { get; set; }
        public int Ind { get; set; }
    }
    public class AppServiceTime
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string Path { get; set; }
        public int Ind { get; set; }
    }
    /// <summary>
    /// Counts are int and PricePerNum is decimal; DateSet is a string, not a DateTime, so the
    /// reply's text is kept unchanged.
    /// </summary>
    public class BookingInfo
    {
        public int ID { get; set; }
        public int RGID { get; set; }
        public string DateSet { get; set; }
        public int CapForLunch { get; set; }
        public int CapForDinner { get; set; }
        public decimal PricePerNum { get; set; }
        public string Title { get; set; }
        public int LunchBookCount { get; set; }
        public int DinnerBookCount { get; set; }
        public int RemLunchBookCount { get; set; }
        public int RemDinnerBookCount { get; set; }
    }
    /// <summary>
    /// Carries PayStatus as an int and PayStatusStr as text; both come separately from the reply,
    /// and nothing here keeps them consistent.
    /// </summary>
    public class BookingUser
    {
        public int ID { get; set; }
        public string PeDateSet { get; set; }
        public string PeDateBook { get; set; }
        public int LunchBookCount { get; set; }
        public int DinnerBookCount { get; set; }
        public decimal Amount { get; set; }
        public string ResCode { get; set; }
        public string PayStatusStr { get; set; }
        public int PayStatus { get; set; }
        public string PayDateSetStr { get; set; }
        public string PayGateTranID { get; set; }
        public string AppDes { get; set; }
        public string WebDes { get; set; }
        public int St { get; set; }
    }

    /// <summary>
    /// Holds totals only; CusClubLevel is text rather than a number.
    /// </summary>
    public class CusClub
    {
        public int BuyCount { get; set; }
        public decimal TotalPrice { get; set; }
        public int TotalScore { get; set; }
        public string CusClubLevel { get; set; }
    }

    public class Editor
    {
        public int ID { get; set; }
        public string Text { get; set; }
        public int Type { get; set; }
    }

    /// <summary>
    /// DateSet is DateTime?, so a missing or null date stays null instead of throwing. SaleOrderId
    /// and SaleReferenceId are typed object, so they hold whatever Json.NET produces for their
    /// token, for instance a long for a whole number or a string for quoted text.
    /// </summary>
    public class FactorPay
    {
        public int OrderId { get; set; }
        public int FRID { get; set; }
        public decimal Amount { get; set; }
        public DateTime? DateSet { get; set; }
        public string RefId { get; set; }
        public string ResCode { get; set; }
        public object SaleOrderId { get; set; }
        public object SaleReferenceId { get; set; }
        public string MsgText { get; set; }
        public string PayGateTranID { get; set; }
        public string RRN { get; set; }
        public string LastFourDigitsOfPAN { get; set; }
        public bool IsCallBank { get; set; }
        public string BankTitle { get; set; }
    }

    /// <summary>
    /// MaxUpdateStep is int?, so a null or absent value leaves it null rather than 0; code reading
    /// it has to test HasValue first.
    /// </summary>
    public class FoodUpdateStep {
        public int? MaxUpdateStep { get; set; }
    }
    /// <summary>
    /// CreateDate is a non-nullable DateTime: a null in the reply throws during deserialization,
    /// and an absent key leaves DateTime.MinValue.
    /// </summary>
    public class FoodReqUpdate
    {
        public int ID { get; set; }
        public int RGID { get; set; }
        public int FGID { get; set; }
        public int FRID { get; set; }
        public int FID { get; set; }
        public int OCount { get; set; }
        public int NCount { get; set; }
        public string OpType { get; set; }
        public DateTime CreateDate { get; set; }
        public string CreatorUserId { get; set; }
        public string CreatorName { get; set; }
        public string Title { get; set; }
        public int UpdateStep { get; set; }
    }

    /// <summary>
    /// Money members are double here, while FactorReq declares the same-named ones as decimal;
    /// moving values between the two needs an explicit cast in C#. DateSet is non-nullable, but
    /// UpdatePrintDate is DateTime? and may be null.
    /// </summary>
    public class ManFactorReq
    {
        public int RowNum { get; set; }
        public string ResCode { get; set; }
        public string UName { get; set; }
        public string Tell { get; set; }
        public int ID { get; set; }
        public string UserId { get; set; }
        public DateTime DateSet { get; set; }
        public int PayType { get; set; }
        public int UAID { get; set; }
        public double TotalPrice { get; set; }
        public double OfferPrice { get; set; }
        public double SendPrice { get; set; }
        public double PayPrice { get; set; }
        public string AppDes { get; set; }
        public string WebDes { get; set; }
        public int St { get; set; }
        public string PATitle { get; set; }
        public string Address { get; set; }
        public string BonJson { get; set; }
        /// <summary>
        /// Typed object although UserId is a string; it holds the raw deserialized value, and null
        /// when the reply has null.
        /// </summary>
        public object ConfirmUserId { get; set; }
        public int PAID { get; set; }
        public int RGID { get; set; }
        public string ResGroupTitle { get; set; }
        public int ReqType { get; set; }
        public int DMID { get; set; }
        public string DMName { get; set; }
        public string DMTell { get; set; }
        public int IsSend { get; set; }
        public string TableNum { get; set; }
        public int DayOrderNum { get; set; }
        public int CusOffer { get; set; }
        public bool IsUpdate { get; set; }
        public bool IsUpdatePrint { get; set; }
        public string BankTitle { get; set; }
        public DateTime? UpdatePrintDate { get; set; }
    }

    /// <summary>
    /// The date arrives as the string DateSetStr rather than a DateTime, unlike
    /// ManFactorReq.DateSet.
    /// </summary>
    public class FactorReq
    {
        public int ID { get; set; }
        public string UserId { get; set; }
        public int PayType { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal OfferPrice { get; set; }
        public decimal SendPrice { get; set; }
        public decimal PayPrice { get; set; }
        public string AppDes { get; set; }
        public string WebDes { get; set; }
        public int St { get; set; }
        public string Address { get; set; }
        public string PATitle { get; set; }
        public string DateSetStr { get; set; }
        public int PayStatus { get; set; }
        public string PayStatusStr { get; set; }
        public string PayGateTranID { get; set; }
        public string PayDateSetStr { get; set; }
        public string ResGroupTitle { get; set; }
        public string BankTitle { get; set; }
        public string TableNum { get; set; }
        public int CusOffer { get; set; }
    }
    /// <summary>
    /// Price and OfferPrice are decimal; SaleCount and RemCap are int and default to 0 when the
    /// reply omits them.
    /// </summary>
    public class Food
    {
        public int ID { get; set; }
        public int FGID { get; set; }
        public string Title { get; set; }
        public string Des { get; set; }
        public decimal Price { get; set; }
        public bool IsNew { get; set; }
        public bool IsActive { get; set; }
        public int CaForDay { get; set; }
        public int Ind { get; set; }
        public string Path { get; set; }
        public bool IsPack { get; set; }
        public bool IsOpen { get; set; }
        public decimal OfferPrice { get; set; }
        public int SaleCount { get; set; }
        public int RemCap { get; set; }
        public int RGID { get; set; }
    }

    public class FoodGroup
    {
        public int ID { get; set; }
        public int RGID { get; set; }
        public string Title { get; set; }
        public int Ind { get; set; }
        public string ResGroup { get; set; }
    }

    /// <summary>
    /// Declared with public fields instead of properties; Json.NET fills public fields by name too,
    /// but reflection over GetProperties finds nothing on this type.
    /// </summary>
    public class FoodHisReq
    {
        public int ID;
        public int FID;
        public int FGID;
        public string Title;
        public string Des;
        public decimal Price;
        public decimal OfferPrice;
        public decimal TPrice;
        public string Path;
        public int RCount;
        public bool IsPack;
    }

    public class Gallary
    {
        public int ID { get; set; }
        public int GaID { get; set; }
        public string Title { get; set; }
        public string Path { get; set; }
        public int Ind { get; set; }
    }

    public class GallaryGroup
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public int Ind { get; set; }
    }

    /// <summary>
    /// IsActive and IsDelivery are separate flags, each defaulting to false when absent from the
    /// reply.
    /// </summary>
    public class Delivery
    {
        public int ID { get; set; }
        public int GID { get; set; }
        public string Name { get; set; }
        public string Post { get; set; }
        public string Tell { get; set; }
        public string PCode { get; set; }
        public bool IsLessShift { get; set; }
        public bool IsMoreShift { get; set; }
        public int WLID { get; set; }
        public string WTitle { get; set; }
        public string CGName { get; set; }
        public bool IsActive { get; set; }
        public bool IsDelivery { get; set; }
    }

    /// <summary>
    /// Same members as ToPrint plus OldFacID and PrintText; both date members are nullable, so
    /// unset dates stay null.
    /// </summary>
    public class ToPrintFree
    {
        public int ID { get; set; }
        public int FacID { get; set; }
        public int OldFacID { get; set; }
        public bool IsPrint { get; set; }
        public DateTime? PrintDate { get; set; }
        public DateTime? CreateDate { get; set; }
        public string PrintText { get; set; }
    }
    public class ToPrint
    {
        public int ID { get; set; }
        public int FacID { get; set; }
        public bool IsPrint { get; set; }
        public DateTime? PrintDate { get; set; }
        public DateTime? CreateDate { get; set; }
    }

    public class PostArea
    {
        public int ID { get; set; }
        public string Title { get; set; }
    }

    /// <summary>
    /// IsPack is a string here while Food.IsPack is a bool, so code comparing the two must convert
    /// one of them.
    /// </summary>
    public class ResGroup
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string Path { get; set; }
        public int Ind { get; set; }
        public string IsPack { get; set; }
        public string Des { get; set; }
        public bool IsReserv { get; set; }
    }

    public class ServerMsg
    {
        /// <summary>
        /// The single reply shape for write operations. WinGetAllAddress also detects it by the
        /// "Msg" key.
        /// </summary>
        public string Msg { get; set; }
    }
    /// <summary>
    /// Uses Id, not ID, unlike the other classes; Json.NET's case-insensitive fallback still
    /// matches an "ID" key, but C# code must write Id.
    /// </summary>
    public class Setting
    {
        public int Id { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class SlideShow
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string Path { get; set; }
        public int Ind { get; set; }
    }
    /// <summary>
    /// Holds just UBID and Price, the same-named members found on UserBon.
    /// </summary>
    public class TempUserBon
    {
        public int UBID { get; set; }
        public decimal Price { get; set; }
    }
    /// <summary>
    /// IsExist is a string rather than a bool, so it holds whatever text the reply carries.
    /// </summary>
    public class TempUserInfoServer
    {
        public string Tell { get; set; }
        public string Pass { get; set; }
        public string IsExist { get; set; }
        public string Code { get; set; }
    }

    /// <summary>
    /// Filled by every list method of AddressRepository. latitude and longitude are strings named
    /// in lower case, the same names GetBraPostAddress uses as request keys.
    /// </summary>
    public class UserAddress
    {
        public int ID { get; set; }
        public int PAID { get; set; }
        public string UserId { get; set; }
        public string Address { get; set; }
        public string PATitle { get; set; }
        public decimal Price { get; set; }
        public int RGID { get; set; }
        public string ResGroupTitle { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
    }
    public class PrinterSetting
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string PName { get; set; }
        public string GTitle { get; set; }
        public int GID { get; set; }
        public int PrintType { get; set; }
    }
    /// <summary>
    /// DayOrderNum is a string here but an int on ManFactorReq, and PayPrice is an int; UsedFrom is
    /// non-nullable, so a null in the reply throws.
    /// </summary>
    public class TableUsage
    {
        public int ID { get; set; }
        public string TableCode { get; set; }
        public DateTime UsedFrom { get; set; }
        public bool IsUsed { get; set; }
        public int LastFacReqID { get; set; }
        public bool IsActive { get; set; }
        public bool IsPayed { get; set; }
        public string PayStatusStr { get; set; }
        public string BankTitle { get; set; }
        public string DayOrderNum { get; set; }
        public int St { get; set; }
        public string FullName { get; set; }
        public int ReqType { get; set; }
        public string FAUserId { get; set; }
        public int PayPrice { get; set; }
    }
    /// <summary>
    /// Filled by both BonRepository list calls. Code is an int here, while AddBon sends its code as
    /// a string.
    /// </summary>
    public class UserBon
    {
        public string UserId { get; set; }
        public bool IsUsed { get; set; }
        public int Code { get; set; }
        public string DateSetStr { get; set; }
        public string ExpDateStr { get; set; }
        public string Title { get; set; }
        public string Des { get; set; }
        public decimal Price { get; set; }
        public decimal Per { get; set; }
        public bool IsBrCa { get; set; }
        public int UBID { get; set; }
        public bool IsPer { get; set; }
    }

    /// <summary>
    /// PCode is an int here, but Delivery.PCode is a string.
    /// </summary>
    public class ManInfoServer
    {
        public string UserId { get; set; }
        public string UserName { get; set; }
        public int GID { get; set; }
        public string Name { get; set; }
        public string Post { get; set; }
        public string Tell { get; set; }
        public string EMail { get; set; }
        public int PCode { get; set; }
        public string Pass { get; set; }
        public string RGTitle { get; set; }
    }

    public class UserCart
    {
        public int FID { get; set; }
        public string Title { get; set; }
        public decimal Price { get; set; }
        public decimal OfferPrice { get; set; }
        public decimal TotalPrice { get; set; }
        public int RCount { get; set; }
    }
    /// <summary>
    /// DateSet and BDate are non-nullable DateTime, so an absent key leaves DateTime.MinValue and a
    /// null throws; PeBDate is a separate string kept apart from BDate.
    /// </summary>
    public class UserInfoServer
    {
        public string UserId { get; set; }
        public string UName { get; set; }
        public string Tell { get; set; }
        public string Pass { get; set; }
        public string appId { get; set; }
        public string PeBDate { get; set; }
        public DateTime DateSet { get; set; }
        public DateTime BDate { get; set; }
        public bool IsApproved { get; set; }
        public int Code { get; set; }
        public bool IsPresenter { get; set; }
        public int Sex { get; set; }
    }
    /// <summary>
    /// IsRead is an int, not a bool, so any number the reply holds is kept rather than reduced to
    /// true or false.
    /// </summary>
    public class UserMsg
    {
        public int ID { get; set; }
        public string PeDateSet { get; set; }
        public string UserId { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public int IsRead { get; set; }
        public string AskText { get; set; }
        public string PeAskDate { get; set; }
        public int Status { get; set; }
    }


}
