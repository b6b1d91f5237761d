/*
 * Contract for listing a user's bons, all or free only, and for adding one by code.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IBonRepository
    {
        List<UserBon> GetAllBon(string Tell,string Pass);
        List<UserBon> GetAllBonFree(string Tell, string Pass);
        ServerMsg AddBon(string Tell, string Pass,string Code);
    }
}
