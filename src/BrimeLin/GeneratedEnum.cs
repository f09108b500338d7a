namespace BrimeLin
{
	/// <summary>
	/// SoundBgm種類
	/// のちのenum定義となる
	/// </summary>
	public enum eSoundBgmKind
	{
		/// <summary>
		/// Invalid (-1) is the lowest value, so StringToEnum returns it for unknown names.
		/// </summary>
		Invalid = -1,
		MainBgm01 = 100,
	}
}
namespace BrimeLin
{
	/// <summary>
	/// SoundSe種類
	/// のちのenum定義となる
	/// </summary>
	public enum eSoundSeKind
	{
		/// <summary>
		/// -1 marks no sound and is the fallback for undefined names.
		/// </summary>
		Invalid = -1,
		CmnButton = 1,
		CmnCancel = 2,
		SeDon = 100,
		SeMoney = 101,
		SeRoll = 102,
		SeRollEnd = 103,
		SePon = 104,
		SeEndingText = 105,
	}
}
namespace BrimeLin
{
	/// <summary>
	/// SoundVoice種類
	/// のちのenum定義となる
	/// </summary>
	public enum eSoundVoiceKind
	{
		Invalid = -1,
	}
}
