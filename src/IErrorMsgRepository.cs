namespace Configs
{
    /// <summary>
    /// Implemented by ErrorMsgRepository; declares no members.
    /// </summary>
    public interface IErrorMsgRepository
    {
    }
}
