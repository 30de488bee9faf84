/*
 * Runs a radial countdown over a player's head. A start call turns a remaining/maximum pair in
 * milliseconds into a start timestamp and a total duration. Each frame the elapsed fraction drives
 * the material's _Angle and a colour band. Progress uses Time.realtimeSinceStartup, so time scale
 * does not affect it. When elapsed time passes the total, the object deactivates itself, which
 * also ends its Update calls. A timeout sound plays once when three seconds or less remain, and
 * the stop calls hide the object and mark that sound as already played.
 */
using DG.Tweening;
using ClientProto;
using UnityEngine;

namespace PointGame
{
	public class Point3DPlayerHeadMask : MonoBehaviour {

		[SerializeField]
		private Material m_HeadMaskMaterial;

		/// <summary>
		/// Real-time moment at which the countdown would have begun; the stop methods set it to -1.
		/// </summary>
		private float mStartChangeTime;
		private float mTotalTime;

		/// <summary>
		/// While true, Update recomputes the fill from elapsed real time each frame.
		/// </summary>
		private bool mIsStartFillAmount = false;
		private float _curFillAmount = 1f;

		/// <summary>
		/// Guards the timeout sound so it plays at most once per start call.
		/// </summary>
		private bool mIsPlayrLastThreeSound = false;

		private Coroutine mNoticCor;


		private static Color redColor = new Color(229/255f, 77/255f, 77/255f, 1);
		private static Color yellowColor = new Color(234/255f, 222/255f, 62/255f, 1);
		private static Color blueColor = new Color(97/255f, 236/255f, 110/255f, 1);

		public void InitBySelfTime(int curTime, int maxTime)
		{
			// curTime is the remaining milliseconds. With curTime 6000 and maxTime 10000, the
			// start is placed 4 s in the past, the total is 10 s and the initial fill is 0.4, so a
			// countdown joined midway resumes at the right point.
			mStartChangeTime = Time.realtimeSinceStartup - (maxTime - curTime) / 1000f;
			mTotalTime = maxTime / 1000f;

			gameObject.SetActive(true);
			this.gameObject.SetActive(true);

			_curFillAmount = 1f - curTime / (float)maxTime * 1f;

			SetHeadMaskMaterialUi();

			mIsStartFillAmount = true;

			// Clearing the flag re-arms the three-second warning for this run.
			mIsPlayrLastThreeSound = false;
		}

		// Use this for initialization
		void Start () 
		{
			
		}

		public void SetHeadMaskMaterialUi()
		{
			if (m_HeadMaskMaterial != null)
			{
				// The fill in 0..1 maps to 0..360 degrees; for example, 0.4 gives 144.
				m_HeadMaskMaterial.SetFloat("_Angle", _curFillAmount * 360);
			}
			// Colour bands by elapsed fraction. From 0.75 on, the colour is solid red. From 0.5 to
			// 0.75 it stays yellow until 0.625, then blends to red with t = (fill - 0.625) * 8, so
			// 0.7 gives t 0.6. Below 0.5 it stays blueColor until 0.25, then blends to yellow with
			// t = (fill - 0.25) * 4, so 0.4 gives t 0.6.
			if (_curFillAmount >= 0.75f)
			{
				m_HeadMaskMaterial.color = redColor;
			}
			else if (_curFillAmount >= 0.5f)
			{
				m_HeadMaskMaterial.color = yellowColor;
				m_HeadMaskMaterial.color = Color.Lerp(yellowColor, redColor, _curFillAmount < 0.625f ? 0 : (_curFillAmount - 0.625f) * 8f);
			}
			else
			{
				m_HeadMaskMaterial.color = blueColor;
				m_HeadMaskMaterial.color = Color.Lerp(blueColor, yellowColor, _curFillAmount < 0.25f ? 0 : (_curFillAmount - 0.25f) * 4f);
			}
		}

		private void SetNormalMaterial()
		{

		}

		private void SetOpenBlueMaterial()
		{

		}

