/*
 * Serves as the base for models that carry a message for a stage; the base starts with an empty
 * message, and subclasses may fill the protected field or override Message.
 */
using Alice.Model.Config;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// QuestInPossibleStageModel
    /// </summary>
    public class QuestBaseInPossibleStageModel
    {
        protected string message;

        public QuestBaseInPossibleStageModel()
        {
            this.message = string.Empty;
        }

        public bool ExistsMessage
        {
            get
            {
                // False for both null and empty, so a subclass that sets null still reads as
                // having no message.
                return !string.IsNullOrEmpty(this.message);
            }
        }

        public virtual string Message
        {
            get
            {
                return this.message;
            }
        }
    }
}
