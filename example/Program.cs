/*
 * Runs one pass through the DataLayers repositories in a fixed order, each step feeding the next.
 * The staff login supplies the staff UserId put on the order, and the customer made with a fresh
 * phone number supplies the UserId and address for it. The order's returned Msg is the ID looked
 * up among today's invoices, and that invoice's ID picks its print-queue row. The printer-setting
 * step at the end stands alone. Each lookup through Single throws unless exactly one match comes
 * back, which ends the run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataLayers;
using Newtonsoft.Json;

namespace Example
{
    /// <summary>
    /// One run through the library against the web service at RemoteUrl (App.config): start the
    /// stand-in first.
    /// </summary>
    class Program
    {
        static void Main()
        {
            var login = new WinUserRepository().WinGetUser("cashier", "cash123");
            var man = login.Item1.Single();
            var localManUser = new LocalManUser();
            localManUser.InsertAll(login.Item1);
            Console.WriteLine("Staff login: {0} ({1}, {2}); staff cached locally: {3}", man.Name, man.Post, man.RGTitle, localManUser.GetAll().Count);

            var foodRepository = new FoodRepository();
            foreach (var group in foodRepository.GetAllFoodGroup("1"))
                Console.WriteLine("Menu of {0}, {1}: {2}", group.ResGroup, group.Title,
                    string.Join(", ", foodRepository.GetFood(group.ID, 1).Select(f => f.Title + " " + f.Price.ToString("0") + " (" + f.RemCap + " left)")));

            // The last seven digits of the tick count, zero-padded, follow 0939, so a remainder of
            // 12345 gives 09390012345; the number mostly changes from run to run.
            string tell = "0939" + (DateTime.Now.Ticks % 10000000).ToString("0000000");
            var userRepository = new UserRepository();
            Console.WriteLine("New customer {0} by staff: {1}", tell, userRepository.CreateMember("Example Customer", tell, "1", "10 Example St.").Msg);
            var customer = userRepository.GetUser("", tell).Item1.Single();
            var address = new AddressRepository().WinGetAllAddress(tell, customer.UserId).Single();

            string cart = JsonConvert.SerializeObject(new List<UserCart> { new UserCart { FID = 1, RCount = 2 }, new UserCart { FID = 4, RCount = 1 } });
            // The returned Msg is kept as the order ID in text form and matched below against
            // invoice IDs turned into strings; the address price is cut to a whole int.
            string facId = foodRepository.SendFoodReq(tell, customer.UserId, cart, "", "[]", address.ID.ToString(), "", "1", 1, "", 0, (int)address.Price, 1,
                "", 0, customer.UName, 0, man.UserId).Msg;
            var calendar = new PersianCalendar();
            // Today's date in the Persian calendar as yyyy/MM/dd with zero padding, passed as
            // GetFactorReq's first argument.
            string today = string.Format("{0:0000}/{1:00}/{2:00}", calendar.GetYear(DateTime.Now), calendar.GetMonth(DateTime.Now), calendar.GetDayOfMonth(DateTime.Now));
            var invoice = new FactorReqRepository().GetFactorReq(today, "-1", "-1", "1", "-1", "-1", "").Single(f => f.ID.ToString() == facId);
            Console.WriteLine("Order {0} in today's invoices: number {1} of the day, to {2}, pays {3}", invoice.ID, invoice.DayOrderNum, invoice.Address, invoice.PayPrice);

            var toPrintRepository = new ToPrintRepository();
            var toPrint = toPrintRepository.GetAllToPrint().Single(p => p.FacID == invoice.ID);
            // C# evaluates arguments left to right, so EditToPrint finishes before the second
            // GetAllToPrint, and Exists reports the queue after the edit.
            Console.WriteLine("Invoice {0} marked printed: {1}; still in the print queue: {2}", invoice.ID,
                toPrintRepository.EditToPrint(toPrint.ID, toPrint.FacID, true).Msg, toPrintRepository.GetAllToPrint().Exists(p => p.FacID == invoice.ID));

            var localPrinterSetting = new LocalPrinterSetting();
            localPrinterSetting.Insert(new PrinterSetting { Title = "Kitchen", PName = "Kitchen printer", GTitle = "Kebabs", GID = 1, PrintType = 1 });
            // Last is used instead of Single, so several settings named Kitchen printer don't
            // throw; the last one in GetAll order is read.
            var printer = localPrinterSetting.GetAll().Last(p => p.PName == "Kitchen printer");
            Console.WriteLine("Printer setting saved and read back: {0} {1} prints {2}", printer.ID, printer.PName, printer.GTitle);
        }
    }
}
