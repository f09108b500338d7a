/*
 * Shows one ending slot in the library list. Init decides whether the ending counts as opened,
 * from the all-open flag or the saved per-ending record, and sets the label to the title in white
 * or to a gray placeholder. A press hands the stored ending and open state back to the owning
 * LibraryManager, so Init must run before any press.
 */
using BrimeLin;
using UnityEngine;
using UnityEngine.UI;

public class LibraryItem : MonoBehaviour
{
    [SerializeField] Text _endingName;

    private LibraryManager _mgr;
    private mEndingData _endingData;
    private bool _isOpened;
    //=======================================================
    // Start is called before the first frame update
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    //=======================================================
    public void Init(mEndingData endingData,LibraryManager mgr,bool isAllOpen)
    {
        _mgr = mgr;
        _endingData = endingData;
        if(isAllOpen)
        {
            _isOpened = true;
        }
        else
        {
            // A missing key or a stored false leaves the slot locked.
            _isOpened = SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.OpenEndings.TryGetValue(_endingData.EndingId, out bool isOpen) && isOpen;
        }

        if (_isOpened)
        {
            _endingName.text = _endingData.Title;
            _endingName.color = Color.white;
        }
        else
        {
            _endingName.text = "ED.??? ???????";
            _endingName.color = Color.gray;
        }
    }

    //=======================================================
    public void OnPushItem()
    {
        _mgr.OnPushItem(_endingData,_isOpened);
    }
}
