/// <summary>
/// Member names in these enums are keys into the localization and sound text tables. LocManager
/// looks values up with key.ToString(), which gives only the member name, so renaming a member
/// changes which entry it reads. The number, the enum and the namespace play no part in the lookup.
/// The same name in two enums, such as KEY_NOTICE_TITLE in LocKey and Language, reads the same
/// table entry.
/// </summary>
public enum LocKey
{
	KEY_NOTICE_TITLE = 1,
	KEY_GAME6_BUTTON_BET = 2,
	KEY_GAME6_BUTTON_SAVE = 3,
	KEY_GAME6_INFO_NOCHIPS = 4,
	SevenPoker_GAME_LOSE = 5,
}

public enum TEXT
{
	KEY_LOGIN = 1,
	KEY_REGISTER = 2,
	KEY_REMEMBER_ME = 3,
}

public enum Language
{
	KEY_NOTICE_TITLE = 1,
	KEY_LOGIN_USENAMENULL = 2,
	KEY_ESCAPE_GAME = 3,
}

public enum LangKey
{
	KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH = 1,
	KEY_GAME5_FEE = 2,
}

public enum LocMsgKey
{
	KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH = 1,
}

public enum Localization
{
	KEY_GAME4_FEE = 1,
	KEY_GAME4_USER_GOLD_ALLIN = 2,
	KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH = 3,
	KEY_GAME4_RESULT_WIN = 4,
	KEY_GAME4_RESULT_LOSE = 5,
}

public enum Const
{
	KEY_GAME6_HISTORYPAGE_TIPE = 1,
	KEY_GAME6_HISTORY_4 = 2,
	KEY_GAME6_HISTORYPAGE_BET = 3,
	KEY_GAME6_HISTORYPAGE_SCORE = 4,
	KEY_GAME6_HISTORYPAGE_DATE = 5,
}

public enum Game7PayoutLocKey
{
	KEY_GAME7_PAYOUT_TYPE_VALUE = 1,
	KEY_GAME7_PAYOUT_TYPE_STRAIGHTSINGLE = 2,
	KEY_GAME7_PAYOUT_TYPE_REDBLACK = 3,
	KEY_GAME7_PAYOUT_TYPE_SMALLBIG = 4,
	KEY_GAME7_PAYOUT_TYPE_EVENODD = 5,
	KEY_GAME7_PAYOUT_TYPE_DOZEN = 6,
	KEY_GAME7_PAYOUT_TYPE_HEAD = 7,
	KEY_GAME7_PAYOUT_TYPE_BIGEVENODD = 8,
	KEY_GAME7_PAYOUT_TYPE_SMALLEVENODD = 9,
}

public enum SoundCommonType
{
	SoundButtonClick = 1,
}

public enum TGSfxType
{
	CLICK = 1,
}

public enum LotterySoundType
{
	Lottery_CLICK = 1,
}

public enum NostrumGemsSoundType
{
	NostrumGems_GAME_BTN = 1,
}

public enum BundleName
{
	SevenPoker_CLICK = 1,
	SevenPoker_GAME_BET = 2,
	SevenPoker_GAME_FOLD = 3,
	SevenPoker_CHIPS_REDEEM = 4,
}

public enum SoundRes
{
	DOMINO_CLICK = 1,
	DOMINO_TIME_OUT = 2,
}

public enum LocManager_DataProto
{
	DOMINO_CLICK = 1,
}

namespace Game19
{
	public enum Game19LocKey
	{
		KEY_GAME19_TITLE = 1,
	}
}

namespace GameDefine.Ctx
{
	/// <summary>
	/// GetText and GetAudioClip accept any Enum, so enums in these nested namespaces work the same
	/// way. A name that is absent from the table gives an empty string.
	/// </summary>
	public enum Game_7Poker
	{
		KEY_GAME6_TEXT_FUL = 1,
		KET_GAME6_TEXT_BET = 2,
		KEY_GAME6_TEXT_CRDIT = 3,
	}
}

namespace TKDefine.HallPortal.TipKey_LitJson.SoundTable
{
	public enum Udder_SevenPoker_
	{
		SevenPoker_JIPPY_LOOP = 1,
		SevenPoker_JIPPY_WIN = 2,
		SevenPoker_CHIPS_MOVETO_TABLE = 3,
	}
}
