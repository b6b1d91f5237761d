/*
 * Checks vouchers, table bookings, customer-club totals and customer messages against the seeded
 * data, mostly through the phone-and-password methods. Voucher and club results depend on orders,
 * so these tests place them through OrderTests.Send and OrderTests.Cart. A voucher is spent by
 * passing it to Send as a JSON list of TempUserBon.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Xunit;

namespace DataLayers.Tests
{
    /// <summary>
    /// Vouchers, booking, the customer club and customers' messages.
    /// </summary>
    [Collection("StandIn")]
    public class ClubTests
    {
        [Fact]
        public void Vouchers_AddedOnceByValidCode_AndNoLongerFreeOnceSpent()
        {
            var bons = new BonRepository();
            var user = Customers.NewConfirmed("Voucher holder");
            // Code 5050 is accepted once; adding it again is refused, and so are the other two
            // codes, which leaves a single voucher.
            Assert.Equal("OK", bons.AddBon(user.Tell, "secret1", "5050").Msg);
            Assert.NotEqual("OK", bons.AddBon(user.Tell, "secret1", "5050").Msg);
            Assert.NotEqual("OK", bons.AddBon(user.Tell, "secret1", "7070").Msg);
            Assert.NotEqual("OK", bons.AddBon(user.Tell, "secret1", "9999").Msg);
            var bon = Assert.Single(bons.GetAllBon(user.Tell, "secret1"));
            Assert.Equal(5050, bon.Code);
            Assert.False(bon.IsUsed);
            Assert.Single(bons.GetAllBonFree(user.Tell, "secret1"));

            // A numeric Msg from Send is the new order's ID, so TryParse tells whether the order
            // went through.
            string spent = JsonConvert.SerializeObject(new List<TempUserBon> { new TempUserBon { UBID = bon.UBID, Price = bon.Price } });
            Assert.True(int.TryParse(OrderTests.Send(user, OrderTests.Cart(4, 1), 0, spent).Msg, out _));
            Assert.True(Assert.Single(bons.GetAllBon(user.Tell, "secret1")).IsUsed);
            Assert.Empty(bons.GetAllBonFree(user.Tell, "secret1"));
        }

        [Fact]
        public void Booking_WithinTheRemainingSeats_AndNotAtABranchWithoutBookings()
        {
            var booking = new BookingRepository();
            var user = Customers.NewConfirmed("Booker");
            var free = Assert.Single(booking.GetDateResDet("1410/01/15", "1", "1").Item1);
            // Branch 1 starts with 20 lunch and 30 dinner seats left; branch 2 has no booking day,
            // so its list is empty and Msg carries a reason.
            Assert.Equal(20, free.RemLunchBookCount);
            Assert.Equal(30, free.RemDinnerBookCount);
            var none = booking.GetDateResDet("1410/01/15", "1", "2");
            Assert.Empty(none.Item1);
            Assert.False(string.IsNullOrEmpty(none.Item2.Msg));

            // The fourth argument picks the sitting. Booking 5 lunch seats leaves 15, so 16 more
            // is refused, while all 30 dinner seats fit and leave 0. The booking at branch 2 is
            // refused outright.
            Assert.Equal("OK", booking.SetDateRes(user.Tell, "secret1", "1410/01/15", "1", "5", "1", "Window seat").Msg);
            Assert.NotEqual("OK", booking.SetDateRes(user.Tell, "secret1", "1410/01/15", "1", "16", "1", "").Msg);
            Assert.Equal("OK", booking.SetDateRes(user.Tell, "secret1", "1410/01/15", "2", "30", "1", "").Msg);
            Assert.NotEqual("OK", booking.SetDateRes(user.Tell, "secret1", "1410/01/15", "1", "1", "2", "").Msg);

            var day = Assert.Single(booking.GetDateResDet("1410/01/15", "1", "1").Item1);
            Assert.Equal(5, day.LunchBookCount);
            Assert.Equal(15, day.RemLunchBookCount);
            Assert.Equal(0, day.RemDinnerBookCount);
            var mine = new BookingUserHisRepository().GetBookingUser(user.Tell, "secret1");
            // Each amount works out to 100,000 a seat: 5 seats give 500,000 and 30 seats give
            // 3,000,000.
            Assert.Equal(new[] { 500000m, 3000000m }, mine.Select(b => b.Amount));
            Assert.All(mine, b => Assert.Equal("1410/01/15", b.PeDateBook));
        }

        [Fact]
        public void CustomerClub_CountsTotalsScoresAndLevelsTheOrders()
        {
            var club = new CusClubRepository();
            var user = Customers.NewConfirmed("Club member");
            var start = Assert.Single(club.GetCustomerClubReport(user.Tell, "secret1"));
            Assert.Equal(0, start.BuyCount);
            Assert.Equal("Bronze", start.CusClubLevel);

            // Every Send adds 20,000 delivery and takes 5,000 off. One of food 1 at 180,000 gives
            // 195,000 and two give 375,000, which together make the TotalPrice checked below.
            OrderTests.Send(user, OrderTests.Cart(1, 1));
            OrderTests.Send(user, OrderTests.Cart(1, 2));
            // The app and Win versions of the report must agree for the same customer.
            foreach (var report in new[] { club.GetCustomerClubReport(user.Tell, "secret1"), club.WinGetCustomerClubReport(user.Tell, user.UserId) })
            {
                var member = Assert.Single(report);
                Assert.Equal(2, member.BuyCount);
                Assert.Equal(195000m + 375000m, member.TotalPrice);
                Assert.Equal(57, member.TotalScore);
                Assert.Equal("Silver", member.CusClubLevel);
            }
        }

        [Fact]
        public void UserMessages_ReadStatesArriveAs123_FilterAndMarkRead()
        {
            var messages = new UserMsgRepository();
            Assert.Equal("OK", messages.SendUserMsg("09123334444", "maryam1", "Parking", "Is there parking?").Msg);
            var all = messages.GetUserMsg("09123334444", "maryam1", "");
            // The seeded customer's earlier message reads IsRead 2 and the new one reads 3. In the
            // filters, "false" finds the IsRead 2 message, "true" finds one marked read (IsRead
            // 1), and "null" finds the IsRead 3 one.
            Assert.Equal(new[] { 2, 3 }, all.Select(m => m.IsRead));
            Assert.Equal("Is there parking?", all[1].AskText);
            Assert.Equal(1, Assert.Single(messages.GetUserMsg("09123334444", "maryam1", "false")).ID);

            // Marking message 1 is refused for a customer who doesn't own it.
            Assert.NotEqual("OK", messages.UpdateUserMsg(Customers.NewConfirmed("Stranger").Tell, "secret1", "1").Msg);
            Assert.Equal("OK", messages.UpdateUserMsg("09123334444", "maryam1", "1").Msg);
            Assert.Equal(1, Assert.Single(messages.GetUserMsg("09123334444", "maryam1", "true")).IsRead);
            Assert.Equal(all[1].ID, Assert.Single(messages.GetUserMsg("09123334444", "maryam1", "null")).ID);
        }
    }
}
