/*
 * Constants for sound playback: channel counts for background music, sound effects and voice, plus
 * background music fade timings in seconds.
 */
namespace BrimeLin
{
    /// <summary>
    /// サウンド系定数
    /// </summary>
    public class SoundDefine
    {
        #region 定数
        public const int CHANNEL_NUM_BGM = 2;            // BGMチャンネル数
        public const int CHANNEL_NUM_SE = 8;             // SEチャンネル数
        public const int CHANNEL_NUM_VOICE = 2;          // VOICEチャンネル数

        public const float BGM_FADE_DURATION = 2.0f;      // フェード秒数
        public const float BGM_FADE_SMOOTHTIME = 0.5f;    // 指定秒数にかかる時間
        #endregion
    }

}
