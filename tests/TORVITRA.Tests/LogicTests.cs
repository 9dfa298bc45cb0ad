/*
 * Pins the core's rule-based helpers to fixed inputs and expected outputs. Each value is worked
 * out by hand from the calendar, the period bounds or the string positions involved. Each test
 * stands alone. The one that changes the static AppsPubs.AppIsEn restores it in a finally block,
 * because other code reads that value.
 */
using System;
using System.Linq;
using TORVITRA.Core;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Biz;
using TORVITRA.Core.ContractsMgt;
using TORVITRA.Core.Cults;
using TORVITRA.Core.Cults.EU;
using TORVITRA.Core.Dates;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.LuckyGames.JokerGame;
using TORVITRA.Core.Maths;
using TORVITRA.Core.WeekDays;
using Xunit;

namespace TORVITRA.Tests;

/// <summary>
/// The rules of the core's logic areas: dates and periods, weekday masks, the tax-number
/// check and acronyms, contract coverage, countries, hashing and encryption, text helpers.
/// </summary>
public class LogicTests
{
    /// <summary>
    /// A shorthand for a midnight DateTime.
    /// </summary>
    static DateTime D(int y, int m, int d) => new DateTime(y, m, d);

    [Fact]
    public void Month_ends_stay_month_ends_when_months_are_added_and_a_year_runs_Jan_to_Dec()
    {
        // EndDateOfMonth follows leap years: February ends on the 29th in 2024 and on the 28th in
        // 2023.
        Assert.Equal(D(2024, 2, 29), D(2024, 2, 10).EndDateOfMonth());
        Assert.Equal(D(2023, 2, 28), D(2023, 2, 1).EndDateOfMonth());
        // AddMonth keeps a month end at the month end: January 31 becomes February 29, and
        // February 29 becomes March 31. A mid-month day such as the 15th keeps its day.
        Assert.Equal(D(2024, 2, 29), D(2024, 1, 31).AddMonth());
        Assert.Equal(D(2024, 3, 31), D(2024, 2, 29).AddMonth());
        Assert.Equal(D(2024, 2, 15), D(2024, 1, 15).AddMonth());
        Assert.Equal(D(2024, 4, 1), DateTools.StartDateOfMonth(D(2024, 4, 17)));
        // The first two-month period of 2050 ends on the last day of February.
        Assert.Equal(D(2050, 2, 28), DateTools.BiMonthlyEndDate(1, 2050));

        // A new DatePeriods starts as the whole given year, January 1 to December 31.
        var prds = new DatePeriods(2024);
        Assert.Equal(D(2024, 1, 1), prds.Dfr);
        Assert.Equal(D(2024, 12, 31), prds.Dto);
        // Code 2 moves Dfr and Dto to the whole previous year. Code 5 also ends on the last day of
        // that previous year.
        prds.Code = 2;
        Assert.Equal(D(2023, 1, 1), prds.Dfr);
        Assert.Equal(D(2023, 12, 31), prds.Dto);
        prds.Code = 5;
        Assert.Equal(D(2023, 12, 31), prds.Dto);
    }

