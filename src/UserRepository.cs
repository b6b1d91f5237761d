/*
 * Handles user accounts on the remote service: registration, confirmation and password codes,
 * profile and password changes, presenter codes, login lookups and temporary login codes. Every
 * method posts a fresh collection with an MT operation through WebServiceConnection.GetData.
 * Actions return the reply parsed as ServerMsg. The lookups return a Tuple whose list is filled
 * when the reply parses as a JSON array, and whose ServerMsg is filled from the same text when it
 * does not. Several MT values differ from the method names; for example, ChangePassword sends
 * ChangePass and UpdateProfile sends EditUName.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json;
using System;

namespace DataLayers
{
    public class UserRepository : IUserRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;
       

        /// <summary>
        /// Pass is the current password and NewPass the replacement; both are sent as given.
        /// </summary>
        public ServerMsg ChangePassword(string Tell, string Pass, string NewPass)
        {

            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "ChangePass");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("NewPass", NewPass);
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));


        }

        /// <summary>
        /// This overload sends MT=WinCreateMember with UName, Tell, PAID and Address, and no
        /// password.
        /// </summary>
        public ServerMsg CreateMember(string UName, string Tell, string PAID, string Address)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "WinCreateMember");
            collections.Add("Tell", Tell);
            collections.Add("UName", UName);
            collections.Add("PAID", PAID);
            collections.Add("Address", Address);
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        /// <summary>
        /// UName, BDate and Sex are sent together under MT=EditUName, as strings formatted by the
        /// caller.
        /// </summary>
        public ServerMsg UpdateProfile(string Tell, string Pass, string UName, string BDate, string Sex)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "EditUName");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("UName", UName);
            collections.Add("BDate", BDate);
            collections.Add("Sex", Sex);
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        /// <summary>
        /// Identifies the user by Tell alone, with no Pass or UserId, and carries NewTell as a
        /// separate field.
        /// </summary>
        public ServerMsg WinEditAppUser(string Tell, string UName, string BDate, string Sex, string NewTell)
        {

            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "WinEditAppUser");
            collections.Add("Tell", Tell);
            collections.Add("UName", UName);
            collections.Add("BDate", BDate);
            collections.Add("Sex", Sex);
            collections.Add("NewTell", NewTell);
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));


        }

        /// <summary>
        /// ReqPass, ResetPass and ReSendCode each send Tell, and ResetPass also sends Code. Their
        /// outcome appears only in the returned ServerMsg.
        /// </summary>
        public ServerMsg ReqPass(string Tell)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "ReqPass");
            collections.Add("Tell", Tell);
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        public ServerMsg ResetPass(string Tell, string Code)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "ResetPass");
            collections.Add("Tell", Tell);
            collections.Add("Code", Code);
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        public ServerMsg ReSendCode(string Tell)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "ReSendCode");
            collections.Add("Tell", Tell);
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        /// <summary>
        /// Code is a string here, unlike AuthenticateTempLoginCode, where it is an int converted
        /// with ToString().
        /// </summary>
        public ServerMsg ConfirmUser(string Tell, string Pass, string Code)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "ConfirmUser");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("Code", Code);
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        /// <summary>
        /// Sends MT=CreateMember2. AppId goes out under the lower-case key appId, as in GetUser.
        /// </summary>
        public ServerMsg CreateMember(string UName, string Tell, string Pass, string AppId, string PAID, string Address, string BDate, string Sex, string PressCode)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "CreateMember2");
            collections.Add("UName", UName);
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("appId", AppId);
            collections.Add("PAID", "-1000");
            collections.Add("Address", string.Empty);
            collections.Add("BDate", BDate);
            collections.Add("Sex", Sex);
            collections.Add("PressCode", PressCode);
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        /// <summary>
        /// Both tuple items start as fresh objects. If the reply parses as a JSON array, the list
        /// holds the users and Succ stays a default ServerMsg. If parsing throws, for example
        /// because the reply is a single object, the list stays empty and Succ is read from the
        /// same text.
        /// </summary>
        public Tuple<List<UserInfoServer>, ServerMsg> GetUser(string Tell, string Pass, string appId)
        {
            List<UserInfoServer> usrinfo = new List<UserInfoServer>();
            ServerMsg Succ = new ServerMsg();

            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetUser");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("appId", appId);
            var text = WebServiceConnection.GetData(collections);
            // Any exception from the array parse switches to the ServerMsg parse. An exception
            // from that second parse is not caught and reaches the caller.
            try
            {
                usrinfo = jsonSerializer.Deserialize(new StringReader(text), typeof(List<UserInfoServer>)) as List<UserInfoServer>;
            }
            catch
            {
                Succ = JsonConvert.DeserializeObject<ServerMsg>(text);
            }
            return Tuple.Create(usrinfo, Succ);

        }

        /// <summary>
        /// Search lookup that sends MT=WinSearchUser, with UName and UTell under the keys UserName
        /// and UserTell. It follows the same list-or-message pattern as the login overload.
        /// </summary>
        public Tuple<List<UserInfoServer>, ServerMsg> GetUser(string UName, string UTell)
        {
            List<UserInfoServer> usrinfo = new List<UserInfoServer>();
            ServerMsg Succ = new ServerMsg();

            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "WinSearchUser");
            collections.Add("UserName", UName);
            collections.Add("UserTell", UTell);
            var text = WebServiceConnection.GetData(collections);
            try
            {
                usrinfo = jsonSerializer.Deserialize(new StringReader(text), typeof(List<UserInfoServer>)) as List<UserInfoServer>;
            }
            catch
            {
                Succ = JsonConvert.DeserializeObject<ServerMsg>(text);
            }
            return Tuple.Create(usrinfo, Succ);

        }

        /// <summary>
        /// Code goes out as given, and whether it was accepted is reported through the ServerMsg.
        /// </summary>
        public ServerMsg SendPresenterCode(string Tell, string Pass, string Code)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "SendPresenterCode");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("Code", Code);
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        /// <summary>
        /// Posts MT=SendTempLoginCode with Tell and DeviceType. The reply follows the
        /// list-or-message pattern, with TempUserInfoServer items.
        /// </summary>
        public Tuple<List<TempUserInfoServer>, ServerMsg> SendTempLoginCode(string Tell, string DeviceType)
        {
            List<TempUserInfoServer> usrinfo = new List<TempUserInfoServer>();
            ServerMsg Succ = new ServerMsg();

            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "SendTempLoginCode");
            collections.Add("Tell", Tell);
            collections.Add("DeviceType", DeviceType);
            var text = WebServiceConnection.GetData(collections);
            try
            {
                usrinfo = jsonSerializer.Deserialize(new StringReader(text), typeof(List<TempUserInfoServer>)) as List<TempUserInfoServer>;
            }
            catch
            {
                Succ = JsonConvert.DeserializeObject<ServerMsg>(text);
            }
            return Tuple.Create(usrinfo, Succ);
        }

        /// <summary>
        /// Code is an int sent as decimal text, so 4821 goes out as "4821". A leading zero is not
        /// kept, since 0482 as an int is 482. AppId goes out with a capital A here, unlike the
        /// appId key used by GetUser and CreateMember.
        /// </summary>
        public Tuple<List<TempUserInfoServer>, ServerMsg> AuthenticateTempLoginCode(string Tell, int Code, string DeviceType, string FullName, string AppId)
        {
            List<TempUserInfoServer> usrinfo = new List<TempUserInfoServer>();
            ServerMsg Succ = new ServerMsg();

            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "AuthenticateTempLoginCode");
            collections.Add("Tell", Tell);
            collections.Add("Code", Code.ToString());
            collections.Add("DeviceType", DeviceType);
            collections.Add("FullName", FullName);
            collections.Add("AppId", AppId);
            var text = WebServiceConnection.GetData(collections);
            // Same fallback as GetUser: a reply that is not a JSON array of TempUserInfoServer is
            // re-read as a ServerMsg.
            try
            {
                usrinfo = jsonSerializer.Deserialize(new StringReader(text), typeof(List<TempUserInfoServer>)) as List<TempUserInfoServer>;
            }
            catch
            {
                Succ = JsonConvert.DeserializeObject<ServerMsg>(text);
            }
            return Tuple.Create(usrinfo, Succ);
        }
    }
}
