using System.Text;

namespace PointGame
{
	public static class DominoCardUtil
	{
		/// <summary>
		/// A card is its two pip counts as top * 10 + bottom; each pair of cards is one part worth
		/// its pips mod 10, so {63, 21, 44, 50} gives "2:3".
		/// </summary>
		public static string GetHanCardPartStr(int[] handCards)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i + 1 < handCards.Length; i += 2)
			{
				int point = handCards[i] / 10 + handCards[i] % 10 + handCards[i + 1] / 10 + handCards[i + 1] % 10;
				if (sb.Length > 0) sb.Append(":");
				sb.Append(point % 10);
			}
			return sb.ToString();
		}
	}
}
