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
        set { mShopData = value; }
    }

    public abstract GameManager.eAdsTag adsTag { get; }

    protected override void Awake()
    {
        base.Awake();
    }

    private void OnClickGemBuy()
    {
        // Without shop data there is nothing to buy, so the click is ignored.
        if (mShopData == null)
        {
            return;
        }
        var result = GameController.Instance.purchase(new GameController.PurchaseRequest(mShopData, "ItemChangePanel"));

        // Only a settled result is acted on; an unsettled one gets neither the shop marking nor
        // the failure message.
        if (result.IsSteady())
        {
            if (result.IsSuccess)
            {
                ShopDataCenter.Instance.WatchItem(mShopData.id);

                LogUtil.Log("Buy Success");
            }
            else
            {
                MessageBox.Show(ResourceController.GetString(ResourceLocalKey.PAGE_MESSAGEBOX_GEM_FAILURE),
                    ResourceController.GetString(ResourceLocalKey.HEAD_NOTICE));

                LogUtil.Log("Buy Failed");
            }
        }
    }

    private void OnClickIapBuy()
    {
        if (mShopData != null)
        {
            GameController.Instance.purchase(mShopData.id, iap.IAPController.UsedToBuy.ItemChangePanelIap,
                delegate(bool purchaseSuccess, string iapId, string receipt)
                {
                    if (purchaseSuccess)
                    {
                        // A null or empty receipt is not saved, but the item is still marked and
                        // the status refreshed.
                        if (!string.IsNullOrEmpty(receipt))
                        {
                            UserReceiptInfo.Save(receipt, true);
                        }

                        // mShopData is read when the callback runs, not at click time, so a
                        // shopData set in between decides which id is marked.
                        ShopDataCenter.Instance.WatchItem(mShopData.id);
                        GameController.Instance.UpDateVpActive();
                    }
                });
        }
    }

    private void OnClickAdsBuy()
    {
        if (mShopData != null)
        {
            GameController.Instance.ShowAdsShop(mShopData, delegate(bool success)
            {
                if (success)
                {
                    // As with the purchase callback, the id comes from mShopData at the moment the
                    // ad reports back.
                    ShopDataCenter.Instance.WatchItem(mShopData.id);
                    GameController.Instance.UpDateVpActive();
                }
            });
        }
    }
}