    [Fact]
    public void Two_periods_overlap_when_they_share_a_day_and_not_when_apart()
    {
        Assert.True(PeriodTools.PeriodCrossBorder(D(2024, 1, 1), D(2024, 1, 31), D(2024, 1, 15), D(2024, 2, 15)));
        Assert.True(PeriodTools.PeriodCrossBorder(D(2024, 1, 1), D(2024, 12, 31), D(2024, 3, 1), D(2024, 3, 5)));
        // Ends are inclusive: a range ending on January 31 meets one starting that same day. A
        // start of February 1 does not meet it.
        Assert.True(PeriodTools.PeriodCrossBorder(D(2024, 1, 1), D(2024, 1, 31), D(2024, 1, 31), D(2024, 2, 5)));
        Assert.False(PeriodTools.PeriodCrossBorder(D(2024, 1, 1), D(2024, 1, 31), D(2024, 2, 1), D(2024, 2, 5)));
        // A missing end is open: two ranges open on the same side always meet.
        Assert.True(PeriodTools.PeriodCrossBorder<DateTime>(null, D(2024, 3, 1), null, D(2024, 1, 1)));
        Assert.True(PeriodTools.PeriodCrossBorder<DateTime>(D(2023, 1, 1), null, D(2024, 1, 1), null));
        // A range that is open at one end meets a closed range within its reach: "up to June 1"
        // covers January, and "from June 2023 onward" covers it too.
        Assert.True(PeriodTools.PeriodCrossBorder<DateTime>(D(2024, 1, 1), D(2024, 1, 31), null, D(2024, 6, 1)));
        Assert.True(PeriodTools.PeriodCrossBorder<DateTime>(D(2024, 1, 1), D(2024, 1, 31), D(2023, 6, 1), null));

        // A start on or before the end is Valid, a start after the end is Invalid, and a missing
        // end gives NullThru.
        Assert.Equal(PrdStatus.Valid, new PeriodRec(D(2024, 1, 1), D(2024, 1, 31)).PeriodStatus());
        Assert.Equal(PrdStatus.Invalid, new PeriodRec(D(2024, 2, 1), D(2024, 1, 31)).PeriodStatus());
        Assert.Equal(PrdStatus.NullThru, new PeriodRec(D(2024, 2, 1), (DateTime?)null).PeriodStatus());
    }

    [Fact]
    public void A_time_window_holds_every_day_only_as_a_rectangle()
    {
        var prd = new PeriodRec(D(2024, 1, 1), D(2024, 1, 3)) { T1 = 600, T2 = 1080 };
        // Without AsRectangle, the period is one span from day 1 at T1 to day 3 at T2. So 300 on
        // the middle day is inside, while 300 on day 1 comes before the start and is outside.
        Assert.True(prd.IsInPeriod(D(2024, 1, 2), 300));
        Assert.False(prd.IsInPeriod(D(2024, 1, 1), 300));
        Assert.False(prd.IsInPeriod(D(2024, 1, 4), 700));
        // As a rectangle, only values between T1 and T2 count, and they count on every day. So 300
        // on day 2 now fails and 700 passes.
        prd.AsRectangle = true;
        Assert.False(prd.IsInPeriod(D(2024, 1, 2), 300));
        Assert.True(prd.IsInPeriod(D(2024, 1, 2), 700));
        // A one-day period with 300 lies before T1, so the value is outside.
        Assert.False(new PeriodRec(D(2024, 1, 1), D(2024, 1, 1)) { T1 = 600, T2 = 1080 }.IsInPeriod(D(2024, 1, 1), 300));
    }

    [Fact]
    public void Orthodox_Easter_and_the_Greek_holidays_that_hang_on_it()
    {
        Assert.Equal(D(2023, 4, 16), DateTools.OrthEasterDay(2023));
        Assert.Equal(D(2024, 5, 5), DateTools.OrthEasterDay(2024));
        Assert.Equal(D(2025, 4, 20), DateTools.OrthEasterDay(2025));
        Assert.Equal(D(2010, 4, 4), DateTools.OrthEasterDay(2010));

        // In 2024, Orthodox Easter falls on May 5, and the movable holidays follow from it. March
        // 18 is 48 days before Easter, May 3 and May 6 flank it, and June 24 is 50 days after.
        // Only 11 of the 14 dates are checked one by one.
        var hol = CultTools.GrHolidays(2024);
        Assert.Equal(14, hol.Count);
        foreach (var d in new[] { D(2024, 1, 1), D(2024, 1, 6), D(2024, 3, 25), D(2024, 8, 15), D(2024, 10, 28), D(2024, 12, 25),
                                  D(2024, 3, 18), D(2024, 5, 3), D(2024, 5, 5), D(2024, 5, 6), D(2024, 6, 24) })
            Assert.Contains(d, hol);
        // The day after Easter Monday is not a holiday.
        Assert.DoesNotContain(D(2024, 5, 7), hol);
    }

