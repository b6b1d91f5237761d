// A stand-in for the restaurant's web service: the operations, named by the form key MT.
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayers;
using Microsoft.AspNetCore.Http;

namespace WebService
{
    /// <summary>
    /// One request: its form, the store, and the operation that MT names. Each operation answers a
    /// list of the entity its repository reads, or a ServerMsg.
    /// </summary>
    public partial class Operations
    {
        readonly Store store;
        readonly IFormCollection form;

        public Operations(Store store, IFormCollection form)
        {
            this.store = store;
            this.form = form;
        }

        public object Run()
        {
            return Field("MT") switch
            {
                "WinGetUser" => WinGetUser(),
                "CreateMember2" => CreateMember2(),
                "ConfirmUser" => ConfirmUser(),
                "ReSendCode" => ReSendCode(),
                "GetUser" => GetUser(),
                "SendTempLoginCode" => SendTempLoginCode(),
                "AuthenticateTempLoginCode" => AuthenticateTempLoginCode(),
                "ReqPass" => ReqPass(),
                "ResetPass" => ResetPass(),
                "ChangePass" => ChangePass(),
                "EditUName" => EditUName(),
                "SendPresenterCode" => SendPresenterCode(),
                "WinSearchUser" => WinSearchUser(),
                "WinCreateMember" => WinCreateMember(),
                "WinEditAppUser" => WinEditAppUser(),
                "AddAddress" => AddAddress(ByPass()),
                "WinAddAddress" => AddAddress(ByUserId()),
                "WinUpdateAddress" => WinUpdateAddress(),
                "DeleteAddress" => DeleteAddress(ByPass()),
                "WinDeleteAddress" => DeleteAddress(ByUserId()),
                "GetAddress" => GetAddress(ByPass(), null),
                "WinGetAddress" => GetAddress(ByUserId(), null),
                "GetAddressForSend" => GetAddress(ByPass(), Number("RGID")),
                "WinGetAddressForSend" => GetAddress(ByUserId(), Number("RGID")),
                "GetBraPostAddress" => GetBraPostAddress(),
                "GetResGroup" => store.ResGroups.OrderBy(r => r.Ind).ToList(),
                "GetPostArea" => store.PostAreas.Select(a => new PostArea { ID = a.PAID, Title = a.PATitle }).ToList(),
                "GetAllFoodGroup" => store.FoodGroups.OrderBy(g => g.Ind).ToList(),
                "WinGetAllFoodGroupByRes" => store.FoodGroups.Where(g => g.RGID == Number("RGID")).OrderBy(g => g.Ind).ToList(),
                "WinGetFood" => Menu(f => f.FGID == Number("FGID") && f.RGID == Number("RGID")),
                "GetAllFood" => Menu(f => true),
                "GetOfferFood" => Menu(f => f.OfferPrice > 0),
                "GetNewFood" => Menu(f => f.IsNew && f.RGID == Number("RGID")),
                "GetAllGroupFood" => Menu(f => f.FGID == store.Foods.Find(s => s.ID == Number("FID"))?.FGID),
                "GetAppBlog" => store.Blogs.OrderBy(b => b.ID).ToList(),
                "GetAppSingleBlog" => store.Blogs.Where(b => b.ID == Number("ID")).ToList(),
                "GetAppChef" => store.Chefs.OrderBy(c => c.Ind).ToList(),
                "GetAppService" => store.Services.OrderBy(s => s.Ind).ToList(),
                "GetAppServiceTime" => store.ServiceTimes.OrderBy(s => s.Ind).ToList(),
                "GetGallaryGroup" => store.GallaryGroups.OrderBy(g => g.Ind).ToList(),
                "GetAllGallaryPic" => store.Gallaries.OrderBy(g => g.Ind).ToList(),
                "GetSlideShow" => store.Slides.OrderBy(s => s.Ind).ToList(),
                "GetEditorData" => store.Editors.Where(e => e.Type == Number("Type")).Take(1).ToList(),
                "TestServer" => store.AppConfigs.TryGetValue(Field("appId"), out var config) ? config : new List<AppConfig>(),
                "WinGetDelivery" => WinGetDelivery(),
                "WinSendFoodReq" => WinSendFoodReq(),
                "WinUpdateFoodReq" => WinUpdateFoodReq(),
                "WinGetAllFactor" => Rows(store.Invoices.Where(AllFactorFilter)),
                "WinGetSearchFactor" => Rows(store.Invoices.Where(i => (Field("FacNum") == "" || i.Fac.ID == Number("FacNum"))
                    && (i.Fac.UName ?? "").Contains(Field("UserName")) && i.Fac.Tell.Contains(Field("UserTell")))),
                "WinGetUpdateFactor" => Rows(store.Invoices.Where(i => i.Fac.IsUpdate && !i.Fac.IsUpdatePrint)),
                "WinChangeStatus" => WinChangeStatus(),
                "WinFacPay" => WinFacPay(),
                "WinSendFac" => WinSendFac(false),
                "WinSendOnlineLinkFac" => WinSendFac(true),
                "GetMaxUpdateStep" => GetMaxUpdateStep(),
                "GetFactorReq" => FactorReqs(ByPass(), ""),
                "WinGetFactorReq" => FactorReqs(ByUserId(), Field("FacID")),
                "GetFoodReq" => FoodReqs(ByPass()),
                "WinGetFoodReq" => FoodReqs(ByUserId()),
                "GetAllFoodUpdate" => (object)FindInvoice(Number("FacNum"))?.Updates ?? Msg("Unknown invoice"),
                "WinFacPayHis" => (object)FindInvoice(Number("FacID"))?.Pays ?? Msg("Unknown invoice"),
                "WaiterGetTableUsage" => WaiterGetTableUsage(),
                "EditTableIsUsed" => EditTableIsUsed(),
                "ChangeTableUsage" => ChangeTableUsage(),
                "GetToPrint" => store.ToPrints.Where(p => !p.IsPrint).ToList(),
                "GetToPrintFree" => store.ToPrintFrees.Where(p => !p.IsPrint).ToList(),
                "EditToPrint" => EditToPrint(),
                "EditToPrintFree" => EditToPrintFree(),
                "AddUserBon" => AddUserBon(),
                "GetUserBon" => UserBons(ByPass(), false),
                "GetUserBonFree" => UserBons(ByPass(), true),
                "GetDateResDet" => GetDateResDet(),
                "SetDateRes" => SetDateRes(),
                "GetBookingUser" => GetBookingUser(),
                "GetCustomerClubReport" => ClubReport(ByPass()),
                "WinGetCustomerClubReport" => ClubReport(ByUserId()),
                "SendUserMsg" => SendUserMsg(),
                "GetUserMsg" => GetUserMsg(),
                "UpdateUserMsg" => UpdateUserMsg(),
                _ => Msg("Unknown operation")
            };
        }

        string Field(string key)
        {
            return form[key].ToString();
        }

        /// <summary>
        /// The value as a number, or 0 when it is not one.
        /// </summary>
        int Number(string key)
        {
            int.TryParse(Field(key), out int value);
            return value;
        }

        static ServerMsg Msg(string text)
        {
            return new ServerMsg { Msg = text };
        }

        static ServerMsg OK
        {
            get { return Msg("OK"); }
        }

        int NextId()
        {
            return ++store.LastId;
        }
    }
}
