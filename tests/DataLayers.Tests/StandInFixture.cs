using System;
using System.Configuration;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using WebService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataLayers.Tests
{
    /// <summary>
    /// Starts the stand-in in-process, once, on the RemoteUrl of App.config.
    /// </summary>
    public class StandInFixture : IDisposable
    {
        readonly WebApplication app = StandIn.Start("--urls", ConfigurationManager.AppSettings["RemoteUrl"]);

        public void Dispose()
        {
            app.StopAsync().Wait();
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandInFixture>
    {
    }

    /// <summary>
    /// Customers for the tests, each with a phone of its own.
    /// </summary>
    public static class Customers
    {
        public const string AppId = "customer-app";
        static int count;

        public static string NewTell()
        {
            return "0935" + (++count).ToString("0000000");
        }

        /// <summary>
        /// The number in the last text the stand-in sent to this phone (a code or a password).
        /// </summary>
        public static string NumberSentTo(string tell)
        {
            return Regex.Match(StandIn.Store.LastText[tell], @"\d+$").Value;
        }

        /// <summary>
        /// A customer signed up and confirmed through UserRepository.
        /// </summary>
        public static UserInfoServer NewConfirmed(string name, string pass = "secret1")
        {
            var users = new UserRepository();
            string tell = NewTell();
            users.CreateMember(name, tell, pass, AppId, "", "", "1370/05/20", "1", "");
            users.ConfirmUser(tell, pass, NumberSentTo(tell));
            return users.GetUser(tell, pass, AppId).Item1[0];
        }
    }
}
