/*
 * Drives AddressRepository through its two login styles against the seeded post areas: app methods
 * take a phone and password, Win methods a phone and user ID. Each test makes fresh customers, so
 * their address lists start empty. The tests cover adding, listing with area, branch and price,
 * filtering for delivery, deleting, and a nearest-area lookup.
 */
using System.Linq;
using Xunit;

namespace DataLayers.Tests
{
    [Collection("StandIn")]
    public class AddressTests
    {
        readonly AddressRepository addresses = new AddressRepository();

        [Fact]
        public void AppForm_AddListForSendAndDeleteOwnOnly()
        {
            string tell = Customers.NewConfirmed("Addresses").Tell;
            Assert.Equal("OK", addresses.AddAddress(tell, "secret1", "1", "Home").Msg);
            Assert.Equal("OK", addresses.AddAddress(tell, "secret1", "3", "Work").Msg);
            // Post area 99 isn't among the seeded areas, so the add is refused and the list below
            // holds only the two earlier rows.
            Assert.NotEqual("OK", addresses.AddAddress(tell, "secret1", "99", "Nowhere").Msg);

            var all = addresses.GetAllAddress(tell, "secret1");
            Assert.Equal(new[] { "Home", "Work" }, all.Select(a => a.Address));
            Assert.Equal("Downtown", all[0].PATitle);
            Assert.Equal("Central", all[0].ResGroupTitle);
            Assert.Equal(20000m, all[0].Price);
            // With 2 as the last argument only the area-3 address comes back; the area-1 one is
            // left out.
            Assert.Equal("Work", Assert.Single(addresses.GetAllAddressForSend(tell, "secret1", 2)).Address);

            string otherTell = Customers.NewConfirmed("Neighbour").Tell;
            // Another customer's phone can't delete this row, even with the right ID.
            Assert.NotEqual("OK", addresses.DeleteAddress(otherTell, "secret1", all[0].ID.ToString()).Msg);
            Assert.Equal("OK", addresses.DeleteAddress(tell, "secret1", all[0].ID.ToString()).Msg);
            Assert.Equal("Work", Assert.Single(addresses.GetAllAddress(tell, "secret1")).Address);
        }

        [Fact]
        public void WinForm_AddUpdateListForSendDelete_AndNearestPostArea()
        {
            var user = Customers.NewConfirmed("Win addresses");
            Assert.Equal("OK", addresses.WinAddAddress(user.Tell, user.UserId, "1", "Office").Msg);
            int id = Assert.Single(addresses.WinGetAllAddress(user.Tell, user.UserId)).ID;
            // An address in area 1 is missing from the for-send list with 2; moving it to area 3
            // at the update below makes it appear.
            Assert.Empty(addresses.WinGetAddressForSend(user.Tell, user.UserId, 2));

            Assert.Equal("OK", addresses.WinUpdateAddress(user.Tell, user.UserId, id.ToString(), "3", "Office, 2nd floor").Msg);
            var updated = Assert.Single(addresses.WinGetAddressForSend(user.Tell, user.UserId, 2));
            Assert.Equal("Office, 2nd floor", updated.Address);
            Assert.Equal("Airport Road", updated.PATitle);

            Assert.Empty(addresses.WinGetAllAddress(user.Tell, "someone-else"));
            Assert.NotEqual("OK", addresses.WinDeleteAddress(user.Tell, "someone-else", id.ToString()).Msg);
            Assert.Equal("OK", addresses.WinDeleteAddress(user.Tell, user.UserId, id.ToString()).Msg);
            Assert.Empty(addresses.WinGetAllAddress(user.Tell, user.UserId));

            // The lookup by coordinates yields one post area with no user attached, so UserId
            // stays null.
            var nearest = Assert.Single(addresses.GetBraPostAddress("35.7010", "51.3900"));
            Assert.Equal(2, nearest.PAID);
            Assert.Equal("University", nearest.PATitle);
            Assert.Equal(1, nearest.RGID);
            Assert.Null(nearest.UserId);
        }
    }
}
