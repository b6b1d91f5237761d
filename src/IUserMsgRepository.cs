/*
 * Contract for reading a user's messages by read state, sending a message, and updating one
 * message by ID.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IUserMsgRepository
    {
        List<UserMsg> GetUserMsg(string Tell,string Pass,string IsRead);
        ServerMsg SendUserMsg(string Tell, string Pass, string title, string text);
        ServerMsg UpdateUserMsg(string Tell, string Pass, string ID);
    }
}
