/*
 * Shop screen controller. Start reads the player's money and item counts from UserDataManager and
 * initialises each ShopItem. Pressing an item opens a purchase confirmation panel, and buying
 * updates the counts, the money and an unlock list before saving. The item counts are the same
 * dictionary object held by the user data, so increments reach it directly, while money is a copy
 * that is written back before saving. OnPushItem sets the selection fields and cancel or buy
 * clears them, so buying depends on an item having been selected first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopManager : MonoBehaviour
{
	[SerializeField] private List<ShopItem> _itemList = null;
	[SerializeField] private Text _hasMoneyNum = null;

	// アイテム購入時のダイアログ用
	[Header("購入ダイアログ")]
	[SerializeField] private GameObject _itemBuyPopup = null;
	[SerializeField] private Image _itemBuyPopupImage = null;
	[SerializeField] private Text _itemBuyPopupName = null;
	[SerializeField] private Text _itemBuyPopupDesc = null;
	[SerializeField] private Text _itemBuyPopupPrice = null;
	[SerializeField] private Text _itemBuyPopupHasNum = null;
	[SerializeField] private Text _itemBuyPopupHasMoneyNum = null;
	[SerializeField] private Button _itemBuyPopupBuyButton = null;
	[SerializeField] private Text _itemBuyPopupBuyButtonText = null;

	private int _hasMoney = 1000;

	private Dictionary<mItemData.eItemKind, int> _itemHasNumDictionary = null;

	private mItemData _selectItem = null;
	private int _selectPrice = 0;

	private List<bool> _isLostEnableList = null;

	// Start is called before the first frame update
	void Start()
    {
		// UserData初期化
		_selectItem = null;
		_selectPrice = 0;
		_itemHasNumDictionary = BrimeLin.SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.Items;
		_hasMoney = BrimeLin.SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.TotalMoney;
		_hasMoneyNum.text = _itemBuyPopupHasMoneyNum.text = "所持金:" + _hasMoney.ToString();

		// じゃんけんイベント開放確認
		string configStr = PlayerPrefs.GetString(GameDefine.PREFKEY_CONFIG_LOST);
		if (!string.IsNullOrEmpty(configStr))
		{
			// コンフィグデータ取得
			_isLostEnableList = ConfigManager.DeserializeLostList(configStr);
		}
		else
		{
			// A copy, so purchases never change the shared default list.
			_isLostEnableList = new List<bool>(GameDefine.ENDINGCONFIG_DEFALUTLIST);
		}

		// アイテム画面の初期化

		for (int i = 0; i < _itemList.Count; i++)
		{
			// Item i is matched to the kind whose enum value is i, so the list order must follow
			// the enum. Every such kind must also be a key in the counts, or the lookup throws.
			_itemList[i].Init(this, _itemHasNumDictionary[(mItemData.eItemKind)i]);
		}
	}

    // Update is called once per frame
    void Update()
    {
        
    }


	void OnDestroy()
	{
	}

	/// <summary>
	/// 各アイテムを押した時の処理
	/// </summary>
	/// <param name="mItemDat"></param>
	/// <param name="price"></param>
	/// <param name="itemIcon"></param>
	public void OnPushItem(mItemData mItemDat, int price, Sprite itemIcon)
	{
		_selectItem = mItemDat;
		_selectPrice = price;

		// 購入確認ポップアップ表示
		_itemBuyPopupImage.sprite = itemIcon;
		_itemBuyPopupName.text = _selectItem.Name;
		_itemBuyPopupDesc.text = _selectItem.Desc;
		_itemBuyPopupPrice.text = "価格:" + _selectPrice;
		_itemBuyPopupHasNum.text = "所持数:" + _itemHasNumDictionary[_selectItem.ItemKind];

		// Buying is possible only when the money covers the price; otherwise the button is
		// disabled and the money text turns red.
		if(_hasMoney >= _selectPrice)
		{
			_itemBuyPopupBuyButton.interactable = true;
			_itemBuyPopupBuyButtonText.color = Color.white;
			_itemBuyPopupHasMoneyNum.color = Color.white;
		}
		else
		{
			_itemBuyPopupBuyButton.interactable = false;
			_itemBuyPopupBuyButtonText.color = Color.gray;
			_itemBuyPopupHasMoneyNum.color = Color.red;
		}

		_itemBuyPopup.SetActive(true);
	}

	public void OnPushPopupCancel()
	{
		BrimeLin.SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_Cancel();
		_itemBuyPopup.SetActive(false);
		_selectItem = null;
		_selectPrice = 0;
	}

	public void OnPushPopupBuy()
	{
		BrimeLin.SingletonMonoBehaviour<BrimeLin.SoundManager>.Instance.SE_Play(BrimeLin.eSoundSeKind.SeMoney, false, 1f, 1f);

		// 所持アイテム内容更新
		_itemHasNumDictionary[_selectItem.ItemKind]++;
		_hasMoney -= _selectPrice;
		if(_selectItem.ItemKind == mItemData.eItemKind.Cheats)
		{
			// チートの場合はいくらでも買えるように所持金を増やしておく
			_hasMoney += 999999;
		}
		_hasMoneyNum.text = _itemBuyPopupHasMoneyNum.text = "所持金:" + _hasMoney.ToString();

		// じゃんけんイベント開放確認
		if (_selectItem.ItemKind == mItemData.eItemKind.SecretOpen)
		{
			// The checks are cumulative: a count of 3 after this purchase sets entries 8, 9 and
			// 12, so earlier unlocks are applied again on every purchase.
			if (_itemHasNumDictionary[_selectItem.ItemKind] >= 1)
			{
				_isLostEnableList[8] = true;
			}
			if (_itemHasNumDictionary[_selectItem.ItemKind] >= 2)
			{
				_isLostEnableList[9] = true;
			}
			if (_itemHasNumDictionary[_selectItem.ItemKind] >= 3)
			{
				_isLostEnableList[12] = true;
			}
		}
		// Configデータを更新
		PlayerPrefs.SetString(GameDefine.PREFKEY_CONFIG_LOST, ConfigManager.SerializeLostList(_isLostEnableList));

		// PlayerPrefsへのセーブ
		BrimeLin.SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.TotalMoney = _hasMoney;
		BrimeLin.SingletonMonoBehaviour<UserDataManager>.Instance.SaveUserData();

		// 表示を全て更新
		for (int i = 0; i < _itemList.Count; i++)
		{
			// Every entry is refreshed through the same index-to-kind mapping used in Start, so
			// the bought item's new price or sold-out state appears.
			_itemList[i].UpdateItemView(_itemHasNumDictionary[(mItemData.eItemKind)i]);
		}

		_itemBuyPopup.SetActive(false);
		_selectItem = null;
		_selectPrice = 0;

	}

	public void OnPushQuitButton()
	{
		BrimeLin.SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();

		// 画面変更
		SceneManager.LoadScene("Title");
	}
}
