/*
 * Draws a row of six numbers: five distinct, non-excluded values from SecureRandom(1, 45), sorted
 * ascending, then one extra value from SecureRandom(1, 20). Make5of45 enforces the five-number
 * rules by redrawing, and Shot repeats the whole draw until the odd-count rule over all six values
 * passes.
 */
using TORVITRA.Core.Maths;

using System;
using System.Collections.Generic;
using System.Linq;

namespace TORVITRA.Core.LuckyGames.JokerGame {
	/// <summary>
	/// Käsittele Joker-peli
	/// </summary>
	public sealed class JokerMgt {
		#region Crits
		public bool Crit_Continuous2num {
			get;
			set;
		} = true;
		/// <summary>
		/// The default of 0 lets every set pass, since any byte is at least 0.
		/// </summary>
		public byte Crit_OneNumGreaterThanOrEqual {
			get;
			set;
		}
		/// <summary>
		/// Counts odd values across all six numbers, and 0 turns this rule off. Example: 3, 8, 15,
		/// 22, 41 plus 7 has four odd values, more than 3, so Shot redraws.
		/// </summary>
		public byte Crit_MaxOdd {
			get;
			set;
		} = 3;
		#endregion

		#region Tools
		public void Shot() {
			while (true) {
				Nums.Clear();
				Make5of45();
				Make1of20();
				if (CritsForAll())
					break;
				else
					Nums.Clear();
			}
		}
		public void ExcludeNum(IEnumerable<byte> num) {
			ExcludeNums.AddRange(num);
		}
		public IEnumerable<byte> GetNums() {
			return Nums;
		}
		#endregion


		#region Privates
		private List<byte> Nums {
			get;
			set;
		} = new List<byte>();
		private readonly List<byte> ExcludeNums = new List<byte>();

		private void Make5of45() {
			for (var x = 0; x < 5;)
			{
				var num = NumTools.SecureRandom(1, 45).ToByte();
				if (!ExcludeNums.Contains(num) && !Nums.Contains(num) ) {
					x++;
					Nums.Add(num);
				}
			}
			// The set must be sorted because Continuous2num_Crit compares neighbouring indexes.
			Nums = Nums.OrderBy(n => n).ToList();
			CritsFor5();
		}
		private void Make1of20() {
			Nums.Add(NumTools.SecureRandom(1, 20).ToByte());
		}
		private void CritsFor5() {
			// alustetaan uusiksi, jos 5 arvoa ei täytä määrättyjä kriteereitä
			if (!Continuous2num_Crit()) {
				Nums.Clear();
				// The recursive redraw rechecks both rules before it returns.
				Make5of45();
			}
			if (!OneNumGreaterThanOrEqual_Crit()) {
				Nums.Clear();
				Make5of45();
			}
		}
		/// <summary>
		/// Vertaa kuuden arvon parittomien määrää määrityksiin
		/// </summary>
		private bool CritsForAll() {
			if (Crit_MaxOdd > 0) {
				if (!MaxOdd_Crit())
					return false;
			}
			return true;
		}
		/// <summary>
		/// Tarkistaa, onko viiden arvon joukossa kaksi peräkkäistä arvoa
		/// </summary>
		private bool Continuous2num_Crit() {
			if (!Crit_Continuous2num)
				return true; // ignore 
			for (var i = 0; i < 4; i++) {
				if (Nums[i] + 1 == Nums[i + 1])
					return true;
			}
			return false;
		}
		private bool OneNumGreaterThanOrEqual_Crit() {
			return Nums.Any(n => n >= Crit_OneNumGreaterThanOrEqual);
		}
		private bool MaxOdd_Crit() {
			return Nums.Count(x => x % 2 != 0) <= Crit_MaxOdd;
		}
		#endregion
	}
}
