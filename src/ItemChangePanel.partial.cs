/*
 * Drives the item-change popup from one ShopData: concrete subclasses supply the icon path, text
 * keys, attribute values and ad tag, and this class turns them into the view. Create instantiates
 * the prefab and hooks the close callback; Awake builds the tag box and wires the buttons, so it
 * must run before shopData is set. Each assignment to shopData redraws through UpdateView, and
 * each successful gem, store or ad purchase updates the shop data and redraws again.
 */
using FeelUtil;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 道具更换页面ItemChangePanel
/// </summary>
public abstract partial class ItemChangePanel : PopupPanel
{
    private ShopData mShopData;

    private ShopTagBox mShopTagBox;

    public abstract string attributeNameKey { get; }

    public abstract float attributeMaxValue { get; }

    public abstract float attributeValue { get; }

    public abstract string displayIcon { get; }

    public abstract string descriptionKey { get; }

    public ShopData shopData
    {
        get { return mShopData; }
        // Setting this redraws at once, so the popup always reflects the latest shop data.
        set { mShopData = value; UpdateView(); }
    }

    public abstract GameManager.eAdsTag adsTag { get; }

    /// <summary>
    /// Loads the view under parent; closeCallback runs when the popup closes.
    /// </summary>
    public static ItemChangePanel Create(Transform parent, System.Action closeCallback)
    {
        // Instantiate runs Awake on an active prefab before returning, so buttons and the tag box
        // are ready by the time the caller sets shopData.
        GameObject go = Instantiate(Resources.Load<GameObject>("UIPrefabs/ItemChangePanel"), parent);
        ItemChangePanel panel = go.GetComponent<ItemChangePanel>();
        panel.onClose += closeCallback;
        return panel;
    }

    protected override Transform[] popupTransforms
    {
        get { return new Transform[] { mItemChangePanelTransform }; }
    }

    protected override void Awake()
    {
        base.Awake();
        mShopTagBox = ShopTagBox.Create(mtagBoxTransform);
        mclose_CustomButton.onClick = Close;
        mGemBuy_CustomButton.onClick = OnClickGemBuy;
        mIapBuy_CustomButton.onClick = OnClickIapBuy;
        mAdsBuy_CustomButton.onClick = OnClickAdsBuy;
        mAdsBuy_CustomButton.SetAdsTag(adsTag);
    }

    /// <summary>
    /// Shows the item (icon, description, attribute, tags) and the ways to get it that are left:
    /// none once it is owned.
    /// </summary>
    private void UpdateView()
    {
        mShopTagBox.shopData = mShopData;
        mtitle_Text.text = mShopData.name;
        mdisplayIcon_Image.sprite = Resources.Load<Sprite>(displayIcon);
        mdescription_Text.text = GameManager.GetText(descriptionKey);
        mattrName_Text.text = GameManager.GetText(attributeNameKey);
        mattrValue_Text.text = attributeValue.ToString();
        mattrFill_Image.fillAmount = Mathf.Clamp01(attributeValue / attributeMaxValue);
        // Each purchase button is hidden once the item is owned; otherwise it shows only when that
        // way of getting the item is configured.
        mGemBuy.SetActive(!mShopData.getted && mShopData.getGemPrice > 0);
        mgemCount_Text.text = mShopData.getGemPrice.ToString();
        mAdsBuy.SetActive(!mShopData.getted && mShopData.getAdsTimes > 0);
        madsTimes_Text.text = mShopData.watchAdsTimes + "/" + mShopData.getAdsTimes;
        mIapBuy.SetActive(!mShopData.getted && !string.IsNullOrEmpty(mShopData.getIAP));
        miapPrice_Text.text = mShopData.iapPrice;
    }

    private void OnClickGemBuy()
    {
        if (mShopData == null)
        {
            return;
        }
        var result = GameController.Instance.purchase(new GameController.PurchaseRequest(mShopData, "ItemChangePanel"));

        // Only a steady result is handled; otherwise the click does nothing here. Success marks
        // the item as got by gem and redraws; failure shows the not-enough-gem message.
        if (result.IsSteady())
        {
            if (result.IsSuccess)
            {
                mShopData.Get("gem");
                UpdateView();

                Debug.Log("Buy Success");
            }
            else
            {
                MessageBox.Create(GameManager.GetText("message_not_enough_gem"));

                Debug.Log("Buy Failed");
            }
        }
    }

    private void OnClickIapBuy()
    {
        if (mShopData != null)
        {
            YHApplication.Instance.IapBuy(mShopData.getIAP,
                delegate(bool purchaseSuccess, string iapId, string receipt)
                {
                    if (purchaseSuccess)
                    {
                        if (!string.IsNullOrEmpty(receipt))
                        {
                            // The receipt is stored under the product id plus "_receipt" only when
                            // the store returned one; the item is marked got either way.
                            YHPlayerPrefs.SetString(iapId + "_receipt", receipt);
                        }

                        mShopData.Get("iap");
                        UpdateView();
                    }
                });
        }
    }

    private void OnClickAdsBuy()
    {
        if (mShopData != null)
        {
            GameManager.PlayRewardsVideoAds(adsTag, delegate(bool success)
            {
                if (success)
                {
                    // One watched ad is recorded and the view redrawn, which updates the count
                    // text and hides the button once the item becomes owned.
                    mShopData.WatchAds();
                    UpdateView();
                }
            });
        }
    }
}
