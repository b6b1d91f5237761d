// A stand-in for the restaurant's web service: staff login, customers and their addresses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataLayers;

namespace WebService
{
    public partial class Operations
    {
        object WinGetUser()
        {
            var man = store.Staff.Find(m => m.UserName == Field("Username") && m.Pass == Field("Password"));
            if (man == null)
                return Msg("Wrong user name or password");
            return new List<ManInfoServer> { man };
        }

        /// <summary>
        /// The customer with this phone and password (the app calls), or null.
        /// </summary>
        Customer ByPass()
        {
            return store.Customers.Find(c => c.Info.Tell == Field("Tell") && c.Pass != null && c.Pass == Field("Pass"));
        }

        /// <summary>
        /// The customer with this UserId and phone, sent as UserTell or Tell (the staff calls), or
        /// null.
        /// </summary>
        Customer ByUserId()
        {
            string tell = Field("UserTell") != "" ? Field("UserTell") : Field("Tell");
            return store.Customers.Find(c => c.Info.Tell == tell && c.Info.UserId == Field("UserId"));
        }

        Customer ByTell(string tell)
        {
            return store.Customers.Find(c => c.Info.Tell == tell);
        }

        static ServerMsg NoCustomer
        {
            get { return Msg("Unknown customer or wrong password"); }
        }

        Customer NewCustomer(string name, string tell, string pass, bool approved)
        {
            int code;
            do
                code = Random.Shared.Next(100000, 1000000);
            while (store.Customers.Exists(c => c.Info.Code == code));
            var customer = new Customer
            {
                Pass = pass,
                Info = new UserInfoServer { UserId = Guid.NewGuid().ToString("N"), UName = name, Tell = tell, DateSet = DateTime.Now, IsApproved = approved, Code = code }
            };
            store.Customers.Add(customer);
            return customer;
        }

        /// <summary>
        /// Sets UName, and BDate (Persian yyyy/MM/dd) and Sex where they are given.
        /// </summary>
        void SetProfile(Customer customer)
        {
            customer.Info.UName = Field("UName");
            var birth = Store.FromPersian(Field("BDate"));
            if (birth != null)
            {
                customer.Info.BDate = birth.Value;
                customer.Info.PeBDate = Store.ToPersian(birth.Value);
            }
            if (int.TryParse(Field("Sex"), out int sex))
                customer.Info.Sex = sex;
        }

        /// <summary>
        /// Texts a new random code for this purpose to the phone; it stays valid until used.
        /// </summary>
        void SendCode(string purpose, string tell)
        {
            string code = Random.Shared.Next(10000, 100000).ToString();
            store.Codes[purpose + ":" + tell] = code;
            store.SendText(tell, purpose + " code: " + code);
        }

        bool UseCode(string purpose, string tell, string code)
        {
            string key = purpose + ":" + tell;
            if (!store.Codes.TryGetValue(key, out string sent) || sent != code)
                return false;
            store.Codes.Remove(key);
            return true;
        }

