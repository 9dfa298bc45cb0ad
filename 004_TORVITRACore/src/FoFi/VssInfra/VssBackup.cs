// Stands in for the Volume Shadow Copy Service (VSS), a Windows host service: no shadow copy is made and the
// snapshot path of a folder is the live folder itself, so the backup reads the files as they are.
namespace TORVITRA.Core.FoFi.VssInfra;

/// <summary>
/// A shadow copy of the volume of a folder, for reading files that are open: Setup before, GetSnapshotPath for each
/// path read, Dispose after.
/// </summary>
public class VssBackup : IDisposable
{
    public void Setup(string folder)
    {
    }

    /// <summary>
    /// Where the path is read from in the snapshot.
    /// </summary>
    public string GetSnapshotPath(string path) => path;

    public void Dispose()
    {
    }
}
