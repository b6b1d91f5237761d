using System.Linq;
using Xunit;

namespace DataLayers.Tests
{
    /// <summary>
    /// Staff login and customer accounts through WinUserRepository and UserRepository.
    /// </summary>
    [Collection("StandIn")]
    public class AccountTests
    {
        /// <summary>
        /// xUnit makes a new test class instance for each test, so every test gets its own
        /// repository.
        /// </summary>
        readonly UserRepository users = new UserRepository();

        [Fact]
        public void StaffLogin_IsCachedLocally_AndAWrongPasswordGivesTheMsg()
        {
            var repository = new WinUserRepository();
            // The staff account cashier/cash123, with UserId m1 and name Sara Ahmadi, must be
            // known to the service for this test to pass.
            var wrong = repository.WinGetUser("cashier", "wrong");
            Assert.Empty(wrong.Item1);
            Assert.False(string.IsNullOrEmpty(wrong.Item2.Msg));

            var right = repository.WinGetUser("cashier", "cash123");
            Assert.Null(right.Item2.Msg);
            Assert.Equal("m1", Assert.Single(right.Item1).UserId);
            var cache = new LocalManUser();
            Assert.True(cache.InsertAll(right.Item1));
            Assert.Equal("Sara Ahmadi", Assert.Single(cache.GetAll()).Name);
        }

        [Fact]
        public void SignUp_ConfirmWithTheTextedCode_ThenLogin()
        {
            string tell = Customers.NewTell();
            // Registering the same phone a second time must be refused.
            Assert.Equal("OK", users.CreateMember("Nima Jafari", tell, "pw1", Customers.AppId, "1", "ignored", "1370/05/20", "1", "").Msg);
            Assert.NotEqual("OK", users.CreateMember("Again", tell, "pw2", Customers.AppId, "", "", "", "1", "").Msg);

            // An account that isn't confirmed yet can't log in, even with the right password.
            var unconfirmed = users.GetUser(tell, "pw1", Customers.AppId);
            Assert.Empty(unconfirmed.Item1);
            Assert.False(string.IsNullOrEmpty(unconfirmed.Item2.Msg));

            // "1" is expected to be a wrong code. ReSendCode then texts a code, and the
            // confirmation uses the last one texted to this phone.
            Assert.NotEqual("OK", users.ConfirmUser(tell, "pw1", "1").Msg);
            Assert.Equal("OK", users.ReSendCode(tell).Msg);
            Assert.Equal("OK", users.ConfirmUser(tell, "pw1", Customers.NumberSentTo(tell)).Msg);

            // The confirmed login returns the name and birth date given at sign-up, and the
            // account starts with no addresses.
            var login = users.GetUser(tell, "pw1", Customers.AppId);
            Assert.Null(login.Item2.Msg);
            var user = Assert.Single(login.Item1);
            Assert.Equal("Nima Jafari", user.UName);
            Assert.Equal("1370/05/20", user.PeBDate);
            Assert.True(user.IsApproved);
            Assert.Empty(new AddressRepository().GetAllAddress(tell, "pw1"));

            var wrongPass = users.GetUser(tell, "pw2", Customers.AppId);
            Assert.Empty(wrongPass.Item1);
            Assert.False(string.IsNullOrEmpty(wrongPass.Item2.Msg));
        }

        [Fact]
        public void TempLoginCode_MakesANewCustomer_WhosePasswordLogsIn()
        {
            string tell = Customers.NewTell();
            var sent = users.SendTempLoginCode(tell, "Android");
            // IsExist is a string: "False" for a phone with no account yet.
            Assert.Equal("False", Assert.Single(sent.Item1).IsExist);

            int code = int.Parse(Customers.NumberSentTo(tell));
            var auth = users.AuthenticateTempLoginCode(tell, code, "Android", "Parisa Ebrahimi", Customers.AppId);
            var temp = Assert.Single(auth.Item1);
            Assert.Equal(tell, temp.Tell);
            // The name given when authenticating becomes UName, and the returned Pass logs in.
            Assert.Equal("Parisa Ebrahimi", Assert.Single(users.GetUser(tell, temp.Pass, Customers.AppId).Item1).UName);

            // A code that has already been used is refused.
            var reused = users.AuthenticateTempLoginCode(tell, code, "Android", "Parisa Ebrahimi", Customers.AppId);
            Assert.Empty(reused.Item1);
            Assert.False(string.IsNullOrEmpty(reused.Item2.Msg));
            users.SendTempLoginCode(tell, "Android");
            // A new code for the same phone now reports "True" as an existing account, even with
            // an empty name.
            Assert.Equal("True", users.AuthenticateTempLoginCode(tell, int.Parse(Customers.NumberSentTo(tell)), "Android", "", Customers.AppId).Item1[0].IsExist);
        }

