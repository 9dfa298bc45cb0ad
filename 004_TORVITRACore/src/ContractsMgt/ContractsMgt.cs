/*
 * Checks that contracts cover a period day by day with no gaps or overlaps. Calc runs Init to
 * validate the input and keep the contracts that cross the period, then walks each day, logging
 * covering contracts, uncovered days in Gaps and doubly covered days in Overlaps. Problems are
 * reported as text in Errs, and a single contract covering the whole period becomes OneContract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Dates;
using TORVITRA.Core.Generics;

namespace TORVITRA.Core.ContractsMgt
{
	public sealed class ContractsMgt
	{
		public bool AcceptNoContracts { get; set; } = false;

		public int Count { get; private set; } = 0;

		public List<string> Errs { get; } = new();

		private readonly List<ContractRec> Contracts = new();

		private readonly PeriodRec Prd;

		public List<DateTime> Gaps { get; } = new();

		public List<DateTime> Overlaps { get; } = new();

		public List<ContractsPreDayRec> ContractByDay { get; } = new();

		private List<ContractRec> validCntrs = new();

		public ContractRec OneContract { get; private set; }

		public ContractsMgt(PeriodRec prd, IEnumerable<ContractRec> contracts)
		{
			Contracts.AddRange(contracts);
			Prd = prd.Clonos();
		}

		private bool Init()
		{
			Errs.Clear();
			Gaps.Clear();
			Overlaps.Clear();

			// With no contracts Calc stops here, but the error is added only when
			// AcceptNoContracts is false.
			if (!Contracts.Any())
				{
				if (!AcceptNoContracts)
					{
					Errs.Add(TxtTools.NotFoundTxt(TxtTools.ToEn("συμφωνίες", "Agreements"), true));
					}
				return false;
				}
			if (Prd == null)
				{
				Errs.Add("Prd is null");
				return false;
				}
			if (PeriodTools.PeriodStatus(Prd) != PrdStatus.Valid)
				{
				Errs.Add($"Invalid period from [{Prd.D1N.ToStd() ?? "infinity"}] to [{Prd.D2N.ToStd() ?? "infinity"}]");
				return false;
				}
			// Keeps contracts whose dates form a valid period, including an open start or end, and
			// that cross the period, sorted by start and then by end date.
			validCntrs = Contracts.Where(cntr => PeriodTools.PeriodStatus(new PeriodRec(cntr.D1N, cntr.D2N)).IsIn(new[] { PrdStatus.Valid, PrdStatus.NullFrom, PrdStatus.NullThru }) && PeriodTools.PeriodCrossBorder(cntr.D1N, cntr.D2N, Prd.D1, Prd.D2)).OrderBy(cntr => cntr.D1).ThenBy(cntr => cntr.D2).ToList();
			Count = validCntrs.Count;
			return true;
		}

		public void Calc()
		{
			if (!Init())
				{
				return;
				}

			if (Count == 0)
				{
				Errs.Add("No contract found from " + Prd.D1.ToStd() + " to " + Prd.D2.ToStd());
				return;
				}

			var prevD = new List<DateTime>();
			for (var x = 0; x < Prd.Days; x++)
				{
				var xDate = Prd.D1.AddDays(x);
				var dayHasNoCntr = true;
				foreach (var cntr in validCntrs.Where(r => PeriodTools.PeriodCrossBorder(r.D1N, r.D2N, xDate, xDate)))
				{
					dayHasNoCntr = false;
					// A day already seen means another contract covers it too: with A on 1–2 Jan
					// and B on 2–3 Jan, 2 Jan goes into Overlaps once.
					if (prevD.Any(xx => xx == xDate))
						{
						Overlaps.Add(xDate);
						}

					prevD.Add(xDate);

					ContractByDay.Add(new ContractsPreDayRec() { Day = xDate, ID = cntr.ID });
				}
				if (dayHasNoCntr)
					{
					Gaps.Add(xDate);
					}
				}

			if (Gaps.Any())
				Errs.Add($"Found {Gaps.Count} gaps");
			if (Overlaps.Any())
				Errs.Add($"Found {Overlaps.Count} overlaps");

			if (!Errs.Any())
				MergeIfOne();
		}

		/// <summary>
		/// Called only when there are no errors; sets Count to 1 when a single contract ID appears
		/// across all recorded days.
		/// </summary>
		private void MergeIfOne()
		{
			var s = ContractByDay.DistinctBy(x => x.ID).ToList();

			if (s.Count != 1)
				return;

			var s2 = s.FirstOrDefault();
			if (s2 == null)
				return;

			Count = 1;
			OneContract = Contracts.FirstOrDefault(x => x.ID == s2.ID);
		}
	}
}
