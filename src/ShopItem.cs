/*
 * One shop entry. Init looks up the master item data for the configured kind, and UpdateItemView
 * shows the icon, the name, and either a price that rises with the owned count or a sold-out
 * state. A press passes the item, its current price and its icon to ShopManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour
{
	[SerializeField] private Image _itemImage = null;
	[SerializeField] private Text _itemName = null;
	[SerializeField] private Text _itemPrice = null;
	[SerializeField] private GameObject _soldoutObj = null;

	private Button _itemButton = null;
	private ShopManager _sMgr = null;
	[SerializeField] private mItemData.eItemKind _shopItemKind;
	[SerializeField] private int _priceBase = 0;
	[SerializeField] private int _maxNum = 0;

	private mItemData _mItemDat = null;
	private int _price = 0;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	/// <summary>
	/// 初期化
	/// </summary>
	public void Init(ShopManager sMgr, int hasNum)
	{
		_sMgr = sMgr;
		_itemButton = GetComponent<Button>();
		// The configured kind must have an entry in the item table, because UpdateItemView reads
		// its fields without a null check.
		_mItemDat = GameDefine.mItemTable.Find(x => x.ItemKind == _shopItemKind);
		UpdateItemView(hasNum);
	}

	/// <summary>
	/// ビューの更新
	/// </summary>
	public void UpdateItemView(int hasNum)
	{
		if(_itemImage.sprite == null)
		{
			_itemImage.sprite = Resources.Load<Sprite>("Sprites/Item/" + _mItemDat.IconName);
		}
		_itemName.text = _mItemDat.Name;

		if(hasNum >= _maxNum)
		{
			_soldoutObj.SetActive(true);
			_itemButton.interactable = false;
			_price = _priceBase;
			_itemPrice.text = "-";
			return;
		}
		else
		{
			_soldoutObj.SetActive(false);
			_itemButton.interactable = true;
		}

		if(hasNum == 1)
		{
			// Owning one item raises the price by half, truncated, so a base of 101 gives 151.
			// Owning two doubles the price. Owning zero, or three or more while still below the
			// maximum, uses the base price.
			_price = (int)(_priceBase * 1.5f);
		}
		else if(hasNum == 2)
		{
			_price = _priceBase * 2;
		}
		else
		{
			_price = _priceBase;
		}
		_itemPrice.text = _price.ToString();
	}

	public void OnPushItem()
	{
		BrimeLin.SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
		_sMgr.OnPushItem(_mItemDat, _price, _itemImage.sprite);
	}
}
