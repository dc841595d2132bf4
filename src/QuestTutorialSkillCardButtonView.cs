/*
 * Drives one skill card button in the tutorial battle. Init fills in the card art, the range and
 * role icons and the SP cost from the master skill data. A tap calls UseCard, which forwards the
 * card's data id and master id to the tutorial controller. A cooldown set through CoolTime is
 * counted down in Update, and taps are ignored while it runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Skill;
using Alice.Manager.QuestBattle;

public class QuestTutorialSkillCardButtonView : MonoBehaviour
{
    public QuestTutorialController controller;
    [SerializeField] private Image cardImage;
    [SerializeField] private Alice.View.Common.SpCountView spCountView;
    public int CardDataId { get; private set; }
    [SerializeField] private Sprite[] iconTargetType;
    [SerializeField] private Sprite[] iconAttackType;
    [SerializeField] private Image targetType;
    [SerializeField] private Image attackType;
    [SerializeField] private GameObject powerUpArrow;
    [SerializeField] private GameObject ultimateCountSkill;
    [SerializeField] private GameObject buffAura;
    [SerializeField] private GameObject useCardEffect;
    public Animator availableAnimator;
    public Button button;
    private int needSp;
    private int cardMstId;
    private float coolTime;
    /// <summary>
    /// True means taps are accepted. Update clears it while coolTime is positive and sets it again
    /// when the countdown reaches zero.
    /// </summary>
    private bool useCheck = true;
    public float CoolTime { get { return coolTime;} set { coolTime = value;} }
    [SerializeField] private GameObject partsGroup;
    public GameObject PartsGroup { get { return partsGroup; } }
    [SerializeField] private Image whiteRect;
    public Image WhiteRect { get { return whiteRect; } }
    
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Example: CoolTime = 1.5 at 60 frames per second reaches zero after about 90 frames. The
        // value is then clamped to 0, so it never stays negative.
        if (coolTime > 0)
        {
            coolTime -= Time.deltaTime;
            useCheck = false;
            if (coolTime <= 0)
            {
                coolTime = 0;
                useCheck = true;
            }
        }
    }

    public void UseCard()
    {
        if (useCheck)
        {
            controller.SkillCardTouched(CardDataId, cardMstId);
        }
    }

    public void Init(int cardDataId, int mstID, int rarity, int cardAttribute, SkillMstModel skillMstModel, Sprite cardImage)
    {
        CardDataId = cardDataId;
        cardMstId = mstID;
        
        this.cardImage.sprite = cardImage;

        // RangeType and RoleType start at 1, so a value of 1 picks the first sprite in each array.
        // Both values must stay between 1 and the array length.
        int targetNum = (int)skillMstModel.RangeType - 1;
        targetType.sprite = iconTargetType[targetNum];
        
        int attackNum = skillMstModel.RoleType - 1;
        attackType.sprite = iconAttackType[attackNum];
        
        // False is passed here because this is the base cost; the battle card passes true when a
        // buff lowers the cost.
        needSp = skillMstModel.Sp;
        spCountView.SetSpCount(needSp, false);
    }
}