    [Fact]
    public void Weekday_masks_hold_their_days_and_tolerance_counts_only_working_days()
    {
        // Five true flags build the same mask as WeekBiz. June 3, 2024 is a Monday and June 8 a
        // Saturday, so one falls in WeekBiz and the other in Weekend.
        Assert.Equal(WeekdaysTools.WeekBiz, WeekdaysTools.ToComplex(true, true, true, true, true));
        Assert.True(D(2024, 6, 3).DateVsWD(WeekdaysTools.WeekBiz));    // Monday
        Assert.False(D(2024, 6, 8).DateVsWD(WeekdaysTools.WeekBiz));   // Saturday
        Assert.True(D(2024, 6, 8).DateVsWD(WeekdaysTools.Weekend));
        // The list form gives the days in Saturday-then-Sunday order and converts back to the same
        // mask.
        Assert.Equal(new[] { WeekDay.Sat, WeekDay.Sun }, WeekdaysTools.ComplexToList(WeekdaysTools.Weekend).ToArray());
        Assert.Equal(WeekdaysTools.Weekend, WeekdaysTools.ListToComplex(new[] { WeekDay.Sat, WeekDay.Sun }));

        // A Monday backup checked on Wednesday leaves one working day (Tuesday).
        Assert.False(WeekdaysTools.InTolerance(D(2024, 6, 3), 0, WeekdaysTools.WeekBiz, D(2024, 6, 5)));
        Assert.True(WeekdaysTools.InTolerance(D(2024, 6, 3), 1, WeekdaysTools.WeekBiz, D(2024, 6, 5)));
        // Friday to Tuesday: the weekend and Easter Monday 2024 do not count ...
        Assert.True(WeekdaysTools.InTolerance(D(2024, 5, 3), 0, WeekdaysTools.WeekBiz, D(2024, 5, 7)));
        // ... while an ordinary Monday does.
        Assert.False(WeekdaysTools.InTolerance(D(2024, 5, 10), 0, WeekdaysTools.WeekBiz, D(2024, 5, 14)));
    }

    [Fact]
    public void The_tax_number_check_takes_a_valid_AFM_with_or_without_EL_and_refuses_a_wrong_one()
    {
        // Accepted forms: nine digits, the same digits with an "EL" prefix joined directly, by a
        // space or by a hyphen, and a trailing space.
        foreach (var afm in new[] { "094019245", "090000045", "EL094019245", "EL 094019245", "EL-094019245", "EL094019245 " })
            Assert.True(Fiscal.IsAfmIsValid(afm), afm);
        // Refused forms: a changed last digit, eight or ten digits, a foreign prefix, letters, the
        // empty string and null.
        foreach (var afm in new[] { "094019246", "123456789", "09401924", "0940192455", "DE094019245", "ABCDEFGHI", "", null })
            Assert.False(Fiscal.IsAfmIsValid(afm), afm ?? "null");

        Assert.True(Fiscal.IsAfmIsValid2("094019245"));
        Assert.False(Fiscal.IsAfmIsValid2("094019246"));
    }

    [Fact]
    public void Legal_forms_shrink_to_their_acronym_or_are_cut()
    {
        // The spelled-out legal form and its dotted short form both become the undotted acronym.
        // With true the form is dropped, and null gives "".
        Assert.Equal("ΑΛΦΑ ΟΕ", AcronymTools.EpnFixAcronym("ΑΛΦΑ ΟΜΟΡΡΥΘΜΗ ΕΤΑΙΡΕΙΑ"));
        Assert.Equal("ΑΛΦΑ ΟΕ", AcronymTools.EpnFixAcronym("ΑΛΦΑ Ο.Ε."));
        Assert.Equal("ΑΛΦΑ", AcronymTools.EpnFixAcronym("ΑΛΦΑ Ο.Ε.", true));
        Assert.Equal("", AcronymTools.EpnFixAcronym(null));
    }

