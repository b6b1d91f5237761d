// A stand-in for the restaurant's web service: its in-memory data, seeded from seed.json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DataLayers;
using Newtonsoft.Json;

namespace WebService
{
    /// <summary>
    /// Everything the stand-in knows. The seeded lists come from seed.json; the rest is written by
    /// requests. Callers hold a lock on the store.
    /// </summary>
    public class Store
    {
        public List<ResGroup> ResGroups = new List<ResGroup>();
        /// <summary>
        /// A post area in the shape GetBraPostAddress answers: PAID, PATitle, RGID, Price, latitude,
        /// longitude.
        /// </summary>
        public List<UserAddress> PostAreas = new List<UserAddress>();
        public List<FoodGroup> FoodGroups = new List<FoodGroup>();
        public List<Food> Foods = new List<Food>();
        public List<ManInfoServer> Staff = new List<ManInfoServer>();
        public List<Delivery> Deliveries = new List<Delivery>();
        public List<TableUsage> Tables = new List<TableUsage>();
        public List<AppBlog> Blogs = new List<AppBlog>();
        public List<AppChef> Chefs = new List<AppChef>();
        public List<AppService> Services = new List<AppService>();
        public List<AppServiceTime> ServiceTimes = new List<AppServiceTime>();
        public List<GallaryGroup> GallaryGroups = new List<GallaryGroup>();
        public List<Gallary> Gallaries = new List<Gallary>();
        public List<SlideShow> Slides = new List<SlideShow>();
        public List<Editor> Editors = new List<Editor>();
        public Dictionary<string, List<AppConfig>> AppConfigs = new Dictionary<string, List<AppConfig>>();
        /// <summary>
        /// The vouchers a customer can add by Code.
        /// </summary>
        public List<UserBon> Bons = new List<UserBon>();
        /// <summary>
        /// The seats each branch that takes bookings has for lunch and dinner, every day.
        /// </summary>
        public List<BookingInfo> BookingCapacity = new List<BookingInfo>();
        public List<ClubLevel> ClubLevels = new List<ClubLevel>();
        /// <summary>
        /// The invoice total that earns one customer club point.
        /// </summary>
        public decimal ClubScorePrice;

        /// <summary>
        /// The last ID given to anything the requests create.
        /// </summary>
        public int LastId;
        public List<Customer> Customers = new List<Customer>();
        public List<UserAddress> Addresses = new List<UserAddress>();
        public List<UserBon> UserBons = new List<UserBon>();
        public List<Invoice> Invoices = new List<Invoice>();
        public List<ToPrint> ToPrints = new List<ToPrint>();
        public List<ToPrintFree> ToPrintFrees = new List<ToPrintFree>();
        public List<Booking> Bookings = new List<Booking>();
        public List<Message> Messages = new List<Message>();
        /// <summary>
        /// Codes sent by text message and not used yet, by purpose and phone ("Confirm:0912...").
        /// </summary>
        public Dictionary<string, string> Codes = new Dictionary<string, string>();
        /// <summary>
        /// The last text sent to each phone.
        /// </summary>
        public Dictionary<string, string> LastText = new Dictionary<string, string>();

        public static Store Load(string seedPath)
        {
            var store = JsonConvert.DeserializeObject<Store>(File.ReadAllText(seedPath));
            foreach (var area in store.PostAreas)
                area.ResGroupTitle = store.ResGroups.Find(r => r.ID == area.RGID)?.Title;
            foreach (var group in store.FoodGroups)
                group.ResGroup = store.ResGroups.Find(r => r.ID == group.RGID)?.Title;
            return store;
        }

        /// <summary>
        /// Stands in for a text message: written to the console and kept as the phone's last text.
        /// </summary>
        public void SendText(string tell, string text)
        {
            Console.WriteLine("Text to " + tell + ": " + text);
            LastText[tell] = text;
        }

        static readonly PersianCalendar persian = new PersianCalendar();

        public static string ToPersian(DateTime date)
        {
            return string.Format("{0:0000}/{1:00}/{2:00}", persian.GetYear(date), persian.GetMonth(date), persian.GetDayOfMonth(date));
        }

        /// <summary>
        /// A Persian yyyy/MM/dd date, or null when the text is not one.
        /// </summary>
        public static DateTime? FromPersian(string text)
        {
            var parts = (text ?? "").Split('/');
            try
            {
                return persian.ToDateTime(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), 0, 0, 0, 0);
            }
            catch
            {
                return null;
            }
        }
    }

    /// <summary>
    /// A customer: what replies show, and the password and presenter they don't.
    /// </summary>
    public class Customer
    {
        public UserInfoServer Info;
        public string Pass;
        public string PresenterId;
    }

    /// <summary>
    /// An invoice: the staff view of it, and what the other views are made from.
    /// </summary>
    public class Invoice
    {
        public ManFactorReq Fac;
        public List<FoodHisReq> Items = new List<FoodHisReq>();
        public List<FactorPay> Pays = new List<FactorPay>();
        public List<FoodReqUpdate> Updates = new List<FoodReqUpdate>();
        public int TableID;
        /// <summary>
        /// What the vouchers spent on it took off.
        /// </summary>
        public decimal BonPrice;

        /// <summary>
        /// Paid once the payments reach PayPrice.
        /// </summary>
        public bool IsPayed
        {
            get { return Pays.Count > 0 && Pays.Sum(p => p.Amount) >= (decimal)Fac.PayPrice; }
        }

        public string PayStatusStr
        {
            get { return IsPayed ? "Paid" : "Not paid"; }
        }
    }

    /// <summary>
    /// A booking, with the branch and customer its reply doesn't show.
    /// </summary>
    public class Booking
    {
        public BookingUser Info;
        public string UserId;
        public int RGID;
        public string PeDateBook;
    }

    public class ClubLevel
    {
        public string Title;
        public int MinScore;
    }

    /// <summary>
    /// A customer's message. IsRead is null while the message has no answer, false while the
    /// answer is unread.
    /// </summary>
    public class Message
    {
        public UserMsg Info;
        public bool? IsRead;
    }
}
