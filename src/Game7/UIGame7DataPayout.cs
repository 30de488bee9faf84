/*
 * Fills a horizontal and a vertical list with one row per bet category from a PayoutData object,
 * each row showing a localized category label and a value. SetData destroys the rows already in
 * both lists, then writes the same data into each list using that list's own row prefab. CurType
 * decides what a row's value shows: either localized payout text with two numbers filled in, or a
 * range of two amounts formatted by UIGame7Config.GetKg. CurType is read while rows are built, so
 * it must be set before SetData.
 */
namespace Game7 {
	using UnityEngine;
	using UnityEngine.UI;

	public class UIGame7DataPayout : UIGame7DataBase {

		/// <summary>
		/// Placeholders swapped in with string.Replace rather than string.Format, so the localized
		/// template only needs to contain the literal {0} and {1}.
		/// </summary>
		private readonly string STR_TYPE_LEFT = "{0}";
		private readonly string STR_TYPE_RIGHT = "{1}";

		public PayoutOrLimit CurType;

		public enum PayoutOrLimit {
			Payout,
			Limit
		}


		[SerializeField]
		private GameObject mContentH = null;

		[SerializeField]
		private GameObject mContentV = null;

		[SerializeField]
		private GameObject mItemPrefabH = null;

		[SerializeField]
		private GameObject mItemPrefabV = null;

		void Start() {

		}


		/// <summary>
		/// The prefab must have at least two Text components among its children: the first gets the
		/// label and the second gets the value. params_ needs two entries. Example: in Payout mode
		/// with {35, 1}, {0} becomes "35" and {1} becomes "1".
		/// </summary>
		private void CreateItem( float[] params_, GameObject mContent, GameObject mItemPrefab, string type) {

			GameObject item = GameObject.Instantiate(mItemPrefab, mContent.transform);
			item.SetActive(true);
			item.GetComponentsInChildren<Text>()[0].text = type;

			string value = string.Empty;
			switch (this.CurType) {
				case PayoutOrLimit.Payout:
					value = LMMonoSingleton<LocManager>.GetInstance().GetText( Game7PayoutLocKey.KEY_GAME7_PAYOUT_TYPE_VALUE );
					value = value.Replace( this.STR_TYPE_LEFT, params_[0] + string.Empty );
					value = value.Replace( this.STR_TYPE_RIGHT, params_[1] + string.Empty );
					break;
				case PayoutOrLimit.Limit:
					// The casts truncate, so a value of 2.9 reaches GetKg as 2.
					value = UIGame7Config.GetKg((int)params_[0]) + " - " + UIGame7Config.GetKg((int)params_[1]);
					break;
				default:
					break;
			}
			item.GetComponentsInChildren<Text>()[1].text = value;
		}

		void OnEnable() {

		}

		/// <summary>
		/// Destroy is deferred to the end of the frame, so childCount stays the same during the
		/// loop and GetChild(i) keeps pointing at the next original row.
		/// </summary>
		void ClearAllChild() {
			for (int i = 0; i < this.mContentH.transform.childCount; i++) {
				Destroy(this.mContentH.transform.GetChild(i).gameObject);
			}
			for (int i = 0; i < this.mContentV.transform.childCount; i++) {
				Destroy(this.mContentV.transform.GetChild(i).gameObject);
			}
		}

		private void WriteData(PayoutData data, GameObject mContent, GameObject mItemPrefab) {

			// A category is shown only when its array has exactly two entries and the second is
			// nonzero. The order of these checks sets the row order.
			if (data.straight != null && data.straight.Length == 2 && data.straight[1] != 0f) {
				this.CreateItem(data.straight, mContent, mItemPrefab, LMMonoSingleton<LocManager>.GetInstance().GetText( Game7PayoutLocKey.KEY_GAME7_PAYOUT_TYPE_STRAIGHTSINGLE ));
			}
			if (data.redblack != null && data.redblack.Length == 2 && data.redblack[1] != 0f) {
				this.CreateItem(data.redblack, mContent, mItemPrefab, LMMonoSingleton<LocManager>.GetInstance().GetText( Game7PayoutLocKey.KEY_GAME7_PAYOUT_TYPE_REDBLACK ));
			}
			if (data.smallbig != null && data.smallbig.Length == 2 && data.smallbig[1] != 0f) {
				this.CreateItem(data.smallbig, mContent, mItemPrefab, LMMonoSingleton<LocManager>.GetInstance().GetText( Game7PayoutLocKey.KEY_GAME7_PAYOUT_TYPE_SMALLBIG ));
			}
			if (data.evenodd != null && data.evenodd.Length == 2 && data.evenodd[1] != 0f) {
				this.CreateItem(data.evenodd, mContent, mItemPrefab, LMMonoSingleton<LocManager>.GetInstance().GetText( Game7PayoutLocKey.KEY_GAME7_PAYOUT_TYPE_EVENODD ));
			}
			if (data.dozen != null && data.dozen.Length == 2 && data.dozen[1] != 0f) {
				this.CreateItem(data.dozen, mContent, mItemPrefab, LMMonoSingleton<LocManager>.GetInstance().GetText( Game7PayoutLocKey.KEY_GAME7_PAYOUT_TYPE_DOZEN ));
			}
			if (data.head != null && data.head.Length == 2 && data.head[1] != 0f) {
				this.CreateItem(data.head, mContent, mItemPrefab, LMMonoSingleton<LocManager>.GetInstance().GetText( Game7PayoutLocKey.KEY_GAME7_PAYOUT_TYPE_HEAD ));
			}
			if (data.evenoddbig != null && data.evenoddbig.Length == 2 && data.evenoddbig[1] != 0f) {
				this.CreateItem(data.evenoddbig, mContent, mItemPrefab, LMMonoSingleton<LocManager>.GetInstance().GetText( Game7PayoutLocKey.KEY_GAME7_PAYOUT_TYPE_BIGEVENODD ));
			}
			if (data.evenoddsmall != null && data.evenoddsmall.Length == 2 && data.evenoddsmall[1] != 0f) {
				this.CreateItem(data.evenoddsmall, mContent, mItemPrefab, LMMonoSingleton<LocManager>.GetInstance().GetText( Game7PayoutLocKey.KEY_GAME7_PAYOUT_TYPE_SMALLEVENODD ));
			}
		}

		public void SetData(object data) {
			// The cast throws if data is not a PayoutData.
			PayoutData data_ = (PayoutData)data;
			this.ClearAllChild();

			this.WriteData(data_, this.mContentH, this.mItemPrefabH);
			this.WriteData(data_, this.mContentV, this.mItemPrefabV);
		}

		/// <summary>
		/// Drops the serialized references when the component is destroyed.
		/// </summary>
		private void OnDestroy() {
			this.mContentH = null;
			this.mContentV = null;
			this.mItemPrefabH = null;
			this.mItemPrefabV = null;
		}
	}
}
