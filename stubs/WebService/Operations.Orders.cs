// A stand-in for the restaurant's web service: sending and updating orders, and the vouchers spent on them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataLayers;
using Newtonsoft.Json;

namespace WebService
{
    public partial class Operations
    {
        /// <summary>
        /// The JSON list sent under this key; empty when nothing is sent, null when it is not a list.
        /// </summary>
        List<T> JsonList<T>(string key)
        {
            try
            {
                return JsonConvert.DeserializeObject<List<T>>(Field(key)) ?? new List<T>();
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// The cart sent as Food, priced from the menu, in items; or why it is refused. The current
        /// invoice's own items don't count against what remains today.
        /// </summary>
        ServerMsg Cart(Invoice current, out List<FoodHisReq> items)
        {
            items = new List<FoodHisReq>();
            var cart = JsonList<UserCart>("Food");
            if (cart == null || cart.Count == 0 || cart.Any(c => c.RCount <= 0))
                return Msg("The cart is empty");
            foreach (var line in cart.GroupBy(c => c.FID))
            {
                var food = store.Foods.Find(f => f.ID == line.Key);
                if (food == null)
                    return Msg("Unknown food " + line.Key);
                int count = line.Sum(c => c.RCount);
                int own = current != null && current.Fac.DateSet.Date == DateTime.Today
                    ? current.Items.Where(i => i.FID == food.ID).Sum(i => i.RCount) : 0;
                int remaining = food.CaForDay - SoldToday(food.ID) + own;
                if (count > remaining)
                    return Msg(food.Title + ": only " + remaining + " left today");
                items.Add(new FoodHisReq
                {
                    ID = NextId(), FID = food.ID, FGID = food.FGID, Title = food.Title, Des = food.Des, Price = food.Price,
                    OfferPrice = food.OfferPrice, TPrice = food.Price * count, Path = food.Path, RCount = count, IsPack = food.IsPack
                });
            }
            return null;
        }

        /// <summary>
        /// Sets the customer, address, notes and items of the order and prices it; or says why not,
        /// changing nothing.
        /// </summary>
        ServerMsg SetOrder(Invoice invoice, Customer customer, List<FoodHisReq> items)
        {
            UserAddress address = null;
            if (Number("AddressID") > 0)
            {
                address = store.Addresses.Find(a => a.ID == Number("AddressID") && a.UserId == customer.Info.UserId);
                if (address == null)
                    return Msg("Unknown address");
            }
            var fac = invoice.Fac;
            fac.UserId = customer.Info.UserId;
            fac.Tell = customer.Info.Tell;
            fac.UName = Field("UName") != "" ? Field("UName") : customer.Info.UName;
            fac.UAID = address?.ID ?? 0;
            fac.Address = address?.Address;
            fac.PAID = address?.PAID ?? 0;
            fac.PATitle = address?.PATitle;
            fac.AppDes = Field("Des");
            fac.WebDes = Field("FacDes");
            fac.ReqType = Number("ReqType");
            fac.CusOffer = Number("CusOffer");
            invoice.Items = items;

            fac.TotalPrice = (double)items.Sum(i => i.TPrice);
            fac.OfferPrice = (double)(items.Sum(i => i.OfferPrice * i.RCount) + invoice.BonPrice + fac.CusOffer);
            fac.SendPrice = Number("SendPrice");
            fac.PayPrice = fac.TotalPrice - fac.OfferPrice + fac.SendPrice;
            return null;
        }

        /// <summary>
        /// Gives the invoice the delivery man with this ID; none is given for 0 or less.
        /// </summary>
        ServerMsg SetDelivery(ManFactorReq fac, int id)
        {
            if (id <= 0)
                return null;
            var delivery = store.Deliveries.Find(d => d.ID == id);
            if (delivery == null)
                return Msg("Unknown delivery man");
            fac.DMID = delivery.ID;
            fac.DMName = delivery.Name;
            fac.DMTell = delivery.Tell;
            return null;
        }

        object WinSendFoodReq()
        {
            var customer = ByUserId();
            if (customer == null)
                return NoCustomer;
            var branch = store.ResGroups.Find(r => r.ID == Number("RGID"));
            if (branch == null)
                return Msg("Unknown branch");
            var refused = Cart(null, out var items);
            if (refused != null)
                return refused;
            var table = store.Tables.Find(t => t.ID == Number("TableID"));
            if (Number("TableID") > 0 && table == null)
                return Msg("Unknown table");
            var bons = JsonList<TempUserBon>("UserBon")?.Select(b => store.UserBons.Find(u => u.UBID == b.UBID
                && u.UserId == customer.Info.UserId && !u.IsUsed && !Expired(u))).ToList();
            if (bons == null || bons.Contains(null))
                return Msg("Unknown or used voucher");

            var invoice = new Invoice
            {
                Fac = new ManFactorReq
                {
                    ID = NextId(), DateSet = DateTime.Now, PayType = Number("PayType"), RGID = branch.ID, ResGroupTitle = branch.Title,
                    TableNum = Field("TableNum"), BonJson = Field("UserBon"), St = 0,
                    DayOrderNum = store.Invoices.Count(i => i.Fac.RGID == branch.ID && i.Fac.DateSet.Date == DateTime.Today) + 1
                },
                TableID = table?.ID ?? 0,
                BonPrice = bons.Sum(b => b.Price)
            };
            refused = SetOrder(invoice, customer, items) ?? SetDelivery(invoice.Fac, Number("DMID"));
            if (refused != null)
                return refused;

            bons.ForEach(b => b.IsUsed = true);
            if (table != null)
            {
                table.IsUsed = true;
                table.UsedFrom = DateTime.Now;
                table.LastFacReqID = invoice.Fac.ID;
            }
            store.Invoices.Add(invoice);
            store.ToPrints.Add(new ToPrint { ID = NextId(), FacID = invoice.Fac.ID, CreateDate = DateTime.Now });
            return Msg(invoice.Fac.ID.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Replaces the items, reprices, records each changed item under the next update step, and
        /// queues a slip of the changes.
        /// </summary>
        object WinUpdateFoodReq()
        {
            var customer = ByUserId();
            var invoice = FindInvoice(Number("FRID"));
            if (customer == null || invoice == null || invoice.Fac.UserId != customer.Info.UserId)
                return Msg("Unknown customer or invoice");
            var refused = Cart(invoice, out var items);
            if (refused != null)
                return refused;
            var old = invoice.Items;
            refused = SetOrder(invoice, customer, items);
            if (refused != null)
                return refused;

            int step = invoice.Updates.Select(u => u.UpdateStep).DefaultIfEmpty().Max() + 1;
            var changes = new List<FoodReqUpdate>();
            foreach (int foodId in old.Select(i => i.FID).Union(items.Select(i => i.FID)))
            {
                int oldCount = old.Where(i => i.FID == foodId).Sum(i => i.RCount);
                int newCount = items.Where(i => i.FID == foodId).Sum(i => i.RCount);
                if (oldCount == newCount)
                    continue;
                var food = store.Foods.Find(f => f.ID == foodId);
                changes.Add(new FoodReqUpdate
                {
                    ID = NextId(), RGID = invoice.Fac.RGID, FGID = food.FGID, FRID = invoice.Fac.ID, FID = foodId, OCount = oldCount, NCount = newCount,
                    OpType = oldCount == 0 ? "Add" : newCount == 0 ? "Delete" : "Edit", CreateDate = DateTime.Now,
                    CreatorUserId = Field("CreateUserId"), CreatorName = Field("CreatorName"), Title = food.Title, UpdateStep = step
                });
            }
            if (changes.Count > 0)
            {
                invoice.Updates.AddRange(changes);
                invoice.Fac.IsUpdate = true;
                invoice.Fac.IsUpdatePrint = false;
                invoice.Fac.UpdatePrintDate = null;
                store.ToPrintFrees.Add(new ToPrintFree
                {
                    ID = NextId(), FacID = invoice.Fac.ID, OldFacID = invoice.Fac.ID, CreateDate = DateTime.Now,
                    PrintText = "Invoice " + invoice.Fac.ID + ", change " + step + ":\n"
                        + string.Join("\n", changes.Select(c => c.Title + ": " + c.OCount + " -> " + c.NCount))
                });
            }
            return OK;
        }

        static bool Expired(UserBon bon)
        {
            return string.CompareOrdinal(bon.ExpDateStr, Store.ToPersian(DateTime.Today)) < 0;
        }

        object AddUserBon()
        {
            var customer = ByPass();
            if (customer == null)
                return NoCustomer;
            var bon = store.Bons.Find(b => b.Code.ToString() == Field("Code"));
            if (bon == null || Expired(bon))
                return Msg("Unknown or expired voucher");
            if (store.UserBons.Exists(b => b.Code == bon.Code && b.UserId == customer.Info.UserId))
                return Msg("This voucher was added already");
            var own = JsonConvert.DeserializeObject<UserBon>(JsonConvert.SerializeObject(bon));
            own.UserId = customer.Info.UserId;
            own.UBID = NextId();
            own.DateSetStr = Store.ToPersian(DateTime.Today);
            store.UserBons.Add(own);
            return OK;
        }

        /// <summary>
        /// The customer's vouchers; when free, only those still usable.
        /// </summary>
        object UserBons(Customer customer, bool free)
        {
            if (customer == null)
                return NoCustomer;
            return store.UserBons.Where(b => b.UserId == customer.Info.UserId && (!free || !b.IsUsed && !Expired(b))).ToList();
        }
    }
}
