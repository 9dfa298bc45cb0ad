/*
 * Checks AppLicMgt through its public members: licence text it cannot open, a record past its
 * expiry, the expiry warning and its day count, automatic licensing with no internet access, and
 * the management menu. Licence records are written straight into the LicRec property through
 * SetLicRec. IsOper, ToStr, WrnLicTxt and DaysForExpired then read them as if LoadLic had set
 * them. Tests that may open forms do so inside a Dialogs scope.
 */
using System;
using System.Linq;
using Filesaver;
using LicMgt.BizApp;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.UI.Selectors;
using Xunit;

namespace TORVITRA.Tests;

/// <summary>
/// The licence library as Filesaver's AppLicMgt uses it. No test makes a licence cipher: the shipped ones can't be
/// opened without the key, and a licence record is set the way LoadLic would set it.
/// </summary>
public class LicenceTests
{
    /// <summary>
    /// Writes the record by reflection through the LicRec property, looked up by name, so that
    /// later calls read it as the current licence.
    /// </summary>
    private static void SetLicRec(AppLicMgtBase lic, LicRec rec) => typeof(AppLicMgtBase).GetProperty(nameof(AppLicMgtBase.LicRec)).SetValue(lic, rec);

    [Fact]
    public void A_licence_that_cant_be_opened_is_refused_whatever_the_settings()
    {
        var lic = new AppLicMgt { HasExpiry = false };

        // Both the empty text and arbitrary text throw TORVITRAAppEx, even with HasExpiry false.
        // LicRec stays null afterwards.
        Assert.Throws<TORVITRAAppEx>(() => lic.LoadLic(""));
        Assert.Throws<TORVITRAAppEx>(() => lic.LoadLic("not a licence"));
        Assert.Null(lic.LicRec);
    }

    [Fact]
    public void An_expired_licence_stays_refused_when_the_server_cant_be_reached()
    {
        var lic = new AppLicMgt();
        // The record expired three days ago and lists no workstation HWIDs.
        SetLicRec(lic, new LicRec { Expiry = DateTime.Today.AddDays(-3), WrkStnHWIDs = [] });

        using var dialogs = new Dialogs();
        // IsOper is read inside the Dialogs scope, so any form it opens is captured. ToStr must
        // then name the expiry.
        Assert.False(lic.IsOper);
        Assert.Contains("expired", lic.ToStr());
    }

    [Fact]
    public void The_expiry_warning_counts_the_days_left_within_a_month()
    {
        var lic = new AppLicMgt();
        string Warning(int? daysAhead)
        {
            // Sets a record expiring daysAhead days from today, or with no expiry when the
            // argument is null, and returns the warning text.
            SetLicRec(lic, new LicRec { Expiry = daysAhead.HasValue ? DateTime.Today.AddDays(daysAhead.Value) : null });
            return lic.WrnLicTxt();
        }

        Assert.Equal("License expires today!", Warning(0));
        Assert.Equal("License expires tomorrow", Warning(1));
        // The count is one more than the days between today and the expiry: 10 days ahead reads
        // "11 days", and DaysForExpired is 11.
        Assert.StartsWith("License expires in 11 days", Warning(10));
        Assert.Equal(11, lic.DaysForExpired);
        // Thirty days ahead falls outside the warning window, so the text is empty.
        Assert.Equal("", Warning(30));
        Assert.Equal("", Warning(null));
        // With no expiry there is neither a warning nor a day count.
        Assert.Null(lic.DaysForExpired);
    }

    [Fact]
    public void AutoLic_without_the_internet_ends_on_its_own_error_and_loads_nothing()
    {
        var lic = new AppLicMgt();

        // AutoLic returns its error text instead of throwing, and it does not load a record.
        Assert.Contains("Internet", lic.AutoLic());
        Assert.Null(lic.LicRec);
    }

    [Fact]
    public void The_licence_menu_opens_its_selector()
    {
        using var dialogs = new Dialogs();
        new AppLicMgt().Mgt("Filesaver");

        // nameof on the generic type gives "KubiSelector". The runtime type name carries a
        // generic-arity suffix, so the name is matched with StartsWith.
        Assert.Contains(dialogs.Seen, f => f.GetType().Name.StartsWith(nameof(KubiSelector<byte>)));
    }
}
