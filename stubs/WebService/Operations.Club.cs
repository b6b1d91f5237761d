// A stand-in for the restaurant's web service: booking, the customer club and customers' messages.
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayers;
using Newtonsoft.Json.Linq;

namespace WebService
{
    public partial class Operations
    {
        /// <summary>
        /// The branch's seats on that day, booked and remaining, or why there are none.
        /// </summary>
        object DateRes(out BookingInfo day)
        {
            day = null;
            var capacity = store.BookingCapacity.Find(b => b.RGID == Number("RGID"));
            if (capacity == null || store.ResGroups.Find(r => r.ID == capacity.RGID)?.IsReserv != true)
                return Msg("This branch takes no bookings");
            var date = Store.FromPersian(Field("PeDateSet"));
            if (date == null)
                return Msg("A date is required");
            string peDate = Store.ToPersian(date.Value);
            var booked = store.Bookings.Where(b => b.RGID == capacity.RGID && b.PeDateBook == peDate).ToList();
            day = new BookingInfo
            {
                ID = capacity.ID, RGID = capacity.RGID, DateSet = peDate, CapForLunch = capacity.CapForLunch, CapForDinner = capacity.CapForDinner,
                PricePerNum = capacity.PricePerNum, Title = capacity.Title,
                LunchBookCount = booked.Sum(b => b.Info.LunchBookCount), DinnerBookCount = booked.Sum(b => b.Info.DinnerBookCount)
            };
            day.RemLunchBookCount = day.CapForLunch - day.LunchBookCount;
            day.RemDinnerBookCount = day.CapForDinner - day.DinnerBookCount;
            return null;
        }

        object GetDateResDet()
        {
            return DateRes(out var day) ?? new List<BookingInfo> { day };
        }

        /// <summary>
        /// Books BookCount seats for lunch (MealType 1) or dinner (2) within what remains.
        /// </summary>
        object SetDateRes()
        {
            var customer = ByPass();
            if (customer == null)
                return NoCustomer;
            var refused = DateRes(out var day);
            if (refused != null)
                return refused;
            bool lunch = Field("MealType") == "1";
            if (!lunch && Field("MealType") != "2")
                return Msg("Lunch or dinner is required");
            int count = Number("BookCount");
            if (count <= 0 || count > (lunch ? day.RemLunchBookCount : day.RemDinnerBookCount))
                return Msg("Only " + (lunch ? day.RemLunchBookCount : day.RemDinnerBookCount) + " seats remain");
            store.Bookings.Add(new Booking
            {
                UserId = customer.Info.UserId, RGID = day.RGID, PeDateBook = day.DateSet,
                Info = new BookingUser
                {
                    ID = NextId(), PeDateSet = Store.ToPersian(DateTime.Today), PeDateBook = day.DateSet, LunchBookCount = lunch ? count : 0,
                    DinnerBookCount = lunch ? 0 : count, Amount = count * day.PricePerNum, ResCode = Random.Shared.Next(100000, 1000000).ToString(),
                    PayStatusStr = "Not paid", AppDes = Field("AppDes")
                }
            });
            return OK;
        }

        object GetBookingUser()
        {
            var customer = ByPass();
            if (customer == null)
                return NoCustomer;
            return store.Bookings.Where(b => b.UserId == customer.Info.UserId).Select(b => b.Info).ToList();
        }

        /// <summary>
        /// The customer's invoices: how many, what they came to, the points that earns and the
        /// highest level those points reach.
        /// </summary>
        object ClubReport(Customer customer)
        {
            if (customer == null)
                return NoCustomer;
            var invoices = store.Invoices.Where(i => i.Fac.UserId == customer.Info.UserId).ToList();
            decimal total = invoices.Sum(i => (decimal)i.Fac.PayPrice);
            int score = (int)(total / store.ClubScorePrice);
            return new List<CusClub>
            {
                new CusClub
                {
                    BuyCount = invoices.Count, TotalPrice = total, TotalScore = score,
                    CusClubLevel = store.ClubLevels.Where(l => l.MinScore <= score).OrderBy(l => l.MinScore).LastOrDefault()?.Title
                }
            };
        }

        object SendUserMsg()
        {
            var customer = ByPass();
            if (customer == null)
                return NoCustomer;
            if (Field("text") == "")
                return Msg("The text is required");
            string today = Store.ToPersian(DateTime.Today);
            store.Messages.Add(new Message
            {
                Info = new UserMsg { ID = NextId(), PeDateSet = today, UserId = customer.Info.UserId, Title = Field("title"), AskText = Field("text"), PeAskDate = today }
            });
            return OK;
        }

        /// <summary>
        /// The customer's messages, IsRead as JSON true, false or null; only those whose IsRead
        /// reads as the IsRead text sent, when one is.
        /// </summary>
        object GetUserMsg()
        {
            var customer = ByPass();
            if (customer == null)
                return NoCustomer;
            var messages = new List<JObject>();
            foreach (var message in store.Messages.Where(m => m.Info.UserId == customer.Info.UserId))
            {
                var isRead = message.IsRead == null ? JValue.CreateNull() : new JValue(message.IsRead.Value);
                if (Field("IsRead") != "" && !string.Equals(isRead.ToString(Newtonsoft.Json.Formatting.None), Field("IsRead"), StringComparison.OrdinalIgnoreCase))
                    continue;
                var reply = JObject.FromObject(message.Info);
                reply["IsRead"] = isRead;
                messages.Add(reply);
            }
            return messages;
        }

        object UpdateUserMsg()
        {
            var customer = ByPass();
            var message = store.Messages.Find(m => m.Info.ID == Number("ID") && m.Info.UserId == customer?.Info.UserId);
            if (customer == null || message == null)
                return Msg("Unknown customer or message");
            message.IsRead = true;
            return OK;
        }
    }
}
