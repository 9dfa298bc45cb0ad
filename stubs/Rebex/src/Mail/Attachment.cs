// Stands in for Rebex.Mail.Attachment and AttachmentCollection (Rebex.Mail), written from their callers in TORVITRA.Core
// (Mails/Pop3/Pop3Rebex.cs); the attachment is a MimeKit entity of the message.
using System.Collections.ObjectModel;
using System.IO;
using MimeKit;

namespace Rebex.Mail;

/// <summary>
/// One attachment of a mail message: a file part, or a whole mail attached to it.
/// </summary>
public class Attachment
{
    private readonly MimeEntity entity;

    internal Attachment(MimeEntity entity)
    {
        this.entity = entity;
    }

    /// <summary>
    /// The file name the sender gave the attachment ("" when it has none).
    /// </summary>
    public string FileName
        => entity switch
        {
            MimePart part => part.FileName ?? "",
            _ => entity.ContentDisposition?.FileName ?? entity.ContentType?.Name ?? ""
        };

    /// <summary>
    /// Writes the attachment's content, decoded, to the file <paramref name="path"/> (replacing it).
    /// </summary>
    public void Save(string path)
    {
        using var stream = File.Create(path);
        switch (entity)
        {
            case MimePart part:
                part.Content?.DecodeTo(stream);
                break;
            case MessagePart message:
                message.Message?.WriteTo(stream);
                break;
            default:
                entity.WriteTo(stream, true);
                break;
        }
    }
}

/// <summary>
/// The attachments of a mail message.
/// </summary>
public class AttachmentCollection : Collection<Attachment>
{
}
