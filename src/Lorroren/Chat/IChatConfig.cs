/*
 * Supplies the API root, reflector event name, send URL and per-room reflector IDs.
 */
using System;

namespace Lorroren.Chat
{
	public interface IChatConfig
	{
		String GetApiUrlRoot ();

		string GetReflectorReplyEventName ();

		string GetSendMessageUrlForReflector ();

		String GetReflectorRoomId (int roomId);
	}
}
