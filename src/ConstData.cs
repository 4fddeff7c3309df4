/// <summary>
/// Names the figure shop and its App Store manager use (its objects, variables, store SKUs and log
/// texts) and the camera flash's tween. Each value is its own name, but the gold and gems (the game's
/// coin and diamond variables), the role's item panel (a format of the role's index), and the flash's
/// keys and callbacks: iTween's own keys and CameraFlash's method names, which iTween calls by name.
/// </summary>
public class ConstData
{
	/// <summary>
	/// Names of the shop's scene objects and audio entry. Each value equals its constant's name, so
	/// changing a value breaks the lookup of any object named after it.
	/// </summary>
	public const string BackBtn = "BackBtn";
	public const string Btn = "Btn";
	public const string CharsPreview = "CharsPreview";
	public const string CheckMark = "CheckMark";
	public const string ClickedAudioPath = "ClickedAudioPath";
	public const string Coin48 = "Coin48";
	public const string FigureItemCategoryBar1Btn = "FigureItemCategoryBar1Btn";
	public const string FigureItemCategoryBar2Btn = "FigureItemCategoryBar2Btn";
	public const string FigureItemsRootPanel = "FigureItemsRootPanel";
	public const string General = "General";
	public const string Icon = "Icon";
	public const string IconBg = "IconBg";
	public const string IconBought = "IconBought";
	public const string ItemDescriptionLabel = "ItemDescriptionLabel";
	public const string MainBoard = "MainBoard";
	public const string mark = "mark";
	public const string PriceLabel = "PriceLabel";
	public const string PriceTextCompositeCoinTail = "PriceTextCompositeCoinTail";
	public const string PriceTextCompositePrefix = "PriceTextCompositePrefix";
	public const string QianZhuang = "QianZhuang";
	public const string RoleAnimationDataPostFix = "RoleAnimationDataPostFix";
	public const string RoleTabBarsRootPanel = "RoleTabBarsRootPanel";
	/// <summary>
	/// A format for string.Format: {0} takes the role's index, so role 2 gives "SubMenuRootItem2".
	/// </summary>
	public const string SubMenuRootItem = "SubMenuRootItem{0}";
	public const string c_ScrollBarName = "c_ScrollBarName";

	/// <summary>
	/// Unlike the other names, Gold and Gem take their values from the game's coin and diamond
	/// keys, so the shop reads and spends the same balances as the rest of the game, and a change
	/// to either key follows here.
	/// </summary>
	public const string Gold = VarKey.COINS;
	public const string Gem = VarConstants.DIAMOND_COUNT;
	/// <summary>
	/// Variable names the shop reads and writes: the game effect, the role being shopped, the
	/// costume each role wears, each role's score or count, and several single variables. The value
	/// is the key, so changing it makes the code use a different variable.
	/// </summary>
	public const string g_GameEffect_Var = "g_GameEffect_Var";
	public const string ShoppingRole = "ShoppingRole";
	public const string DaDaEquiped_Var = "DaDaEquiped_Var";
	public const string MaoEquiped_Var = "MaoEquiped_Var";
	public const string QiQiEquiped_Var = "QiQiEquiped_Var";
	public const string GaoEquiped_Var = "GaoEquiped_Var";
	public const string DaDaScore_Var = "DaDaScore_Var";
	public const string MaoNiangScore_Var = "MaoNiangScore_Var";
	public const string GaoNiangScore_Var = "GaoNiangScore_Var";
	public const string MeiNvScore_Var = "MeiNvScore_Var";
	public const string QiQiSuccessiveCount_Var = "QiQiSuccessiveCount_Var";
	public const string TuHaoZhanDouLi_var = "TuHaoZhanDouLi_var";
	public const string HeiSeBoDouShuai_var = "HeiSeBoDouShuai_var";
	public const string BaiSeXiaoLuoLi_var = "BaiSeXiaoLuoLi_var";
	public const string DaWanShaHuaFei_var = "DaWanShaHuaFei_var";
	public const string KaKaLuoTeXiaoZhiRen_var = "KaKaLuoTeXiaoZhiRen_var";

	/// <summary>
	/// Per-role variable names, kept apart from the per-costume state that FigureItem reads.
	/// </summary>
	public const string DadaBought = "DadaBought";
	public const string MaoBought = "MaoBought";
	public const string QiQiBought = "QiQiBought";
	public const string GaoBought = "GaoBought";

	/// <summary>
	/// The per-role package SKUs come first, then the App Store manager's names for its purchase,
	/// receipt, restore and init outcomes and its log texts. Each is again its own name.
	/// </summary>
	public const string PaySkuAppStoreDadaPackage = "PaySkuAppStoreDadaPackage";
	public const string PaySkuAppStoreMaoPackage = "PaySkuAppStoreMaoPackage";
	public const string PaySkuAppStoreQiqiPackage = "PaySkuAppStoreQiqiPackage";
	public const string PaySkuAppStoreGaoPackage = "PaySkuAppStoreGaoPackage";
	public const string PaySkuAppStoreIAP = "PaySkuAppStoreIAP";
	public const string PaySkuAppStoreID = "PaySkuAppStoreID";
	public const string PaySkuAppStoreSucc = "PaySkuAppStoreSucc";
	public const string PaySkuAppStoreSussMsg = "PaySkuAppStoreSussMsg";
	public const string PaySkuAppStoreMayLost = "PaySkuAppStoreMayLost";
	public const string PaySkuAppStoreFailed = "PaySkuAppStoreFailed";
	public const string PaySkuAppStorePurchaseCanceled = "PaySkuAppStorePurchaseCanceled";
	public const string PaySkuAppStoreListRequestFailed = "PaySkuAppStoreListRequestFailed";
	public const string PaySkuAppStoreReceiptLoadFailed = "PaySkuAppStoreReceiptLoadFailed";
	public const string PaySkuAppStoreRestoreFailed = "PaySkuAppStoreRestoreFailed";
	public const string PaySkuAppStoreInitFailed = "PaySkuAppStoreInitFailed";
	public const string PaySkuAppStoreVerifyReceiptFinished = "PaySkuAppStoreVerifyReceiptFinished";

	/// <summary>
	/// Keys of iTween's argument hash; iTween reads its arguments by these exact lowercase strings,
	/// so these values must not change.
	/// </summary>
	public const string c_From = "from";
	public const string c_To = "to";
	public const string c_Time = "time";
	public const string c_OnUpdate = "onupdate";
	public const string c_OnUpdateTarget = "onupdatetarget";
	public const string c_OnComplete = "oncomplete";
	public const string c_OnCompleteTarget = "oncompletetarget";
	/// <summary>
	/// Named in the hash under onupdate and oncomplete, these are sent as messages to the object
	/// under the target keys; if CameraFlash's methods are renamed and these values are not,
	/// nothing is called.
	/// </summary>
	public const string c_OpeningAdUpdate = "_CameraFlashUpdateCallBack";
	public const string c_OpeningAdComplete = "_CameraFlashCompleteCallBack";
}
