/*
 * Places orders through FoodRepository.SendFoodReq and follows them into invoices, food sale
 * counts, tables, payments, history and the print queue. Cart builds the JSON cart and Send fills
 * every fixed argument. Prices trace from the seeded foods: food 1 costs 180,000, food 2 220,000
 * and food 4 30,000, and each Send adds 20,000 delivery and takes 5,000 off. All tests share one
 * set of tables and counters, so they compare with values read before ordering.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using WebService;
using Xunit;

namespace DataLayers.Tests
{
    /// <summary>
    /// Orders, staff invoices, order history, tables and the print queue.
    /// </summary>
    [Collection("StandIn")]
    public class OrderTests
    {
        readonly FoodRepository foods = new FoodRepository();
        readonly FactorReqRepository factors = new FactorReqRepository();
        readonly FoodHisReqRepository history = new FoodHisReqRepository();
        readonly TableUsageRepository tables = new TableUsageRepository();
        readonly ToPrintRepository prints = new ToPrintRepository();
        /// <summary>
        /// Today's date in the Persian calendar as year/MM/dd with two-digit month and day, the
        /// form GetFactorReq takes and DateSetStr returns. It is computed once, so a run that
        /// crosses midnight compares with the earlier day.
        /// </summary>
        static readonly string Today = new PersianCalendar().GetYear(DateTime.Now) + "/" + new PersianCalendar().GetMonth(DateTime.Now).ToString("00")
            + "/" + new PersianCalendar().GetDayOfMonth(DateTime.Now).ToString("00");

        /// <summary>
        /// Takes food ID and count in pairs, so Cart(1, 2, 2, 1) is two of food 1 and one of food
        /// 2; an odd argument count throws at the missing count.
        /// </summary>
        internal static string Cart(params int[] foodAndCount)
        {
            var cart = new List<UserCart>();
            for (int i = 0; i < foodAndCount.Length; i += 2)
                cart.Add(new UserCart { FID = foodAndCount[i], RCount = foodAndCount[i + 1] });
            return JsonConvert.SerializeObject(cart);
        }

        /// <summary>
        /// An order from branch 1 with a send price of 20,000 and 5,000 off.
        /// </summary>
        internal static ServerMsg Send(UserInfoServer user, string cart, int tableId = 0, string bons = "[]", string addressId = "")
        {
            // A table ID of 0 means no table and an empty table name; any other ID is named T plus
            // the ID, as T2.
            return new FoodRepository().SendFoodReq(user.Tell, user.UserId, cart, "", bons, addressId, "No onions", "1", 1, "", 0, 20000, 1,
                tableId == 0 ? "" : "T" + tableId, 5000, user.UName, tableId, "m1");
        }

        [Fact]
        public void SendOrder_PricesTheCartSpendsTheVoucherUsesTheTableAndQueuesIt()
        {
            var user = Customers.NewConfirmed("Orderer");
            new AddressRepository().WinAddAddress(user.Tell, user.UserId, "1", "Home");
            string addressId = new AddressRepository().WinGetAllAddress(user.Tell, user.UserId)[0].ID.ToString();
            new BonRepository().AddBon(user.Tell, "secret1", "5050");
            var bon = Assert.Single(new BonRepository().GetAllBonFree(user.Tell, "secret1"));
            string bons = JsonConvert.SerializeObject(new List<TempUserBon> { new TempUserBon { UBID = bon.UBID, Price = bon.Price } });
            // Today's branch-1 orders are counted first because the new invoice's DayOrderNum must
            // be one more.
            int ordersToday = factors.GetFactorReq(Today, "-1", "-1", "1", "-1", "-1", "").Count;
            int sold = foods.GetAllFood().Single(f => f.ID == 1).SaleCount;

            int id = int.Parse(Send(user, Cart(1, 2, 2, 1), 2, bons, addressId).Msg);

            var fac = Assert.Single(factors.GetFactorSearch(id.ToString(), "", ""));
            // Two of food 1 at 180,000 and one of food 2 at 220,000 give 580,000. The 75,000 off
            // includes Send's 5,000, and the customer pays 580,000 - 75,000 + 20,000 = 525,000.
            Assert.Equal(580000, fac.TotalPrice);
            Assert.Equal(20000 + 50000 + 5000, fac.OfferPrice);
            Assert.Equal(20000, fac.SendPrice);
            Assert.Equal(580000 - 75000 + 20000, fac.PayPrice);
            Assert.Equal(ordersToday + 1, fac.DayOrderNum);
            Assert.Equal(0, fac.St);
            Assert.Equal("Home", fac.Address);
            Assert.Equal("Central", fac.ResGroupTitle);
            var koobideh = foods.GetAllFood().Single(f => f.ID == 1);
            Assert.Equal(sold + 2, koobideh.SaleCount);
            Assert.Equal(koobideh.CaForDay - sold - 2, koobideh.RemCap);
            var table = tables.GetTableUsage().Single(t => t.ID == 2);
            Assert.True(table.IsUsed);
            Assert.Equal(id, table.LastFacReqID);
            Assert.Contains(prints.GetAllToPrint(), p => p.FacID == id);
            // The voucher was spent by this order, so sending it again is refused.
            Assert.NotEqual("OK", Send(user, Cart(4, 1), 0, bons).Msg);
        }

        [Fact]
        public void SendOrder_RefusesAnEmptyCartAndAFoodPastItsRemainingCapacity()
        {
            var user = Customers.NewConfirmed("Refused");
            var barg = foods.GetAllFood().Single(f => f.ID == 3);
            Assert.False(int.TryParse(Send(user, "[]").Msg, out _));
            // One more than the remaining capacity is refused, and so is the empty cart; exactly
            // the remaining capacity is accepted and leaves 0, and only that order reaches
            // history.
            Assert.False(int.TryParse(Send(user, Cart(3, barg.RemCap + 1)).Msg, out _));
            Assert.True(int.TryParse(Send(user, Cart(3, barg.RemCap)).Msg, out _));
            Assert.Equal(0, foods.GetAllFood().Single(f => f.ID == 3).RemCap);
            Assert.Single(history.WinGetFactorReq(user.Tell, user.UserId, ""));
        }

        [Fact]
        public void UpdateOrder_RepricesRecordsTheChangesAndQueuesASlip()
        {
            var user = Customers.NewConfirmed("Updater");
            string id = Send(user, Cart(1, 1, 4, 1)).Msg;
            // A new invoice has no update step; the first update sets it to 1.
            Assert.Null(Assert.Single(factors.GetMaxUpdateStep(id)).MaxUpdateStep);

            // Food 1 rises to 3, food 2 is added and food 4 stays at 1: 3 × 180,000 + 30,000 +
            // 220,000 = 790,000, less 20,000 off, leaves 770,000 to pay.
            Assert.Equal("OK", foods.UpdateFoodReq(id, user.Tell, user.UserId, Cart(1, 3, 4, 1, 2, 1), "", "", "", 0, 1, 0, user.UName, "m1", "1", "Sara Ahmadi").Msg);

            var fac = Assert.Single(factors.GetFactorSearch(id, "", ""));
            Assert.Equal(3 * 180000 + 30000 + 220000, fac.TotalPrice);
            Assert.Equal(20000, fac.OfferPrice);
            Assert.Equal(770000, fac.PayPrice);
            Assert.True(fac.IsUpdate);
            // Only changed foods get a row: food 1 went from 1 to 3 and food 2 from 0 to 1; food 4
            // kept its count, so it has none.
            var changes = history.GetAllFoodUpdate(id).OrderBy(u => u.FID).ToList();
            Assert.Equal(new[] { 1, 2 }, changes.Select(u => u.FID));
            Assert.Equal(new[] { 1, 0 }, changes.Select(u => u.OCount));
            Assert.Equal(new[] { 3, 1 }, changes.Select(u => u.NCount));
            Assert.All(changes, u => Assert.Equal("Sara Ahmadi", u.CreatorName));
            Assert.Equal(1, Assert.Single(factors.GetMaxUpdateStep(id)).MaxUpdateStep);
            Assert.Contains(factors.WinGetUpdateFactor(), f => f.ID.ToString() == id);
            Assert.Contains("Koobideh: 1 -> 3", prints.GetAllToPrintFree().Single(p => p.FacID.ToString() == id).PrintText);

            var other = Customers.NewConfirmed("Not the owner");
            Assert.NotEqual("OK", foods.UpdateFoodReq(id, other.Tell, other.UserId, Cart(1, 1), "", "", "", 0, 1, 0, "", "m1", "1", "").Msg);
        }

        [Fact]
        public void StaffInvoices_FilterSearchChangeStatusPayAndSend()
        {
            var user = Customers.NewConfirmed("Staff view " + Guid.NewGuid().ToString("N"));
            string id = Send(user, Cart(4, 2)).Msg;
            // Shift 1 is before 16:00 and shift 2 from then on, so the result depends on the clock
            // when the test runs.
            string shift = DateTime.Now.Hour < 16 ? "1" : "2", otherShift = shift == "1" ? "2" : "1";
            // Tells whether today's GetFactorReq lists this invoice for a status, pay state,
            // branch, delivery ID and shift; -1 or an empty shift leaves that filter open.
            Func<string, string, string, string, string, bool> lists = (status, pay, rgid, dmid, sh) =>
                factors.GetFactorReq(Today, status, pay, rgid, "1", dmid, sh).Any(f => f.ID.ToString() == id);
            Assert.True(lists("0", "0", "1", "-1", shift));
            Assert.False(lists("0", "0", "2", "-1", shift));
            Assert.False(lists("0", "0", "1", "-1", otherShift));
            Assert.False(factors.GetFactorReq("1400/01/01", "-1", "-1", "-1", "-1", "-1", "").Any(f => f.ID.ToString() == id));
            Assert.Equal(id, Assert.Single(factors.GetFactorSearch("", user.UName, "")).ID.ToString());
            Assert.Equal(id, Assert.Single(factors.GetFactorSearch("", "", user.Tell)).ID.ToString());

            // Status 2 with delivery ID 1 sets St and the delivery name and renames the table T9;
            // delivery ID 99 doesn't exist, so the later change is refused.
            Assert.Equal("OK", factors.WinChangeStatus("2", id, "m1", "On its way", "1", "T9").Msg);
            var fac = Assert.Single(factors.GetFactorSearch(id, "", ""));
            Assert.Equal(2, fac.St);
            Assert.Equal("Reza Moradi", fac.DMName);
            Assert.Equal("T9", fac.TableNum);
            Assert.True(lists("2", "-1", "1", "1", ""));
            Assert.False(lists("0", "-1", "1", "-1", ""));
            Assert.NotEqual("OK", factors.WinChangeStatus("3", id, "m1", "", "99", "").Msg);

            // A part payment of 20,000 leaves the invoice out of pay filter 1; paying the rest of
            // PayPrice brings it in.
            Assert.Equal("OK", factors.WinFacPay(id, "20000", "R1", "Card reader 1234", "", "0", "").Msg);
            Assert.False(lists("-1", "1", "1", "-1", ""));
            Assert.Equal("OK", factors.WinFacPay(id, (fac.PayPrice - 20000).ToString(CultureInfo.InvariantCulture), "R2", "Card reader 1235", "", "0", "").Msg);
            Assert.True(lists("-1", "1", "1", "-1", ""));

            Assert.Equal("OK", factors.WinSendFac(id, "m1").Msg);
            // LastText holds the last text sent to each phone: the invoice text lists food 4 as
            // Doogh x2, and the link text carries the invoice ID.
            Assert.Contains("Doogh x2", StandIn.Store.LastText[user.Tell]);
            Assert.Equal("OK", factors.WinSendOnlineLinkFac(id, "m1").Msg);
            Assert.Contains("FacID=" + id, StandIn.Store.LastText[user.Tell]);
        }

        [Fact]
        public void OrderHistory_InvoicesItemsAndPayments_OfTheCustomerOnly()
        {
            var user = Customers.NewConfirmed("History");
            string id = Send(user, Cart(1, 2, 4, 1)).Msg;
            factors.WinFacPay(id, "1000000", "R3", "Online", "A1", "0", "");

            var mine = Assert.Single(history.GetFactorReq(user.Tell, "secret1"));
            Assert.Equal(id, mine.ID.ToString());
            Assert.Equal(Today, mine.DateSetStr);
            Assert.Equal(1, mine.PayStatus);
            Assert.Equal(Today, mine.PayDateSetStr);
            Assert.Equal(mine.PayPrice, Assert.Single(history.WinGetFactorReq(user.Tell, user.UserId, id)).PayPrice);

            var items = history.GetFoodReq(user.Tell, "secret1", id).OrderBy(i => i.FID).ToList();
            // Item totals are count times price: 2 × 180,000 and 1 × 30,000.
            Assert.Equal(new[] { 360000m, 30000m }, items.Select(i => i.TPrice));
            Assert.Equal(2, history.WinGetFoodReq(user.Tell, user.UserId, id).Count);
            Assert.Equal("A1", Assert.Single(history.WinGetFactorPay(id)).PayGateTranID);
            Assert.Empty(history.GetAllFoodUpdate(id));

            var other = Customers.NewConfirmed("Other");
            Assert.Empty(history.GetFoodReq(other.Tell, "secret1", id));
            Assert.Empty(history.WinGetFoodReq(other.Tell, other.UserId, id));
            Assert.Empty(history.WinGetFactorReq(other.Tell, other.UserId, id));
        }

        [Fact]
        public void Tables_ShowTheInvoice_MoveOnlyToAFreeTable_AndFree()
        {
            var user = Customers.NewConfirmed("Table guest");
            int first = int.Parse(Send(user, Cart(1, 1), 1).Msg);
            int second = int.Parse(Send(user, Cart(4, 1), 3).Msg);
            // Table 1 shows its latest invoice: 180,000 - 5,000 + 20,000 = 195,000.
            var used = tables.GetTableUsage().Single(t => t.ID == 1);
            Assert.Equal("Table guest", used.FullName);
            Assert.Equal(first, used.LastFacReqID);
            Assert.Equal(180000 - 5000 + 20000, used.PayPrice);

            // The second order holds table 3, so the move fails until EditTableIsUsed frees it;
            // after the move the invoice's table name becomes T3.
            Assert.NotEqual("OK", tables.ChangeTableUsage(1, 3, first, "T3", "T1").Msg);
            Assert.Equal("OK", tables.EditTableIsUsed(3).Msg);
            Assert.Equal("OK", tables.ChangeTableUsage(1, 3, first, "T3", "T1").Msg);
            var now = tables.GetTableUsage();
            Assert.False(now.Single(t => t.ID == 1).IsUsed);
            Assert.Equal(first, now.Single(t => t.ID == 3).LastFacReqID);
            Assert.Equal("T3", Assert.Single(factors.GetFactorSearch(first.ToString(), "", "")).TableNum);
            Assert.NotEqual(second, now.Single(t => t.ID == 3).LastFacReqID);

            Assert.Equal("OK", tables.EditTableIsUsed(3).Msg);
            // Table 2 is left out because the first order test occupies it and nothing here frees
            // it.
            Assert.All(tables.GetTableUsage().Where(t => t.ID != 2), t => Assert.False(t.IsUsed));
        }

        [Fact]
        public void PrintQueue_NewInvoiceAndChangeSlip_LeaveTheListsWhenPrinted()
        {
            var user = Customers.NewConfirmed("Printer");
            string id = Send(user, Cart(1, 1)).Msg;
            var row = prints.GetAllToPrint().Single(p => p.FacID.ToString() == id);
            // Marking the row false takes it off GetAllToPrint. The update below queues a separate
            // slip in the free list, and clearing that slip also drops the invoice from
            // WinGetUpdateFactor.
            Assert.Equal("OK", prints.EditToPrint(row.ID, row.FacID, false).Msg);
            Assert.DoesNotContain(prints.GetAllToPrint(), p => p.FacID.ToString() == id);

            foods.UpdateFoodReq(id, user.Tell, user.UserId, Cart(1, 2), "", "", "", 0, 1, 0, user.UName, "m1", "1", "Sara Ahmadi");
            var slip = prints.GetAllToPrintFree().Single(p => p.FacID.ToString() == id);
            Assert.Equal("OK", prints.EditToPrintFree(slip.ID, false).Msg);
            Assert.DoesNotContain(prints.GetAllToPrintFree(), p => p.ID == slip.ID);
            Assert.DoesNotContain(factors.WinGetUpdateFactor(), f => f.ID.ToString() == id);
        }
    }
}
