/*
 * Shows a popup that offers a coin or gem reward and grants it when its button is pressed. Create
 * instantiates the prefab, and Unity runs Awake during instantiation when the prefab is active, so
 * the child references are cached before Init writes the icon sprite and count text into them.
 * Init stores the kind and amount, and OnClickGet reads them back to credit the currency, start
 * the fly effect from the icon and close the popup. The cc properties give read-only access to the
 * same cached references.
 */
using UnityEngine;
public class RewardBox : PopupPanel
{
    // Methods
        /// <summary>
        /// Opens the popup (view UIPrefabs/RewardBox, which holds its own canvas) with the kind's
        /// icon and the count.
        /// </summary>
        public static void Create (RewardBox.RewardType type, int count) {
            // Resources.Load returns null when no asset exists at that path, and Instantiate then
            // throws. Create returns nothing, so the caller keeps no handle to the new popup.
            GameObject go = Instantiate(Resources.Load<GameObject>("UIPrefabs/RewardBox"));
            // Awake has already run by this call, so micon_Image and mcount_Text are set when Init
            // uses them.
            go.GetComponent<RewardBox>().Init(type, count);
        }  // 0x9F6E10
        public RewardBox () { }  //0x9F6ED8
        protected override void Awake () {
            // Transform.Find with a plain name searches only direct children. Every lookup after
            // this one is made under the found RewardBox child, not under the root.
            mRewardBoxTransform = transform.Find("RewardBox");
            mRewardBox = mRewardBoxTransform.gameObject;
            mRewardBox_RectTransform = mRewardBox.GetComponent<RectTransform>();

            mbgTransform = mRewardBoxTransform.Find("bg");
            mbg = mbgTransform.gameObject;
            mbg_RectTransform = mbg.GetComponent<RectTransform>();
            mbg_CanvasRenderer = mbg.GetComponent<CanvasRenderer>();
            mbg_Image = mbg.GetComponent<UnityEngine.UI.Image>();

            mframeTransform = mRewardBoxTransform.Find("frame");
            mframe = mframeTransform.gameObject;
            mframe_RectTransform = mframe.GetComponent<RectTransform>();
            mframe_CanvasRenderer = mframe.GetComponent<CanvasRenderer>();
            mframe_Image = mframe.GetComponent<UnityEngine.UI.Image>();

            miconTransform = mRewardBoxTransform.Find("icon");
            micon = miconTransform.gameObject;
            micon_RectTransform = micon.GetComponent<RectTransform>();
            micon_CanvasRenderer = micon.GetComponent<CanvasRenderer>();
            micon_Image = micon.GetComponent<UnityEngine.UI.Image>();

            mcountTransform = mRewardBoxTransform.Find("count");
            mcount = mcountTransform.gameObject;
            mcount_RectTransform = mcount.GetComponent<RectTransform>();
            mcount_CanvasRenderer = mcount.GetComponent<CanvasRenderer>();
            mcount_Text = mcount.GetComponent<UnityEngine.UI.Text>();

            mgetTransform = mRewardBoxTransform.Find("get");
            mget = mgetTransform.gameObject;
            mget_RectTransform = mget.GetComponent<RectTransform>();
            mget_CanvasRenderer = mget.GetComponent<CanvasRenderer>();
            mget_Image = mget.GetComponent<UnityEngine.UI.Image>();
            mget_CustomButton = mget.GetComponent<CustomButton>();
            // Awake runs once per instance, so the handler is added once and one press grants the
            // reward once.
            mget_CustomButton.onClick += OnClickGet;

            // The base Awake runs after every field is set, so popupTransforms already returns a
            // real mRewardBoxTransform by then.
            base.Awake();
        }  //0x9F83D8
        private void Init (RewardBox.RewardType type, int count) {
            // Both values are kept for OnClickGet, which runs later on the button press and has no
            // other source for them.
            mType = type;
            mRewardCount = count;
            // Only coin selects the coin sprite. For example, coin loads "UI/Icons/coin", while
            // gem or any other enum value loads "UI/Icons/gem".
            micon_Image.sprite = Resources.Load<Sprite>(type == RewardType.coin ? "UI/Icons/coin" : "UI/Icons/gem");
            // The count is shown exactly as int.ToString formats it: 150 appears as "150", and a
            // negative count such as -5 appears as "-5".
            mcount_Text.text = count.ToString();
        }  //0x9F8298
        /// <summary>
        /// Adds the currency, flies it from the icon to the token box and closes the popup.
        /// </summary>
        private void OnClickGet () {
            // This check mirrors the sprite choice in Init: coin credits coins, and every other
            // value credits gems, so the grant always matches the icon shown.
            if (mType == RewardType.coin)
            {
                // Both branches pass the same "reward_box" string along with the amount that Init
                // stored.
                GameManager.AddCoin(mRewardCount, "reward_box");
                // The effect starts at the icon's transform, so it begins where the player sees
                // the reward.
                GameManager.FlyCoinFrom(miconTransform);
            }
            else
            {
                GameManager.AddGem(mRewardCount, "reward_box");
                GameManager.FlyGemFrom(miconTransform);
            }
            // Close comes last, after the currency is credited and the effect starts from the
            // icon.
            Close();
        }  //0x9F867C
        protected override Transform[] popupTransforms {
            // Each call builds a new one-element array holding only the inner RewardBox child, not
            // this popup's root transform.
            get { return new Transform[] { mRewardBoxTransform }; }
        }

