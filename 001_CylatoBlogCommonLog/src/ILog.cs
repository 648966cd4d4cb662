/*
 * Contract for recording one message with a status.
 */
namespace Cylato.Blog.Common.Log
{
    public interface ILog
    {
        void Message(StatusType statusType, string message);
    }
}
