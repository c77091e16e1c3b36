namespace FeelUtil
{
	/// <summary>
	/// The gem purchase as ItemChangePanel asks for it: the item's gem price paid from GameManager's
	/// gems when the player has enough.
	/// </summary>
	public class GameController
	{
		public static readonly GameController Instance = new GameController();

		public class PurchaseRequest
		{
			public readonly ShopData shopData;

			public readonly string site;

			public PurchaseRequest(ShopData shopData, string site)
			{
				this.shopData = shopData;
				this.site = site;
			}
		}

		/// <summary>
		/// A gem purchase settles at once, so every result is steady.
		/// </summary>
		public class PurchaseResult
		{
			public bool IsSuccess { get; private set; }

			public PurchaseResult(bool isSuccess)
			{
				this.IsSuccess = isSuccess;
			}

			public bool IsSteady()
			{
				return true;
			}
		}

		public PurchaseResult purchase(PurchaseRequest request)
		{
			int price = request.shopData.getGemPrice;
			if (GameManager.gem < price)
			{
				return new PurchaseResult(false);
			}
			GameManager.ReduceGem(price, request.site);
			return new PurchaseResult(true);
		}
	}
}
