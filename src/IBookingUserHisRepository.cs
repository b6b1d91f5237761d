/*
 * Contract for reading a user's reservation history by Tell and Pass.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IBookingUserHisRepository
    {
        List<BookingUser> GetBookingUser(string Tell,string Pass);

    }
}
