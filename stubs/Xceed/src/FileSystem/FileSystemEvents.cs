// Stands in for Xceed Zip for .NET (Xceed.FileSystem), written from its callers in TORVITRA.Core (Zips/ZipXceed.cs).
using System;

namespace Xceed.FileSystem;

/// <summary>
/// The events raised while items are processed; a handler of ItemException can skip the failing item.
/// </summary>
public class FileSystemEvents
{
    /// <summary>
    /// An item (a file or folder being added, copied or extracted) has failed.
    /// </summary>
    public event EventHandler<ItemExceptionEventArgs> ItemException;

    /// <summary>
    /// Tells the handlers of these events about the failure; true when one of them chose to skip the item, false
    /// when the exception has to go on to the caller.
    /// </summary>
    internal static bool Skips(FileSystemEvents events, object sender, Exception exception)
    {
        var handler = events?.ItemException;
        if (handler == null) return false;

        var args = new ItemExceptionEventArgs(exception);
        handler(sender, args);
        return args.Action == ItemExceptionAction.Ignore;
    }

    /// <summary>
    /// Does the work for one item; an exception is handed to ItemException and thrown on unless skipped.
    /// </summary>
    internal static void Guard(FileSystemEvents events, object sender, Action work)
    {
        try
        {
            work();
        }
        catch (Exception ex)
        {
            if (!Skips(events, sender, ex)) throw;
        }
    }
}

/// <summary>
/// What happens to an item whose processing failed.
/// </summary>
public enum ItemExceptionAction
{
    /// <summary>
    /// The exception goes on to the caller (the default).
    /// </summary>
    Abort = 0,

    /// <summary>
    /// The item is skipped and the work goes on.
    /// </summary>
    Ignore = 1
}

/// <summary>
/// The failure of one item.
/// </summary>
public class ItemExceptionEventArgs : EventArgs
{
    internal ItemExceptionEventArgs(Exception exception) => Exception = exception;

    public Exception Exception { get; }

    public ItemExceptionAction Action { get; set; } = ItemExceptionAction.Abort;
}
