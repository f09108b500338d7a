/*
 * Keeps the player's money, item counts and reached endings, loading them lazily from PlayerPrefs
 * and saving them back as strings. UserData holds the live values, and SerializedUserData converts
 * between it and three strings stored under separate keys. Items and endings use "key,value" pairs
 * joined by underscores. The first read of myUserData loads the data, or builds fresh data with a
 * zero count for every item kind when no money string is stored. Other code changes the returned
 * object in place and then calls SaveUserData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using BrimeLin;

public class UserDataManager : SingletonMonoBehaviour<UserDataManager> 
{
	//**************************************************
	// プレハブキー値
	//**************************************************
	private static readonly string PREFKEY_USERDATA_MONEY = "UserSaveDataMoney";
	private static readonly string PREFKEY_USERDATA_ITEMS = "UserSaveDataItems";
	private static readonly string PREFKEY_USERDATA_ENDINGS = "UserSaveDataEndings";

	//**************************************************
	// フィールド
	//**************************************************
	private UserData _userData = null;

	//**************************************************
	// プロパティ
	//**************************************************
	public UserData myUserData
	{
		get 
		{
			// Loads lazily, so callers that run before Start still get loaded data.
			if (_userData == null)
			{
				LoadUserData();
			}
			return _userData; 
		}
	}

	#region ライフサイクル
	// Start is called before the first frame update
	void Start()
	{
		if (_userData == null)
		{
			LoadUserData();
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
	#endregion

	#region ユーザーデータ操作
	/// <summary>
	/// UserDataのロード
	/// </summary>
	private void LoadUserData()
	{
		string prefMoney = PlayerPrefs.GetString(PREFKEY_USERDATA_MONEY, "");
		string prefItems = PlayerPrefs.GetString(PREFKEY_USERDATA_ITEMS, "");
		string prefEndings = PlayerPrefs.GetString(PREFKEY_USERDATA_ENDINGS, "");

		// The money key alone decides whether this is a first run; if it is empty, any stored item
		// or ending strings are ignored.
		if (string.IsNullOrEmpty(prefMoney))
		{
			// 初回起動時
			_userData = CreateNewUserData();
			return;
		}
		SerializedUserData serializedData = new SerializedUserData(prefMoney, prefItems, prefEndings);
		_userData = SerializedUserData.DeSerialize(serializedData);
	}

	/// <summary>
	/// UserDataのSave
	/// </summary>
	public void SaveUserData()
	{
		// Goes through myUserData, so saving before any load first loads the stored data, or
		// builds fresh data, and saves that.
		SerializedUserData serializedData = SerializedUserData.Serialize(myUserData);
		// 所持金
		PlayerPrefs.SetString(PREFKEY_USERDATA_MONEY, serializedData.TotalMoney);
		// アイテム
		PlayerPrefs.SetString(PREFKEY_USERDATA_ITEMS, serializedData.Items);
		// エンディング開放状態
		PlayerPrefs.SetString(PREFKEY_USERDATA_ENDINGS, serializedData.OpenEndings);

		PlayerPrefs.Save();
	}

	/// <summary>
	/// UserDataを削除
	/// </summary>
	public void ResetUserData()
	{
		// DeleteAll clears every PlayerPrefs key, not only the three user data keys, so any other
		// values stored there are reset too.
		PlayerPrefs.DeleteAll();

		_userData = null;
		_userData = CreateNewUserData();
		SaveUserData();
	}

	/// <summary>
	/// 新規にUserDataを作成する
	/// </summary>
	/// <returns>新しいUserData (データなし)</returns>
	private UserData CreateNewUserData()
	{
		UserData myData = new UserData();
		foreach (mItemData.eItemKind itemKind in Enum.GetValues(typeof(mItemData.eItemKind)))
		{
			// Every item kind starts at zero, so lookups by kind succeed on fresh data.
			myData.Items.Add(itemKind, 0);
		}
		return myData;
	}
	#endregion
}




/// <summary>
/// PlayerPrefsに保存するUserDataの実体
/// </summary>
public class UserData
{
	public int TotalMoney;
	public Dictionary<mItemData.eItemKind, int> Items;
	// そのエンディングに行ったかどうか
	public Dictionary<int, bool> OpenEndings;

	public UserData() {
		TotalMoney = 0;
		Items = new Dictionary<mItemData.eItemKind, int>();
		OpenEndings = new Dictionary<int, bool>();
	}

	public UserData(int totalmoney, Dictionary<mItemData.eItemKind, int> items, Dictionary<int, bool> openendings)
	{
		this.TotalMoney = totalmoney;
		this.Items = items;
		this.OpenEndings = openendings;
	}
}

/// <summary>
/// PlayerPrefsに保存する専用の、シリアライズされたUserData
/// </summary>
public class SerializedUserData
{
	public string TotalMoney;
	public string Items;            // 100,0_101,1
	// そのエンディングに行ったかどうか
	public string OpenEndings;      // 0,1_1,1

	public SerializedUserData(string totalmoney, string items, string openendings)
	{
		this.TotalMoney = totalmoney;
		this.Items = items;
		this.OpenEndings = openendings;
	}


	/// <summary>
	/// UserDataを文字列にシリアライズする
	/// </summary>
	/// <returns>シリアライズ済みUserData</returns>
	public static SerializedUserData Serialize(UserData userData)
	{
		// アイテムの所持数シリアライズ
		string itemStr = "";
		if (userData.Items != null && userData.Items.Count > 0)
		{
			foreach (KeyValuePair<mItemData.eItemKind, int> itemPair in userData.Items)
			{
				// Example: counts {0: 2, 1: 0} give "0,2_1,0" when enumerated in that order. The
				// trailing underscore is trimmed after the loop.
				itemStr += string.Format("{0},{1}_", (int)itemPair.Key, itemPair.Value);
			}
			itemStr = itemStr.TrimEnd('_');
		}

		// 到達済みエンディングデータをシリアライズ
		string endingStr = "";
		if (userData.OpenEndings != null && userData.OpenEndings.Count > 0)
		{
			foreach (KeyValuePair<int, bool> endingPair in userData.OpenEndings)
			{
				// Reached flags are written as 1 or 0, so {3: true} becomes "3,1".
				endingStr += string.Format("{0},{1}_", endingPair.Key, endingPair.Value ? "1" : "0");
			}
			endingStr = endingStr.TrimEnd('_');
		}

		return new SerializedUserData(userData.TotalMoney.ToString(), itemStr, endingStr);
	}

	/// <summary>
	/// シリアライズ済みデータを数値に戻す
	/// </summary>
	/// <returns>デシリアライズ済みUserData</returns>
	public static UserData DeSerialize(SerializedUserData serializedData)
	{
		// int.Parse throws on a non-numeric money string.
		int totalMoney = int.Parse(serializedData.TotalMoney);

		// アイテムの所持数デシリアライズ
		Dictionary<mItemData.eItemKind, int> items = new Dictionary<mItemData.eItemKind, int>();
		if (!string.IsNullOrEmpty(serializedData.Items))
		{
			string[] itemInfos = serializedData.Items.Split('_');
			foreach (string itemInfo in itemInfos)
			{
				string[] itemInfoElements = itemInfo.Split(',');
				// Each pair needs two comma-separated numbers. A malformed pair makes int.Parse or
				// the index throw, and a repeated key makes Dictionary.Add throw. Kinds missing
				// from the string are also missing from the result.
				items.Add((mItemData.eItemKind)int.Parse(itemInfoElements[0]), int.Parse(itemInfoElements[1]));
			}
		}

		// エンディング解放状態デシリアライズ
		Dictionary<int, bool> openEndings = new Dictionary<int, bool>();
		if (!string.IsNullOrEmpty(serializedData.OpenEndings))
		{
			string[] endingInfos = serializedData.OpenEndings.Split('_');
			foreach (string endingInfo in endingInfos)
			{
				string[] endingInfoElements = endingInfo.Split(',');
				// Any flag text other than "0" reads as true.
				openEndings.Add(int.Parse(endingInfoElements[0]), endingInfoElements[1] != "0" ? true : false);
			}
		}

		// デシリアライズ済みデータを返す
		return new UserData(totalMoney, items, openEndings);
	}
}
