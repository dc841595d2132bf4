/*
 * Supplies the chat API root, the reflector event name, the send URL and a reflector room ID for
 * each integer room ID.
 */
namespace Aries.Chat
{
    public interface IChatConfig
    {
        string GetApiUrlRoot();
        string GetReflectorReplyEventName();
        string GetSendMessageUrlForReflector();
        string GetReflectorRoomId(int roomId);
    }
}
