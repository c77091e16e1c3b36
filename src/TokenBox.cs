/*
 * Shows the player's coin, gem and flag counts in a UI box and keeps them in step with
 * GameManager's change events. Child objects under "TokenBox" are looked up by path the first time
 * a cc property is read, then cached in its backing field. Create instantiates the prefab under a
 * parent, and Awake then makes the box the static instance, subscribes to the three events and
 * fills in the current values. OnDestroy undoes both steps. Show and Hide fade the inner
 * CanvasGroup and switch its raycast blocking.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TokenBox : MonoBehaviour
{

    /// <summary>
    /// Set by each Awake to the box that woke last. OnDestroy clears it only while it still points
    /// at the dying box, so destroying an older box leaves a newer one in place.
    /// </summary>
    public static TokenBox instance;

    GameObject mTokenBox =null;
    /// <summary>
    /// The ?? runs transform.Find only while the field is null. If the path is missing, Find
    /// returns null and .gameObject throws a NullReferenceException on the first read. The ?? uses
    /// a plain reference check rather than Unity's overloaded null, so a cached object that was
    /// later destroyed is still returned.
    /// </summary>
    public GameObject ccTokenBox=>mTokenBox??(mTokenBox=transform.Find("TokenBox").gameObject);

    Transform mTokenBoxTransform;
    public Transform ccTokenBoxTransform=>mTokenBoxTransform?? (mTokenBoxTransform=transform.Find("TokenBox"));

    RectTransform mTokenBox_RectTransform;
    /// <summary>
    /// GetComponent yields null when the component is absent. That null is stored, so the ??
    /// repeats the Find and GetComponent on every later read instead of caching the miss.
    /// </summary>
    public RectTransform ccTokenBox_RectTransform=> mTokenBox_RectTransform?? (mTokenBox_RectTransform=transform.Find("TokenBox").GetComponent<RectTransform>());

    CanvasGroup mTokenBox_CanvasGroup;
    public CanvasGroup ccTokenBox_CanvasGroup=> mTokenBox_CanvasGroup?? (mTokenBox_CanvasGroup=transform.Find("TokenBox").GetComponent<CanvasGroup>());

    GameObject mcoinIcon =null;
    /// <summary>
    /// Paths are relative to this object's transform: "TokenBox/coinIcon" is a grandchild reached
    /// through the TokenBox child.
    /// </summary>
    public GameObject cccoinIcon=>mcoinIcon??(mcoinIcon=transform.Find("TokenBox/coinIcon").gameObject);

    Transform mcoinIconTransform;
    public Transform cccoinIconTransform=>mcoinIconTransform?? (mcoinIconTransform=transform.Find("TokenBox/coinIcon"));

    RectTransform mcoinIcon_RectTransform;
    public RectTransform cccoinIcon_RectTransform=> mcoinIcon_RectTransform?? (mcoinIcon_RectTransform=transform.Find("TokenBox/coinIcon").GetComponent<RectTransform>());

    CanvasRenderer mcoinIcon_CanvasRenderer;
    public CanvasRenderer cccoinIcon_CanvasRenderer=> mcoinIcon_CanvasRenderer?? (mcoinIcon_CanvasRenderer=transform.Find("TokenBox/coinIcon").GetComponent<CanvasRenderer>());

    Image mcoinIcon_Image;
    public Image cccoinIcon_Image=> mcoinIcon_Image?? (mcoinIcon_Image=transform.Find("TokenBox/coinIcon").GetComponent<Image>());

    GameObject mgemIcon =null;
    public GameObject ccgemIcon=>mgemIcon??(mgemIcon=transform.Find("TokenBox/gemIcon").gameObject);

    Transform mgemIconTransform;
    public Transform ccgemIconTransform=>mgemIconTransform?? (mgemIconTransform=transform.Find("TokenBox/gemIcon"));

    RectTransform mgemIcon_RectTransform;
    public RectTransform ccgemIcon_RectTransform=> mgemIcon_RectTransform?? (mgemIcon_RectTransform=transform.Find("TokenBox/gemIcon").GetComponent<RectTransform>());

    CanvasRenderer mgemIcon_CanvasRenderer;
    public CanvasRenderer ccgemIcon_CanvasRenderer=> mgemIcon_CanvasRenderer?? (mgemIcon_CanvasRenderer=transform.Find("TokenBox/gemIcon").GetComponent<CanvasRenderer>());

    Image mgemIcon_Image;
    public Image ccgemIcon_Image=> mgemIcon_Image?? (mgemIcon_Image=transform.Find("TokenBox/gemIcon").GetComponent<Image>());

    GameObject mcoinCount =null;
    public GameObject cccoinCount=>mcoinCount??(mcoinCount=transform.Find("TokenBox/coinCount").gameObject);

    Transform mcoinCountTransform;
    public Transform cccoinCountTransform=>mcoinCountTransform?? (mcoinCountTransform=transform.Find("TokenBox/coinCount"));

    RectTransform mcoinCount_RectTransform;
    public RectTransform cccoinCount_RectTransform=> mcoinCount_RectTransform?? (mcoinCount_RectTransform=transform.Find("TokenBox/coinCount").GetComponent<RectTransform>());

    CanvasRenderer mcoinCount_CanvasRenderer;
    public CanvasRenderer cccoinCount_CanvasRenderer=> mcoinCount_CanvasRenderer?? (mcoinCount_CanvasRenderer=transform.Find("TokenBox/coinCount").GetComponent<CanvasRenderer>());

    Text mcoinCount_Text;
    /// <summary>
    /// This Text is the label OnCoinChanged writes, and the gem and flag labels below follow the
    /// same pattern.
    /// </summary>
    public Text cccoinCount_Text=> mcoinCount_Text?? (mcoinCount_Text=transform.Find("TokenBox/coinCount").GetComponent<Text>());

    Shadow mcoinCount_Shadow;
    public Shadow cccoinCount_Shadow=> mcoinCount_Shadow?? (mcoinCount_Shadow=transform.Find("TokenBox/coinCount").GetComponent<Shadow>());

    GameObject mgemCount =null;
    public GameObject ccgemCount=>mgemCount??(mgemCount=transform.Find("TokenBox/gemCount").gameObject);

    Transform mgemCountTransform;
    public Transform ccgemCountTransform=>mgemCountTransform?? (mgemCountTransform=transform.Find("TokenBox/gemCount"));

    RectTransform mgemCount_RectTransform;
    public RectTransform ccgemCount_RectTransform=> mgemCount_RectTransform?? (mgemCount_RectTransform=transform.Find("TokenBox/gemCount").GetComponent<RectTransform>());

    CanvasRenderer mgemCount_CanvasRenderer;
    public CanvasRenderer ccgemCount_CanvasRenderer=> mgemCount_CanvasRenderer?? (mgemCount_CanvasRenderer=transform.Find("TokenBox/gemCount").GetComponent<CanvasRenderer>());

    Text mgemCount_Text;
    public Text ccgemCount_Text=> mgemCount_Text?? (mgemCount_Text=transform.Find("TokenBox/gemCount").GetComponent<Text>());

    Shadow mgemCount_Shadow;
    public Shadow ccgemCount_Shadow=> mgemCount_Shadow?? (mgemCount_Shadow=transform.Find("TokenBox/gemCount").GetComponent<Shadow>());

    /// <summary>
    /// The flag icon and count sit one level deeper than the coin and gem entries, so their paths
    /// go through "TokenBox/flag/".
    /// </summary>
    GameObject mflag =null;
    public GameObject ccflag=>mflag??(mflag=transform.Find("TokenBox/flag").gameObject);

    Transform mflagTransform;
    public Transform ccflagTransform=>mflagTransform?? (mflagTransform=transform.Find("TokenBox/flag"));

    RectTransform mflag_RectTransform;
    public RectTransform ccflag_RectTransform=> mflag_RectTransform?? (mflag_RectTransform=transform.Find("TokenBox/flag").GetComponent<RectTransform>());

    GameObject mflagIcon =null;
    public GameObject ccflagIcon=>mflagIcon??(mflagIcon=transform.Find("TokenBox/flag/flagIcon").gameObject);

    Transform mflagIconTransform;
    public Transform ccflagIconTransform=>mflagIconTransform?? (mflagIconTransform=transform.Find("TokenBox/flag/flagIcon"));

    RectTransform mflagIcon_RectTransform;
    public RectTransform ccflagIcon_RectTransform=> mflagIcon_RectTransform?? (mflagIcon_RectTransform=transform.Find("TokenBox/flag/flagIcon").GetComponent<RectTransform>());

    CanvasRenderer mflagIcon_CanvasRenderer;
    public CanvasRenderer ccflagIcon_CanvasRenderer=> mflagIcon_CanvasRenderer?? (mflagIcon_CanvasRenderer=transform.Find("TokenBox/flag/flagIcon").GetComponent<CanvasRenderer>());

    Image mflagIcon_Image;
    public Image ccflagIcon_Image=> mflagIcon_Image?? (mflagIcon_Image=transform.Find("TokenBox/flag/flagIcon").GetComponent<Image>());

    GameObject mflagCount =null;
    public GameObject ccflagCount=>mflagCount??(mflagCount=transform.Find("TokenBox/flag/flagCount").gameObject);

    Transform mflagCountTransform;
    public Transform ccflagCountTransform=>mflagCountTransform?? (mflagCountTransform=transform.Find("TokenBox/flag/flagCount"));

    RectTransform mflagCount_RectTransform;
    public RectTransform ccflagCount_RectTransform=> mflagCount_RectTransform?? (mflagCount_RectTransform=transform.Find("TokenBox/flag/flagCount").GetComponent<RectTransform>());

    CanvasRenderer mflagCount_CanvasRenderer;
    public CanvasRenderer ccflagCount_CanvasRenderer=> mflagCount_CanvasRenderer?? (mflagCount_CanvasRenderer=transform.Find("TokenBox/flag/flagCount").GetComponent<CanvasRenderer>());

    Text mflagCount_Text;
    public Text ccflagCount_Text=> mflagCount_Text?? (mflagCount_Text=transform.Find("TokenBox/flag/flagCount").GetComponent<Text>());

    Shadow mflagCount_Shadow;
    public Shadow ccflagCount_Shadow=> mflagCount_Shadow?? (mflagCount_Shadow=transform.Find("TokenBox/flag/flagCount").GetComponent<Shadow>());


    /// <summary>
    /// Resources.Load looks up "UIPrefabs/TokenBox" under a Resources folder. If the prefab is
    /// active, Awake runs inside Instantiate, so the returned box is already the instance and shows
    /// current counts. A missing prefab makes Instantiate throw, and a prefab without a TokenBox
    /// component makes this return null.
    /// </summary>
    public static TokenBox Create(Transform parent)
    {
        GameObject go = Instantiate(Resources.Load<GameObject>("UIPrefabs/TokenBox"), parent);
        return go.GetComponent<TokenBox>();
    }

    /// <summary>
    /// The newest box is the one the fly effects aim at.
    /// </summary>
    private void Awake()
    {
        instance = this;
        // The events are static, so they hold this handler until OnDestroy removes it. Subscribing
        // before the three direct calls means a change raised between them is not lost.
        GameManager.onCoinChanged += OnCoinChanged;
        GameManager.onGemChanged += OnGemChanged;
        GameManager.onFlagChanged += OnFlagChanged;
        // These calls paint the current totals at once; otherwise the labels keep their prefab
        // text until the first change event.
        OnCoinChanged(GameManager.coin);
        OnGemChanged(GameManager.gem);
        OnFlagChanged(GameManager.flag);
    }

    private void OnDestroy()
    {
        // Without removing the handlers, a later change would call into this destroyed box and
        // touch its destroyed Text components.
        GameManager.onCoinChanged -= OnCoinChanged;
        GameManager.onGemChanged -= OnGemChanged;
        GameManager.onFlagChanged -= OnFlagChanged;
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// int.ToString with no format gives plain digits: 1250 shows as "1250" and -5 as "-5", with no
    /// group separators.
    /// </summary>
    private void OnGemChanged(int count)
    {
        ccgemCount_Text.text = count.ToString();
    }

    private void OnFlagChanged(int count)
    {
        ccflagCount_Text.text = count.ToString();
    }

    private void OnCoinChanged(int count)
    {
        cccoinCount_Text.text = count.ToString();
    }

    /// <summary>
    /// Fades the box in (0.3s) and lets it take clicks.
    /// </summary>
    public void Show()
    {
        // Raycasts are turned on before the fade starts, so the box accepts clicks immediately
        // while its alpha is still rising.
        ccTokenBox_CanvasGroup.blocksRaycasts = true;
        // DOFade tweens from whatever alpha the group has now, so a Show during a running Hide
        // starts from the partly faded value.
        ccTokenBox_CanvasGroup.DOFade(1f, 0.3f);
    }

    public void Hide()
    {
        // Turning raycasts off first stops the box from catching clicks during the fade-out, even
        // while it is still visible.
        ccTokenBox_CanvasGroup.blocksRaycasts = false;
        // The alpha reaches 0 over 0.3 seconds, but the GameObject stays active and its labels
        // keep updating from the events.
        ccTokenBox_CanvasGroup.DOFade(0f, 0.3f);
    }

}
