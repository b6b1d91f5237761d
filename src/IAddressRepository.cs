/*
 * Contract for address access, with queries returning List<UserAddress> and changes returning
 * ServerMsg, in a Tell/Pass set and a parallel Tell/UserId set.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IAddressRepository
    {
        List<UserAddress> GetAllAddress(string Tell,string Pass);
        List<UserAddress> WinGetAllAddress(string Tell, string UserId);
        List<UserAddress> GetAllAddressForSend(string Tell, string Pass, int RGID);
        List<UserAddress> WinGetAddressForSend(string Tell, string UserId, int RGID);
        ServerMsg AddAddress(string Tell, string Pass, string PAID, string Address);
        ServerMsg WinAddAddress(string Tell, string UserId, string PAID, string Address);
        ServerMsg WinUpdateAddress(string Tell, string UserId, string ID, string PAID, string Address);
        ServerMsg DeleteAddress(string Tell, string Pass, string ID);
        ServerMsg WinDeleteAddress(string Tell, string UserId, string ID);
        /// <summary>
        /// The only member that takes no user identification; it takes coordinates as strings.
        /// </summary>
        List<UserAddress> GetBraPostAddress(string latitude, string longitude);

    }
}