        [Fact]
        public void ResetAndChangePassword_EditProfile_SetPresenter()
        {
            // The presenter's Code is entered later by the other customer.
            var presenter = Customers.NewConfirmed("Presenter");
            string tell = Customers.NewConfirmed("Before").Tell;

            Assert.Equal("OK", users.ReqPass(tell).Msg);
            Assert.NotEqual("OK", users.ResetPass(tell, "1").Msg);
            // A successful reset texts the new password to the phone, and reset reads it from
            // there. After that, the old password "secret1" must fail.
            Assert.Equal("OK", users.ResetPass(tell, Customers.NumberSentTo(tell)).Msg);
            string reset = Customers.NumberSentTo(tell);
            Assert.Empty(users.GetUser(tell, "secret1", Customers.AppId).Item1);

            // Changing the password needs the current one. After the change, the reset password no
            // longer logs in.
            Assert.NotEqual("OK", users.ChangePassword(tell, "wrong", "newpw").Msg);
            Assert.Equal("OK", users.ChangePassword(tell, reset, "newpw").Msg);
            Assert.Empty(users.GetUser(tell, reset, Customers.AppId).Item1);

            Assert.Equal("OK", users.UpdateProfile(tell, "newpw", "After", "1375/01/15", "2").Msg);
            // A presenter code that no customer has is refused.
            Assert.NotEqual("OK", users.SendPresenterCode(tell, "newpw", "1").Msg);
            Assert.Equal("OK", users.SendPresenterCode(tell, "newpw", presenter.Code.ToString()).Msg);

            var user = Assert.Single(users.GetUser(tell, "newpw", Customers.AppId).Item1);
            Assert.Equal("After", user.UName);
            Assert.Equal("1375/01/15", user.PeBDate);
            // Sex comes back as the number 2 from the "2" sent to UpdateProfile.
            Assert.Equal(2, user.Sex);
            Assert.True(user.IsPresenter);
        }

        [Fact]
        public void StaffCreateSearchAndEditCustomer()
        {
            string tell = Customers.NewTell(), other = Customers.NewTell(), moved = Customers.NewTell();
            // The staff overload takes an address. A phone that is already in use is refused here
            // too.
            Assert.Equal("OK", users.CreateMember("Kaveh Staffmade", tell, "1", "12 Enghelab St.").Msg);
            Assert.NotEqual("OK", users.CreateMember("Kaveh", tell, "1", "Elsewhere").Msg);
            Assert.Equal("OK", users.CreateMember("Other", other, "2", "3 Other St.").Msg);

            // Staff search finds the customer by part of the name. A staff-made customer is
            // approved without a code, and the address sent becomes its only address.
            var user = Assert.Single(users.GetUser("Staffmade", tell).Item1);
            Assert.True(user.IsApproved);
            Assert.Equal("12 Enghelab St.", Assert.Single(new AddressRepository().WinGetAllAddress(tell, user.UserId)).Address);
            var none = users.GetUser("No such name", "");
            Assert.Empty(none.Item1);
            Assert.False(string.IsNullOrEmpty(none.Item2.Msg));

            // Moving a customer to a phone another customer holds is refused.
            Assert.NotEqual("OK", users.WinEditAppUser(tell, "Kaveh", "1360/01/01", "1", other).Msg);
            Assert.Equal("OK", users.WinEditAppUser(tell, "Kaveh Edited", "1360/01/01", "1", moved).Msg);
            // After the move the old phone finds no one, while the new phone finds the same UserId
            // with the edited name and birth date.
            Assert.Empty(users.GetUser("", tell).Item1);
            var edited = Assert.Single(users.GetUser("", moved).Item1);
            Assert.Equal(user.UserId, edited.UserId);
            Assert.Equal("Kaveh Edited", edited.UName);
            Assert.Equal("1360/01/01", edited.PeBDate);
        }
    }
}
