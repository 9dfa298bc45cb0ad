/*
 * Tests the Monitor's CLI.Examine on a few argument lists, and WeekdaysTools.InTolerance, the rule
 * that decides whether a job's last run is late.
 */
using System;
using TORVITRA.Core;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.WeekDays;
using Xunit;

namespace TORVITRA.Tests;

/// <summary>
/// The Monitor's command line, as its Main runs it, and the tolerance rule its list rates the jobs by.
/// </summary>
public class MonitorTests
{
    [Fact]
    public void The_settings_command_stops_at_the_licence_and_an_unknown_one_only_tells()
    {
        AppsPreparation.Preparation(typeof(Filesaver.Monitor.CLI).Assembly, UIlevels.Two, true, CompanyTools.AppGUID_FS);
        using var dialogs = new Dialogs();

        // The empty list and "777" both return false, and between them exactly one dialog appears.
        // "901" throws TORVITRAAppEx instead of returning.
        Assert.False(Filesaver.Monitor.CLI.Examine([]));
        Assert.False(Filesaver.Monitor.CLI.Examine(["777"]));
        Assert.Single(dialogs.Seen);
        Assert.Throws<TORVITRAAppEx>(() => Filesaver.Monitor.CLI.Examine(["901"]));
    }

    [Fact]
    public void A_backup_is_in_tolerance_when_the_missed_working_days_are_no_more_than_the_tolerance()
    {
        var monday = new DateTime(2026, 12, 14);

        // Measured from the Monday: the previous Friday misses no WeekBiz day, and the Thursday
        // misses Friday, which only tolerance 1 allows. With WeekFull the Friday is already out at
        // tolerance 0, so that table counts days the other one skips.
        Assert.True(WeekdaysTools.InTolerance(new DateTime(2026, 12, 11), 0, WeekdaysTools.WeekBiz, monday));
        Assert.False(WeekdaysTools.InTolerance(new DateTime(2026, 12, 10), 0, WeekdaysTools.WeekBiz, monday));
        Assert.True(WeekdaysTools.InTolerance(new DateTime(2026, 12, 10), 1, WeekdaysTools.WeekBiz, monday));
        Assert.False(WeekdaysTools.InTolerance(new DateTime(2026, 12, 11), 0, WeekdaysTools.WeekFull, monday));
    }
}