		public void StopFillAmount()
		{
			mIsStartFillAmount = false;
			// Marking the sound as played keeps the warning silent until the next start call
			// re-arms it.
			mIsPlayrLastThreeSound = true;
			this.gameObject.SetActive(false);
			mStartChangeTime = -1;
		}

		public void StopFillAmountNew()
		{
			mIsStartFillAmount = false;
			mIsPlayrLastThreeSound = true;
			this.gameObject.SetActive(false);
			mStartChangeTime = -1;
		}

		public void InitBySelfTimeNew(int curTime, int maxTime)
		{
			mStartChangeTime = Time.realtimeSinceStartup - (maxTime - curTime) / 1000f;
			mTotalTime = maxTime / 1000f;

			gameObject.SetActive(true);
			this.gameObject.SetActive(true);

			_curFillAmount = 1f - curTime / (float)maxTime * 1f;

			SetHeadMaskMaterialUi();

			mIsStartFillAmount = true;

			mIsPlayrLastThreeSound = false;
		}

		public void SetHeadMaskMaterialUiNew()
		{
			if (m_HeadMaskMaterial != null)
			{
				m_HeadMaskMaterial.SetFloat("_Angle", _curFillAmount * 360);
			}
			if (_curFillAmount >= 0.75f)
			{
				m_HeadMaskMaterial.color = redColor;
			}
			else if (_curFillAmount >= 0.5f)
			{
				m_HeadMaskMaterial.color = yellowColor;
				m_HeadMaskMaterial.color = Color.Lerp(yellowColor, redColor, _curFillAmount < 0.625f ? 0 : (_curFillAmount - 0.625f) * 8f);
			}
			else
			{
				m_HeadMaskMaterial.color = blueColor;
				m_HeadMaskMaterial.color = Color.Lerp(blueColor, yellowColor, _curFillAmount < 0.25f ? 0 : (_curFillAmount - 0.25f) * 4f);
			}
		}

		// Update is called once per frame
		void Update () 
		{
			if (mIsStartFillAmount)
			{
				// Once elapsed real time exceeds the total, the mask hides. An inactive object
				// gets no Update, so ticking ends until a start call reactivates it.
				if (Time.realtimeSinceStartup - mStartChangeTime > mTotalTime)
				{
					mIsStartFillAmount = false;
					this.gameObject.SetActive(false);
					this.gameObject.SetActive(false);
				}
				else
				{
					_curFillAmount = (Time.realtimeSinceStartup - mStartChangeTime) / mTotalTime;
					SetHeadMaskMaterialUi();

					// Remaining time is the total minus elapsed; the flag makes the sound fire
					// only on the first frame inside the last three seconds.
					if (!mIsPlayrLastThreeSound && mTotalTime - (Time.realtimeSinceStartup - mStartChangeTime) <= 3)
					{
						// SoundManager
						LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(SoundRes.DOMINO_TIME_OUT));

						mIsPlayrLastThreeSound = true;
					}
				}
			}
		}

		/// <summary>
		/// Performs the same per-frame step as Update, using early returns instead of nesting.
		/// </summary>
		private void UpdateFillAmount()
		{
			if (!mIsStartFillAmount) return;

			if (Time.realtimeSinceStartup - mStartChangeTime > mTotalTime)
			{
				mIsStartFillAmount = false;
				this.gameObject.SetActive(false);
				return;
			}

			_curFillAmount = (Time.realtimeSinceStartup - mStartChangeTime) / mTotalTime;
			SetHeadMaskMaterialUi();

			bool isLastThreeSeconds = mTotalTime - (Time.realtimeSinceStartup - mStartChangeTime) <= 3;
			if (!mIsPlayrLastThreeSound && isLastThreeSeconds)
			{
				LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(SoundRes.DOMINO_TIME_OUT));

				mIsPlayrLastThreeSound = true;
			}
		}

		private void OnDestroy()
		{

		}
	}

}
