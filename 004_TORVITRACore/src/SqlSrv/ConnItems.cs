using System.Xml.Serialization;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.Generics;

namespace TORVITRA.Core.SqlSrv;

/// <summary>
/// What a connection to a SQL Server is made of.
/// </summary>
public class ConnItems : IClonos<ConnItems>
{
    private string pass;

    /// <summary>
    /// The server's address: its name or IP.
    /// </summary>
    public string ServerIp { get; set; }

    /// <summary>
    /// The named instance of SQL Server on the server; none (or MSSQLSERVER) is the default instance.
    /// </summary>
    public string Instance { get; set; }

    /// <summary>
    /// The server, with its instance when there is one (server\instance).
    /// </summary>
    [XmlIgnore]
    public string ServerName => VsX.vs(Instance) && !Instance.AreEqual("MSSQLSERVER") ? ServerIp + "\\" + Instance : ServerIp;

    public string Database { get; set; }

    /// <summary>
    /// No user name means the Windows account of the program (integrated security).
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// The password as kept in the settings: encrypted with EncPub when written, decrypted with DecPub when read.
    /// A value that can't be decrypted leaves no password.
    /// </summary>
    public string Password
    {
        get => VsX.vs(pass) ? pass.EncPub() : pass;
        set => pass = VsX.vs(value) ? value.DecPub() : value;
    }

    /// <summary>
    /// The password as text (unlocked); it is encrypted only when Password is read.
    /// </summary>
    [XmlIgnore]
    public string PassUnLk
    {
        get => pass;
        set => pass = value;
    }

    /// <summary>
    /// The password as text.
    /// </summary>
    [XmlIgnore]
    public string PwdToStr => PassUnLk;

    /// <summary>
    /// The prefix of the application's database names on the server.
    /// </summary>
    public string DBprefix { get; set; }

    /// <summary>
    /// The database's name on the server: the prefix and the database (ABC + SYS = ABCSYS).
    /// </summary>
    [XmlIgnore]
    public string DBFullNa => DBprefix + Database;

    public ConnItems Clonos() => (ConnItems)MemberwiseClone();
}
