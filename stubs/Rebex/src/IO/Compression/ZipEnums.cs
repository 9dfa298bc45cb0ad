// Stands in for Rebex ZIP (Rebex.Zip), written from its caller in TORVITRA.Core (Zips/ZipRebex.cs).
namespace Rebex.IO.Compression
{
    /// <summary>
    /// How an archive file is opened.
    /// </summary>
    public enum ArchiveOpenMode
    {
        /// <summary>
        /// The archive must exist; what is added goes with what it holds.
        /// </summary>
        Open,

        /// <summary>
        /// As Open, and a new archive when there is none.
        /// </summary>
        OpenOrCreate,

        /// <summary>
        /// A new archive, in the place of one that exists.
        /// </summary>
        Create,

        /// <summary>
        /// A new archive; one that exists is an error.
        /// </summary>
        CreateNew
    }

    /// <summary>
    /// How the entries added are encrypted (when there is a password).
    /// </summary>
    public enum EncryptionAlgorithm
    {
        None,
        Zip20,
        Aes128,
        Aes256
    }
}

namespace Rebex.IO
{
    /// <summary>
    /// What happens to a file that is already at the target.
    /// </summary>
    public enum ActionOnExistingFiles
    {
        ThrowException,
        OverwriteAll,
        SkipAll
    }
}