    // Fields
        private GameObject mRewardBox; // 0x20
        private UnityEngine.Transform mRewardBoxTransform; // 0x28
        private UnityEngine.RectTransform mRewardBox_RectTransform; // 0x30
        private GameObject mbg; // 0x38
        private UnityEngine.Transform mbgTransform; // 0x40
        private UnityEngine.RectTransform mbg_RectTransform; // 0x48
        private UnityEngine.CanvasRenderer mbg_CanvasRenderer; // 0x50
        private UnityEngine.UI.Image mbg_Image; // 0x58
        private GameObject mframe; // 0x60
        private UnityEngine.Transform mframeTransform; // 0x68
        private UnityEngine.RectTransform mframe_RectTransform; // 0x70
        private UnityEngine.CanvasRenderer mframe_CanvasRenderer; // 0x78
        private UnityEngine.UI.Image mframe_Image; // 0x80
        private GameObject micon; // 0x88
        private UnityEngine.Transform miconTransform; // 0x90
        private UnityEngine.RectTransform micon_RectTransform; // 0x98
        private UnityEngine.CanvasRenderer micon_CanvasRenderer; // 0xA0
        private UnityEngine.UI.Image micon_Image; // 0xA8
        private GameObject mcount; // 0xB0
        private UnityEngine.Transform mcountTransform; // 0xB8
        private UnityEngine.RectTransform mcount_RectTransform; // 0xC0
        private UnityEngine.CanvasRenderer mcount_CanvasRenderer; // 0xC8
        private UnityEngine.UI.Text mcount_Text; // 0xD0
        private GameObject mget; // 0xD8
        private UnityEngine.Transform mgetTransform; // 0xE0
        private UnityEngine.RectTransform mget_RectTransform; // 0xE8
        private UnityEngine.CanvasRenderer mget_CanvasRenderer; // 0xF0
        private UnityEngine.UI.Image mget_Image; // 0xF8
        private CustomButton mget_CustomButton; // 0x100
        /// <summary>
        /// This is set only in Init. Before Init it holds the default 0, which is coin.
        /// </summary>
        private RewardBox.RewardType mType; // 0x108
        /// <summary>
        /// This is set only in Init and is 0 until then. It is shown as text and passed unchanged
        /// to the currency grant.
        /// </summary>
        private int mRewardCount; // 0x10C
        /// <summary>
        /// These accessors return the references cached in Awake and return null until Awake has
        /// run.
        /// </summary>
        public GameObject ccRewardBox { get { return mRewardBox; } } //0x9F6EE0
        public UnityEngine.Transform ccRewardBoxTransform { get { return mRewardBoxTransform; } } //0x9F6F70
        public UnityEngine.RectTransform ccRewardBox_RectTransform { get { return mRewardBox_RectTransform; } } //0x9F7014
        public GameObject ccbg { get { return mbg; } } //0x9F70C8
        public UnityEngine.Transform ccbgTransform { get { return mbgTransform; } } //0x9F7174
        public UnityEngine.RectTransform ccbg_RectTransform { get { return mbg_RectTransform; } } //0x9F7218
        public UnityEngine.CanvasRenderer ccbg_CanvasRenderer { get { return mbg_CanvasRenderer; } } //0x9F72CC
        public UnityEngine.UI.Image ccbg_Image { get { return mbg_Image; } } //0x9F7380
        public GameObject ccframe { get { return mframe; } } //0x9F7434
        public UnityEngine.Transform ccframeTransform { get { return mframeTransform; } } //0x9F74E0
        public UnityEngine.RectTransform ccframe_RectTransform { get { return mframe_RectTransform; } } //0x9F7584
        public UnityEngine.CanvasRenderer ccframe_CanvasRenderer { get { return mframe_CanvasRenderer; } } //0x9F7638
        public UnityEngine.UI.Image ccframe_Image { get { return mframe_Image; } } //0x9F76EC
        public GameObject ccicon { get { return micon; } } //0x9F77A0
        public UnityEngine.Transform cciconTransform { get { return miconTransform; } } //0x9F784C
        public UnityEngine.RectTransform ccicon_RectTransform { get { return micon_RectTransform; } } //0x9F78F0
        public UnityEngine.CanvasRenderer ccicon_CanvasRenderer { get { return micon_CanvasRenderer; } } //0x9F79A4
        public UnityEngine.UI.Image ccicon_Image { get { return micon_Image; } } //0x9F7A58
        public GameObject cccount { get { return mcount; } } //0x9F7B0C
        public UnityEngine.Transform cccountTransform { get { return mcountTransform; } } //0x9F7BB8
        public UnityEngine.RectTransform cccount_RectTransform { get { return mcount_RectTransform; } } //0x9F7C5C
        public UnityEngine.CanvasRenderer cccount_CanvasRenderer { get { return mcount_CanvasRenderer; } } //0x9F7D10
        public UnityEngine.UI.Text cccount_Text { get { return mcount_Text; } } //0x9F7DC4
        public GameObject ccget { get { return mget; } } //0x9F7E78
        public UnityEngine.Transform ccgetTransform { get { return mgetTransform; } } //0x9F7F24
        public UnityEngine.RectTransform ccget_RectTransform { get { return mget_RectTransform; } } //0x9F7FC8
        public UnityEngine.CanvasRenderer ccget_CanvasRenderer { get { return mget_CanvasRenderer; } } //0x9F807C
        public UnityEngine.UI.Image ccget_Image { get { return mget_Image; } } //0x9F8130
        public CustomButton ccget_CustomButton { get { return mget_CustomButton; } } //0x9F81E4

    /// <summary>
    /// Coin has the value 0 and is therefore the default of an unset RewardType field. Init and
    /// OnClickGet test only for coin.
    /// </summary>
    public enum RewardType : int
    {
        coin = 0,
        gem = 1,
    }
}
