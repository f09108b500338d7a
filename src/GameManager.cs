using UnityEngine;
using BrimeLin;

/// <summary>
/// Shared sound helpers for title-side screens; callers reach it through its singleton instance.
/// </summary>
public class GameManager : SingletonMonoBehaviour<GameManager>
{

	// Start is called before the first frame update
	void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Confirm sound plays at half the volume argument used for the cancel sound.
    /// </summary>
    public void PlayCommonSe_OK()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.SE_Play(eSoundSeKind.CmnButton, false, 1f, 0.5f);
    }


    public void PlayCommonSe_Cancel()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.SE_Play(eSoundSeKind.CmnCancel, false, 1f, 1f);
    }
}