    [Fact]
    public void Contract_coverage_finds_the_gaps_and_overlaps_of_a_period_or_the_one_contract()
    {
        var prd = new PeriodRec(D(2024, 1, 1), D(2024, 1, 10));
        // The period covers January 1 to 10. Contract 1 covers days 1 to 4 and contract 2 days 6
        // to 10, so day 5 is the gap. Contract 3 starts on the 9th, so days 9 and 10 overlap.
        // Contract 4 lies wholly in February and is not counted, which leaves Count at 3.
        var mgt = new ContractsMgt(prd, new[]
        {
            new ContractRec(1, D(2024, 1, 1), D(2024, 1, 4)),
            new ContractRec(2, D(2024, 1, 6), D(2024, 1, 10)),
            new ContractRec(3, D(2024, 1, 9), D(2024, 1, 20)),
            new ContractRec(4, D(2024, 2, 1), D(2024, 2, 20)),
        });
        mgt.Calc();
        Assert.Equal(3, mgt.Count);
        Assert.Equal(new[] { D(2024, 1, 5) }, mgt.Gaps);
        Assert.Equal(new[] { D(2024, 1, 9), D(2024, 1, 10) }, mgt.Overlaps);
        // With more than one contract in the period, OneContract stays null.
        Assert.Null(mgt.OneContract);

        // A single open-ended contract that starts before the period covers all of it: there are
        // no errors and no gaps, and it becomes OneContract.
        var one = new ContractsMgt(prd, new[] { new ContractRec(7, D(2023, 12, 1), (DateTime?)null) });
        one.Calc();
        Assert.Empty(one.Errs);
        Assert.Empty(one.Gaps);
        Assert.Equal(7, one.OneContract?.ID);
    }

    [Fact]
    public void Countries_are_found_by_code_with_their_VAT_prefix()
    {
        Assert.Equal("Greece", CtryCodes.Cc101.ToTxt());
        Assert.Equal("Germany", CtryCodes.Cc166.ToTxt());
        Assert.Equal("", CtryCodes.Cc000.ToTxt());
        // The VAT prefix is "EL" for Greece, not its two-letter country code.
        Assert.Equal("EL", CtryCodesTypeMgt.GetCountry(CtryCodes.Cc101).Vies);
        Assert.Equal("CY", CtryCodesTypeMgt.GetCountry(CtryCodes.Cc102).Vies);
        Assert.True(CtryCodes.Cc101.IsGrCTC());
        Assert.False(CtryCodes.Cc166.IsGrCTC());

        // Mode 3 trims the input and adds the country's prefix. When the prefix is already there,
        // it is not added twice. Mode 1 leaves the number as it is.
        Assert.Equal("DE123456789", CountriesTools.VatNumPrefix(" 123456789 ", CtryCodes.Cc166, 3));
        Assert.Equal("123456789", CountriesTools.VatNumPrefix("123456789", CtryCodes.Cc166, 1));
        Assert.Equal("DE123456789", CountriesTools.VatNumPrefix("DE123456789", CtryCodes.Cc166, 3));
    }

    [Fact]
    public void Hashes_give_the_known_digests_and_hex_text_round_trips()
    {
        // The standard MD5 digest of "abc", written in uppercase as eight colon-separated groups
        // of four hex digits. SHA256 is given as plain uppercase hex.
        Assert.Equal("9001:5098:3CD2:4FB0:D696:3F7D:28E1:7F72", Hasher.MD5("abc"));
        Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", Hasher.SHA256("abc"));
        // 128 hex characters are the 64 bytes of a SHA-512 digest.
        Assert.Equal(128, Hasher.SHA512("abc").Length);
        Assert.Equal("Καλημέρα abc", Hasher.HexToUTF8string(Hasher.UTF8stringToHex("Καλημέρα abc")));
        // ToGUID gives the same value for the same text and different values for different texts.
        Assert.Equal(Hasher.ToGUID("x"), Hasher.ToGUID("x"));
        Assert.NotEqual(Hasher.ToGUID("x"), Hasher.ToGUID("y"));
    }

    [Fact]
    public void Without_the_key_DecPub_gives_null_and_the_profile_cipher_round_trips()
    {
        // The key (AppsPubs.QazP/QazS/QazI) is not in the first commit: a shipped ciphertext stays closed.
        Assert.Null(AppsPubs.QazP);
        // With QazP null, DecPub returns null both for a ciphertext and for the empty string,
        // instead of throwing.
        Assert.Null("FUDYPCnIjhcvwoxD7+GcTM==".DecPub());
        Assert.Null("".DecPub());

        // The profile cipher needs none of the Qaz values. It round-trips Greek text, and its
        // output differs from the input.
        var enc = EncDecTools.EncByProfile("s3cret Κωδικός");
        Assert.NotEqual("s3cret Κωδικός", enc);
        Assert.Equal("s3cret Κωδικός", EncDecTools.DecByProfile(enc).ToStr());
    }

