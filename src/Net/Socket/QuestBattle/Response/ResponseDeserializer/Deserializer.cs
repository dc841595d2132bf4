/*
 * Reads a class-type T from either a string or a MsgPackReader.
 */
using MsgPack;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer
{
    public interface Deserializer<T> where T : class
    {
        T deserialize(string msg);

        T deserialize(MsgPackReader reader);
    }
}
