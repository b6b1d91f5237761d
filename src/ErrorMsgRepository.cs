/*
 * Declares the IErrorMsgRepository implementation, which has no members of its own.
 */
using Configs;

namespace DataLayers
{
    public class ErrorMsgRepository : IErrorMsgRepository
    {


    }
}
