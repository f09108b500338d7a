/*
 * Plays an ending or prologue popup. Each Init overload stores the button callback and label, then
 * starts CrShowEndingProc. The coroutine fades in the background and types the text one character
 * at a time with a sound and auto-scroll, pausing at '*' marks and wait tags. It then sets the
 * full cleaned text and, except for the prologue, reveals the title before showing the buttons.
 * OnPushEndingSkip cuts the typing short, and OnPushButton runs the callback at most once.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using BrimeLin;
using UnityEngine.UI;
public class EndingPopup : MonoBehaviour
{
    [SerializeField]
    private MyTweenUIImageAlpha _endingPopupBgTw;
    [SerializeField]
    private Text _endingTitleTxt;
    [SerializeField]
    private Text _endingTextTxt;
    [SerializeField]
    private ScrollRect _endingTextScrl;
    [SerializeField]
    private Image _endingChara;
    [SerializeField]
    private GameObject _endingPopupButtonsObj;
    [SerializeField]
    private Text _buttonTxt;
    [SerializeField]
    private GameObject _endingMask;
    [SerializeField]
    private Text _prolougeTitleTxt;


    /// <summary>
    /// Set only by OnPushEndingSkip and never cleared, so a skip lasts for the life of this popup.
    /// </summary>
    private bool isEndingSkip;

    private System.Action _onPushOKButton;
    private bool _isPushButton;
    /// <summary>
    /// One cached wait reused for every character, so each character does not allocate a new wait
    /// object.
    /// </summary>
    private WaitForSeconds _endingTextWait = new WaitForSeconds(0.08f);
    // <wait=X> pauses X seconds; shake tags are dropped, since a plain Text cannot shake.
    private static readonly Regex _textTagRegex = new Regex(@"<wait=([0-9.]+)>|</?shake[^>]*>");
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Init(GameDefine.MorphStatus morphStatus,System.Action onPushOKButton,string buttonText)
    {
        _onPushOKButton = onPushOKButton;
        _buttonTxt.text = buttonText;
        StartCoroutine(CrShowEndingProc(morphStatus,0));
    }


    public void Init(int endingId, System.Action onPushOKButton, string buttonText)
    {
        _onPushOKButton = onPushOKButton;
        _buttonTxt.text = buttonText;
        StartCoroutine(CrShowEndingProc(null,endingId));
    }

    /// <summary>
    /// A null morphStatus selects the lookup by endingId. The morph overload passes 0 for an id
    /// that is then ignored.
    /// </summary>
    private IEnumerator CrShowEndingProc(GameDefine.MorphStatus morphStatus,int endingId)
    {
        _endingTitleTxt.gameObject.SetActive(false);
        _endingTextTxt.gameObject.SetActive(false);
        _endingPopupButtonsObj.SetActive(false);
        _prolougeTitleTxt.gameObject.SetActive(false);
        _endingMask.SetActive(true);

        mEndingData endingData;
        if(morphStatus==null)
        {
            endingData = EndingDataManager.GetEndingData(endingId);
        }
        else
        {
            endingData = EndingDataManager.GetEndingData(morphStatus);
        }

        _endingTitleTxt.text = endingData.Title;
        _endingTextTxt.text = "";
        string endingText = endingData.Text;
        _endingChara.sprite = Resources.Load<Sprite>(endingData.ImageName);

        bool isProlouge = (endingData.EndingId == EndingDataManager.PROLOUGE_ID);

        _endingPopupBgTw.Play();
        // Holds the text back until the background tween's duration plus 0.2 seconds has passed.
        yield return new WaitForSeconds(_endingPopupBgTw.Duration+0.2f);
        _endingTextTxt.gameObject.SetActive(true);

        if(isProlouge)
        {
            _prolougeTitleTxt.gameObject.SetActive(true);
        }

        // A '*' adds no text but still costs one wait, acting as a pause mark, and a <wait=X> tag
        // pauses X seconds; skip stops the loop at the next character.
        for (int i = 0; i < endingText.Length; ++i)
        {
            if (isEndingSkip)
            {
                break;
            }

            // A tag counts only when it starts exactly at i. For "<wait=1.5>", i moves to its
            // closing '>', the loop's ++i steps past it, and the coroutine waits 1.5 seconds. Tags
            // skip the usual per-character wait.
            var tag = _textTagRegex.Match(endingText, i);
            if (tag.Success && tag.Index == i)
            {
                i += tag.Length - 1;
                if (tag.Groups[1].Success)
                {
                    // The invariant culture makes '.' the decimal point whatever the device locale
                    // is.
                    yield return new WaitForSeconds(float.Parse(tag.Groups[1].Value, CultureInfo.InvariantCulture));
                }
                continue;
            }

            if (endingText[i] != '*')
            {
                _endingTextTxt.text += endingText[i].ToString();

                if (endingText[i] != '\n')
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.SE_Play(eSoundSeKind.SeEndingText, false);
                }
                yield return null;
                // Scrolls to the bottom a frame after each added character, so the newest line
                // stays in view.
                _endingTextScrl.verticalNormalizedPosition = 0f;
            }
            yield return _endingTextWait;
        }

        // タグを消す
        _endingTextTxt.text = _textTagRegex.Replace(endingText.Replace("*",""), "");

        yield return new WaitForSeconds(1.0f);

        // The prologue shows its own title earlier, so only endings get the sound and title reveal
        // here.
        if (!isProlouge)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.SE_Play(eSoundSeKind.SeDon, false);
            _endingTitleTxt.gameObject.SetActive(true);
            yield return _endingTextWait;
        }

        _endingMask.SetActive(false);
        _endingPopupButtonsObj.SetActive(true);
    }

    public void OnPushEndingSkip()
    {
        isEndingSkip = true;
    }

    /// <summary>
    /// Ignores every press after the first, so the callback, which may load a scene, runs only
    /// once.
    /// </summary>
    public void OnPushButton()
    {
        if (_isPushButton)
        {
            return;
        }
        _isPushButton = true;
        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();

        _onPushOKButton?.Invoke();
    }
}
