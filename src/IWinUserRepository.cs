/*
 * Contract for looking up a user by Username and Password, returning a list paired with a
 * ServerMsg.
 */
using System;
using System.Collections.Generic;

namespace DataLayers
{
    public interface IWinUserRepository
    {
        Tuple<List<ManInfoServer>, ServerMsg> WinGetUser(string Username, string Password);
    }
}
