/*
 * A chip view component that only declares an empty chip-state enum.
 */
using UnityEngine;

namespace PointGame
{
	public class UIPointPlayerChip : MonoBehaviour
	{
		public enum enChipState
		{
		}
	}
}
