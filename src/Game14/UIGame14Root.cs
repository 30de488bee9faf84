/*
 * Holds the Big-2 table's shared lookups and the current player data. Seat anchors and card
 * sprites are fetched by index or card id, and coin counts animate with DOTween.
 */
using System;
using ClientProto;
using Big2Proto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game14
{
    /// <summary>
    /// The Big-2 table: seat-number and win/lose arrow sprites, the four seat anchors (and the
    /// M anchors used by the seat walk), card sprites and the local player's seat.
    /// </summary>
    public class UIGame14Root : LMMonoSingleton<UIGame14Root>
    {
        public Sprite[] SitNum;
        public Sprite[] Arrows;
        [HideInInspector] public int mCurSitNum = -1;
        [SerializeField] private Transform[] mSitPos;
        [SerializeField] private Transform[] mSitPosM;

        [HideInInspector] public AccountBaseInfo mPlayerInfo;
        [HideInInspector] public SC_SUBS_GAME_STATUS mGameStatus;

        public Transform GetPosByOffset(int offset)
        {
            // offset indexes the array directly, so it must lie within its length; nothing wraps
            // or clamps it.
            return mSitPos[offset];
        }

        public Transform GetPosByOffsetM(int offset)
        {
            return mSitPosM[offset];
        }

        public Sprite GetSpriteByCardId(int id)
        {
            // Loads Resources/Game14/Card/<id>; Resources.Load returns null when no sprite has
            // that path.
            return Resources.Load<Sprite>("Game14/Card/" + id);
        }

        public void PlayerDataRecive(AccountBaseInfo info, SC_SUBS_GAME_STATUS status)
        {
            mPlayerInfo = info;
            mGameStatus = status;
        }

        public void PlayerDataRst()
        {
            mPlayerInfo = null;
            mGameStatus = null;
        }

        public void AddCoinToPlayer(long value, Text coinText, bool a, bool b, Action callBack, long curMoney, bool d, float time)
        {
            // The tween runs on floats, so large amounts lose precision midway (16,777,217 shows
            // as 16,777,216); OnComplete writes the exact value at the end.
            DOTween.To(x => coinText.text = StringUtil.GetThousandSeperatorString((long)x), curMoney, value, time)
                .OnComplete(delegate { coinText.text = StringUtil.GetThousandSeperatorString(value); });
        }
    }
}
