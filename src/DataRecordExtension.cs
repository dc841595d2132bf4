/*
 * Extension methods remove every filter keyword from the text fields of guild, board, chat, deck,
 * user and message records by assigning each field the result of Service.Replace. Each method
 * returns without change when its record is null. Because Service.Replace turns a null or empty
 * string into string.Empty, a processed null field comes back as an empty string. The guild and
 * user variants touch only the fields whose flags are true, and every flag defaults to false, so a
 * call without arguments leaves those records unchanged.
 */
using Aries.Chat;
using Alice.Data.Guild;
using Alice.Data.User;
using Alice.Data.Bbs;
using QuaviNex.KeywordFilter;
using Alice.Data.Deck;

public static class DataRecordExtension
{
    /// <summary>
    /// Example: ReplaceFilterWords(checkDesc: true) rewrites only guildDescription; the other four
    /// fields keep their text.
    /// </summary>
    public static void ReplaceFilterWords(this GuildDataRecord model,bool checkName = false, bool checkDesc = false, bool checkPushCallComment = false,bool checkSubscription = false, bool checkTacticsDesc = false)
    {
        if(model == null)
        {
            return;
        }

        if(checkName)
            model.guildName = Service.Replace(model.guildName);
        if(checkDesc)
            model.guildDescription = Service.Replace(model.guildDescription);
        if(checkPushCallComment)
            model.gvgPushCallComment = Service.Replace(model.gvgPushCallComment);
        if(checkSubscription)
            model.subscriptionComment = Service.Replace(model.subscriptionComment);
        if(checkTacticsDesc)
            model.tacticsDescription = Service.Replace(model.tacticsDescription);

    }

    public static void ReplaceFilterWords(this BbsThreadDataRecord record)
    {
        if(record == null)
            return;

        // Both title and description are always processed; there are no flags here.
        record.title = Service.Replace(record.title);
        record.description = Service.Replace(record.description);
    }


    public static void ReplaceFilterWords(this BbsReplyDataRecord record)
    {
        if(record == null)
            return;

        record.comment = Service.Replace(record.comment);
    }

    public static void ReplaceFilterWords(this ChatRoom room)
    {
        if(room == null)
            return;

        room.roomName = Service.Replace(room.roomName);
    }

    public static void ReplaceFilterWords(this DeckDataRecord record)
    {
        if(record == null)
            return;

        record.deckName = Service.Replace(record.deckName);
    }
    public static void ReplaceFilterWords(this UserDataRecord record,bool checkName = false, bool checkComment = false)
    {
        if(record == null)
            return;

        if(checkName)
            record.name = Service.Replace(record.name);
        if(checkComment)
            record.comment = Service.Replace(record.comment);
    }

    public static void ReplaceFilterWords(this Message message)
    {
        if(message == null)
            return;
        
        message.data = Service.Replace(message.data);
    }
}