        static string NewPassword()
        {
            return Random.Shared.Next(10000000, 100000000).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The customer whose own Code this is, as the presenter of another: its UserId, or null.
        /// </summary>
        string Presenter(Customer customer, string code)
        {
            var presenter = store.Customers.Find(c => c.Info.Code.ToString() == code && c != customer);
            return presenter?.Info.UserId;
        }

        object CreateMember2()
        {
            if (Field("UName") == "" || Field("Tell") == "" || Field("Pass") == "")
                return Msg("Name, phone and password are required");
            if (ByTell(Field("Tell")) != null)
                return Msg("This phone is already registered");
            string presenterId = Presenter(null, Field("PressCode"));
            if (Field("PressCode") != "" && presenterId == null)
                return Msg("Unknown presenter code");

            var customer = NewCustomer(Field("UName"), Field("Tell"), Field("Pass"), false);
            SetProfile(customer);
            customer.Info.appId = Field("appId");
            customer.PresenterId = presenterId;
            customer.Info.IsPresenter = presenterId != null;
            SendCode("Confirm", customer.Info.Tell);
            return OK;
        }

        object ConfirmUser()
        {
            var customer = ByPass();
            if (customer == null)
                return NoCustomer;
            if (!UseCode("Confirm", customer.Info.Tell, Field("Code")))
                return Msg("Wrong code");
            customer.Info.IsApproved = true;
            return OK;
        }

        object ReSendCode()
        {
            var customer = ByTell(Field("Tell"));
            if (customer == null)
                return NoCustomer;
            SendCode("Confirm", customer.Info.Tell);
            return OK;
        }

        object GetUser()
        {
            var customer = ByPass();
            if (customer == null || !customer.Info.IsApproved)
                return NoCustomer;
            return new List<UserInfoServer> { customer.Info };
        }

        object SendTempLoginCode()
        {
            if (Field("Tell") == "")
                return Msg("Phone is required");
            SendCode("Login", Field("Tell"));
            return new List<TempUserInfoServer> { new TempUserInfoServer { Tell = Field("Tell"), IsExist = (ByTell(Field("Tell")) != null).ToString() } };
        }

        /// <summary>
        /// With the right code: the customer's password, made for a new customer named FullName or
        /// for one that has none.
        /// </summary>
        object AuthenticateTempLoginCode()
        {
            var customer = ByTell(Field("Tell"));
            if (customer == null && Field("FullName") == "")
                return Msg("Name is required");
            if (!UseCode("Login", Field("Tell"), Field("Code")))
                return Msg("Wrong code");

            bool isExist = customer != null;
            if (customer == null)
            {
                customer = NewCustomer(Field("FullName"), Field("Tell"), null, true);
                customer.Info.appId = Field("AppId");
            }
            customer.Info.IsApproved = true;
            customer.Pass = customer.Pass ?? NewPassword();
            return new List<TempUserInfoServer> { new TempUserInfoServer { Tell = customer.Info.Tell, Pass = customer.Pass, IsExist = isExist.ToString() } };
        }

        object ReqPass()
        {
            var customer = ByTell(Field("Tell"));
            if (customer == null)
                return NoCustomer;
            SendCode("Reset", customer.Info.Tell);
            return OK;
        }

        object ResetPass()
        {
            var customer = ByTell(Field("Tell"));
            if (customer == null)
                return NoCustomer;
            if (!UseCode("Reset", customer.Info.Tell, Field("Code")))
                return Msg("Wrong code");
            customer.Pass = NewPassword();
            store.SendText(customer.Info.Tell, "New password: " + customer.Pass);
            return OK;
        }

        object ChangePass()
        {
            var customer = ByPass();
            if (customer == null)
                return NoCustomer;
            if (Field("NewPass") == "")
                return Msg("The new password is required");
            customer.Pass = Field("NewPass");
            return OK;
        }

        object EditUName()
        {
            var customer = ByPass();
            if (customer == null)
                return NoCustomer;
            if (Field("UName") == "")
                return Msg("Name is required");
            SetProfile(customer);
            return OK;
        }

        object SendPresenterCode()
        {
            var customer = ByPass();
            if (customer == null)
                return NoCustomer;
            string presenterId = Presenter(customer, Field("Code"));
            if (presenterId == null)
                return Msg("Unknown presenter code");
            customer.PresenterId = presenterId;
            customer.Info.IsPresenter = true;
            return OK;
        }

        object WinSearchUser()
        {
            var found = store.Customers.Where(c => (c.Info.UName ?? "").Contains(Field("UserName")) && c.Info.Tell.Contains(Field("UserTell")))
                .Select(c => c.Info).ToList();
            if (found.Count == 0)
                return Msg("No customer found");
            return found;
        }

        object WinCreateMember()
        {
            if (Field("UName") == "" || Field("Tell") == "")
                return Msg("Name and phone are required");
            if (ByTell(Field("Tell")) != null)
                return Msg("This phone is already registered");
            var area = AreaSent();
            if (area == null)
                return AreaRequired;

            var customer = NewCustomer(Field("UName"), Field("Tell"), null, true);
            NewAddress(customer, area);
            return OK;
        }

        object WinEditAppUser()
        {
            var customer = ByTell(Field("Tell"));
            if (customer == null)
                return NoCustomer;
            if (Field("UName") == "")
                return Msg("Name is required");
            string newTell = Field("NewTell") != "" ? Field("NewTell") : customer.Info.Tell;
            if (store.Customers.Exists(c => c != customer && c.Info.Tell == newTell))
                return Msg("This phone is already registered");
            SetProfile(customer);
            customer.Info.Tell = newTell;
            return OK;
        }

        /// <summary>
        /// The post area PAID, when it is known and an Address text is sent with it; otherwise null.
        /// </summary>
        UserAddress AreaSent()
        {
            return Field("Address") == "" ? null : store.PostAreas.Find(a => a.PAID == Number("PAID"));
        }

        static ServerMsg AreaRequired
        {
            get { return Msg("A post area and an address are required"); }
        }

        /// <summary>
        /// Puts the address in the post area, with the Address text sent.
        /// </summary>
        void SetArea(UserAddress address, UserAddress area)
        {
            address.PAID = area.PAID;
            address.PATitle = area.PATitle;
            address.RGID = area.RGID;
            address.ResGroupTitle = area.ResGroupTitle;
            address.Price = area.Price;
            address.Address = Field("Address");
        }

        void NewAddress(Customer customer, UserAddress area)
        {
            var address = new UserAddress { ID = NextId(), UserId = customer.Info.UserId };
            SetArea(address, area);
            store.Addresses.Add(address);
        }

        object AddAddress(Customer customer)
        {
            if (customer == null)
                return NoCustomer;
            var area = AreaSent();
            if (area == null)
                return AreaRequired;
            NewAddress(customer, area);
            return OK;
        }

        object WinUpdateAddress()
        {
            var customer = ByUserId();
            if (customer == null)
                return NoCustomer;
            var address = store.Addresses.Find(a => a.ID == Number("ID") && a.UserId == customer.Info.UserId);
            var area = AreaSent();
            if (address == null)
                return Msg("Unknown address");
            if (area == null)
                return AreaRequired;
            SetArea(address, area);
            return OK;
        }

        object DeleteAddress(Customer customer)
        {
            if (customer == null)
                return NoCustomer;
            if (store.Addresses.RemoveAll(a => a.ID == Number("ID") && a.UserId == customer.Info.UserId) == 0)
                return Msg("Unknown address");
            return OK;
        }

        /// <summary>
        /// The customer's addresses; with a branch, only those in post areas it sends to.
        /// </summary>
        object GetAddress(Customer customer, int? rgid)
        {
            if (customer == null)
                return NoCustomer;
            return store.Addresses.Where(a => a.UserId == customer.Info.UserId && (rgid == null || a.RGID == rgid)).ToList();
        }

        /// <summary>
        /// The post area nearest the coordinate.
        /// </summary>
        object GetBraPostAddress()
        {
            if (!double.TryParse(Field("latitude"), NumberStyles.Float, CultureInfo.InvariantCulture, out double latitude)
                || !double.TryParse(Field("longitude"), NumberStyles.Float, CultureInfo.InvariantCulture, out double longitude))
                return Msg("A latitude and a longitude are required");
            Func<UserAddress, double> distance = a =>
                Math.Pow(double.Parse(a.latitude, CultureInfo.InvariantCulture) - latitude, 2)
                + Math.Pow(double.Parse(a.longitude, CultureInfo.InvariantCulture) - longitude, 2);
            return store.PostAreas.OrderBy(distance).Take(1).ToList();
        }
    }
}