    [Fact]
    public void Text_rules_pick_the_app_language_and_cut_strings_by_position()
    {
        var wasEn = AppsPubs.AppIsEn;
        try
        {
            AppsPubs.AppIsEn = true;
            // ToEn returns the English argument only while AppIsEn is true. Otherwise it returns
            // the text it was called on.
            Assert.Equal("Agreements", "συμφωνίες".ToEn("Agreements"));
            AppsPubs.AppIsEn = false;
            Assert.Equal("συμφωνίες", "συμφωνίες".ToEn("Agreements"));
        }
        finally { AppsPubs.AppIsEn = wasEn; }

        // Mid counts from 1: Mid(2, 3) on "abcdef" starts at 'b' and takes 3 characters. A length
        // that runs past the end is cut, so Mid(5, 9) gives "ef".
        Assert.Equal("bcd", "abcdef".Mid(2, 3));
        Assert.Equal("ef", "abcdef".Mid(5, 9));
        // Shrink(2) removes two characters from the end, and with true from the start. Shrinking a
        // 3-character string by 4 gives null.
        Assert.Equal("abcd", "abcdef".Shrink(2));
        Assert.Equal("cdef", "abcdef".Shrink(2, true));
        Assert.Null("abc".Shrink(4));
        // UpCase trims the text and drops Greek accents while uppercasing. LoCase writes the final
        // sigma at the end of a word.
        Assert.Equal("ΑΛΦΑ ΠΑΣ", " άλφα πας ".UpCase());
        Assert.Equal("σας", "ΣΑΣ".LoCase());
        // The first listed word found in the text is replaced, and the flag reports that a
        // replacement happened.
        Assert.Equal(("Acme Trading X", true), "Acme Trading LTD".ReplcByAcronym(new[] { "LIMITED", "LTD" }, "X"));
    }

    [Fact]
    public void A_Joker_shot_keeps_its_rules_five_of_45_with_a_run_and_a_high_number_one_of_20_and_few_odds()
    {
        // Twenty shots are drawn so that rules which depend on chance are each tested repeatedly.
        for (var shot = 0; shot < 20; shot++)
        {
            var joker = new JokerMgt { Crit_OneNumGreaterThanOrEqual = 40, Crit_MaxOdd = 2 };
            // Excluding 1 to 20 forces the five main numbers into 21–45. The sixth number, drawn
            // from 1–20, is not affected.
            joker.ExcludeNum(Enumerable.Range(1, 20).Select(n => (byte)n));
            joker.Shot();
            var nums = joker.GetNums().ToList();
            var five = nums.Take(5).ToList();
            Assert.Equal(6, nums.Count);
            // The five main numbers are sorted and distinct. At least one of the first four is
            // followed by its successor, one is 40 or more, and at most 2 of all six numbers are
            // odd.
            Assert.Equal(five.OrderBy(n => n).Distinct(), five);
            Assert.All(five, n => Assert.InRange(n, 21, 45));
            Assert.InRange(nums[5], 1, 20);
            Assert.Contains(five.Take(4), n => five.Contains((byte)(n + 1)));
            Assert.Contains(five, n => n >= 40);
            Assert.True(nums.Count(n => n % 2 != 0) <= 2);
        }

        // Only about 3.3% of the range 0–1000000 lies at or below 32767. So all 64 draws landing
        // there, and the assertion failing, is practically impossible when SecureRandom covers the
        // whole range.
        Assert.Contains(Enumerable.Range(0, 64).Select(_ => NumTools.SecureRandom(0, 1000000)), v => v > short.MaxValue);

        // A second shot draws a new line in place of the first.
        var again = new JokerMgt { Crit_Continuous2num = false, Crit_MaxOdd = 11 };
        again.Shot();
        again.Shot();
        // After two shots there are still six numbers, so the second shot replaces the first line
        // instead of adding to it.
        Assert.Equal(6, again.GetNums().Count());
    }
}
