/*
 * Contract for user accounts: lookups that return a list paired with a ServerMsg, two CreateMember
 * overloads, confirmation and password codes, profile and password changes, presenter codes and
 * temporary login codes.
 */
using System;
using System.Collections.Generic;

namespace DataLayers
{
    public interface IUserRepository
    {
        /// <summary>
        /// The GetUser overloads differ only in parameter count: two strings for a search by UName
        /// and UTell, three for Tell, Pass and appId.
        /// </summary>
        Tuple<List<UserInfoServer>, ServerMsg> GetUser(string UName,string UTell);
        Tuple<List<UserInfoServer>, ServerMsg> GetUser(string Tell,string Pass, string appId);
        ServerMsg CreateMember(string UName, string Tell, string PAID, string Address);
        ServerMsg CreateMember(string UName, string Tell, string Pass,string AppId, string PAID, string Address, string BDate, string Sex, string PressCode);
        ServerMsg ConfirmUser(string Tell, string Pass, string Code);
        ServerMsg ReSendCode(string Tell);
        ServerMsg ReqPass(string Tell);
        ServerMsg ResetPass(string Tell, string Code);
        ServerMsg UpdateProfile(string Tell, string Pass, string UName, string BDate, string Sex);
        ServerMsg WinEditAppUser(string Tell, string UName, string BDate, string Sex, string NewTell);
        ServerMsg ChangePassword(string Tell, string Pass, string NewPass);
        ServerMsg SendPresenterCode(string Tell, string Pass, string Code);
        Tuple<List<TempUserInfoServer>, ServerMsg> SendTempLoginCode(string Tell, string DeviceType);
        /// <summary>
        /// Code is an int here, while every other code parameter in this contract is a string.
        /// </summary>
        Tuple<List<TempUserInfoServer>, ServerMsg> AuthenticateTempLoginCode(string Tell,int Code,string DeviceType, string FullName, string AppId);


    }
}
