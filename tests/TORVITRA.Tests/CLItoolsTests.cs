/*
 * Checks the command-line helpers: packing an argument list into one string and back, reading the
 * command number from the first argument, and counting arguments against a minimum and a maximum.
 * ChkArgs runs with a Dialogs timer open. The timer closes any form the two refused counts open,
 * so they cannot block the thread, and the two accepted counts must open none.
 */
using TORVITRA.Core;
using Xunit;

namespace TORVITRA.Tests;

/// <summary>
/// The command-line rules the Launcher's commands rest on.
/// </summary>
public class CLItoolsTests
{
    [Fact]
    public void Packed_arguments_unpack_to_the_same_list_and_plain_ones_pass_through()
    {
        // A space, a wildcard and embedded quotes are the cases the packed form must carry intact.
        var args = new[] { "90905", @"C:\my folder", "*.txt", "a \"quoted\" one" };

        Assert.Equal(args, CLItools.ArgsDec(new[] { CLItools.ArgsEnc(args) }));
        // Arguments that are not one packed string come back unchanged.
        Assert.Equal(args, CLItools.ArgsDec(args));
        // No arguments unpack to null, while an empty list packs to "".
        Assert.Null(CLItools.ArgsDec(new string[0]));
        Assert.Equal("", CLItools.ArgsEnc(new string[0]));
    }

    [Fact]
    public void The_command_number_reads_the_six_digit_form_and_a_word_is_no_command()
    {
        // The leading zero of the six-digit form is dropped: "090905" reads as 90905.
        Assert.Equal(90905, CLItools.CLInum(new[] { "090905" }));
        Assert.Equal(0, CLItools.CLInum(new[] { "swap" }));
    }

    [Fact]
    public void ChkArgs_counts_the_command_and_allows_the_optional_count()
    {
        using var dialogs = new Dialogs();
        // The command itself counts as an argument. Five items meet the minimum of 5 and six the
        // maximum of 6, while four and seven fail.
        Assert.True(CLItools.ChkArgs(new[] { "90903", "a", "b", "c", "d" }, 5, 6));
        Assert.True(CLItools.ChkArgs(new[] { "90903", "a", "b", "c", "d", "true" }, 5, 6));
        Assert.Empty(dialogs.Seen);
        Assert.False(CLItools.ChkArgs(new[] { "90903", "a", "b", "c" }, 5, 6));
        Assert.False(CLItools.ChkArgs(new[] { "90903", "a", "b", "c", "d", "e", "f" }, 5, 6));
    }
}
