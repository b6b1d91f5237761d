/*
 * Contract for the customer club report, either by Tell and Pass or by Tell and UserId.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface ICusClubRepository
    {
        List<CusClub> GetCustomerClubReport(string Tell, string Pass);
        List<CusClub> WinGetCustomerClubReport(string Tell, string UserId);
    }
}
