/*
 * Holds one quest map's data model, its master model and whether the map plays a release effect.
 * The constructor sets all three, and the private setters keep outside code from changing them.
 */
namespace Alice.Model.QuestOutBattle
{
    public class QuestMapModel
    {
        public QuestMapDataModel QuestMapDataModel { get; private set; }
        public AliceQuestMapMstModel AliceQuestMapMstModel { get; private set; }
        /// <summary>
        /// QuestMapModelFactory.CreateList sets this to true only for maps whose master MapGroup
        /// equals the group it is given.
        /// </summary>
        public bool DoReleaseEffect { get; private set; }

        public QuestMapModel(
            QuestMapDataModel questMapDataModel,
            AliceQuestMapMstModel aliceQuestMapMstModel,
            bool doReleaseEffect)
        {
            QuestMapDataModel = questMapDataModel;
            AliceQuestMapMstModel = aliceQuestMapMstModel;
            this.DoReleaseEffect = doReleaseEffect;
        }
    }
}
