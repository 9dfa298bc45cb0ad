/*
 * Static helpers open a Niner list editor set up for plain text, mail addresses, application paths
 * or folders, and return its data. Each helper loads the data and builds the extra options in
 * BefOptOpened from the current count of non-empty entries. It maps the picked option id in
 * AddOnOptsSelector and hooks KlikR for a per-entry action. All handlers are wired before Shw, and
 * the list is read right after Shw returns. NinerRec is a plain id and value pair.
 */
using DevExpress.XtraEditors;
using Ookii.Dialogs;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Generics;
using TORVITRA.Core.Mails;
using TORVITRA.Core.UI.Selectors;
using TORVITRA.Core.WinInfra;
using static TORVITRA.Core.UI.Auxiliaries.Msgs;
using TORVITRA.Core.FoFi;

namespace TORVITRA.Core.UI.Niner
{
  public static class NinerTools
  {
    public static List<string> AsTxt(IEnumerable<string> strs, string hLabel = "", Action<Niner> BefOptOpened = null, Action<Niner, int> AddOnOptsSelector = null)
    {
      var n = new Niner { HL = hLabel, ShowKR = false };
      n.SetData(strs);
      // Caller-supplied handlers are added as given; a null delegate leaves the event unchanged.
      n.BefOptOpened += BefOptOpened;
      n.AddOnOptsSelector += AddOnOptsSelector;
      n.Shw();
      return n.GetDataList();
    }

    public static IEnumerable<string> AsMails(IEnumerable<string> mails, string hLabel = null, Action<int, List<string>> opt = null)
    {
      var n = new Niner
      {
        HL = hLabel,
        KRtipText = "Check mail address",
        Obfuscate = true
      };
      n.SetData(mails);
      // The options are rebuilt each time the menu opens, so they follow entries added or removed
      // since the last opening.
      n.BefOptOpened += _ =>
      {
        n.AddOnOpts.Clear();
        if (n.CountWOempty > 0)
        {
          n.AddOnOpts.Add(1, "Mail" + (n.CountWOempty == 1 ? "" : "s") + " checker");
          n.AddOnOpts.Add(21, "Send test mail to recipient" + (n.CountWOempty == 1 ? "" : "s"));

          // AddOnOpts always has items at this point, so the entry with id 100 and null text is
          // added whenever at least one non-empty entry exists.
          if (n.AddOnOpts.Any())
            n.AddOnOpts.Add(100, null);
        }
      };
      n.AddOnOptsSelector += (_, i) =>
      {
        // The list is read at selection time, so the check sees the current edits, not the data
        // first loaded.
        var (data, opt1) = (n.GetDataList(), 1);
        // Only id 1 is handled here; any other id, including 21, goes to the caller's opt callback
        // with a fresh list. When opt is null, that id does nothing.
        if (i == opt1)
          MailTools.MailsCheck(data, true, true, true);
        else
          opt?.Invoke(i, n.GetDataList());
      };

      n.KlikR += mail =>
      {
        // An empty entry gets a not-found message and no validity check; both paths return the
        // default tuple, so the entry is left as it was.
        if (mail.nvs()) 
        {
          Msgs.Mbox(TxtTools.NotFoundTxt(TxtTools.ToEn("παραλήπτες", "Recipients"), true));
          return default;
        }
        var isValidMail = MailTools.IsValidMail(mail);

        Msgs.Mbox(isValidMail ? "Mail is valid" : "Mail is invalid",
            isValidMail
          ? MessageBoxIcon.Information
          : MessageBoxIcon.Warning);
        return default;
      };
      n.Shw();
      return n.GetDataList();
    }

    public static List<string> AsApps(IEnumerable<string> apps, string hLabel = null, string helpTxt = "")
    {
      var n = new Niner
      {
        HL = hLabel,
        HT = helpTxt,
        KlikLOnAdd = true
      };
      // The help icon and its tip are shown only when help text was given.
      if (helpTxt.vs())
      {
        n.Img1 = true;
        n.ImgTip1 = TxtTools.HelpTxt;
      }
      n.SetData(apps);
      n.BefOptOpened += _ =>
      {
        n.AddOnOpts.Clear();
        if (n.CountWOempty > 0)
          n.AddOnOpts.Add(1, "App" + (n.CountWOempty == 1 ? "" : "s") + " checker");
      };
      n.AddOnOptsSelector += (_, i) =>
      {
        var (data, opt1) = (n.GetDataList(), 1);
        if (i == opt1)
          FoFi.Fi.FiChecker(data, true, true, true);
      };

      n.KlikR += _ =>
      {
        VistaOpenFileDialog dlg = new()
        {
          CheckFileExists = true,
          InitialDirectory = SysFoFi.FoDesktop,
          Filter = "Apps | *.exe;*.cmd;.bat",
          Title = hLabel
        };
        using (dlg)
        {
          // On OK the tuple carries true and the chosen file path; on cancel the default tuple is
          // returned.
          return dlg.ShowDialog() == DialogResult.OK
                 ? (true, dlg.FileName)
                 : default;
        }
      };
      n.Shw();
      return n.GetDataList();
    }

    public static List<string> AsFolders(IEnumerable<string> folders, string hLabel = "", bool showSpecialFos = false, string helpTxt = "")
    {
      var n = new Niner
      {
        HL         = hLabel,
        HT         = helpTxt,
        KRtipText  = TxtTools.OptionTxt,
        KlikLOnAdd = true
      };
      if (helpTxt.vs())
      {
        n.Img1 = true;
        n.ImgTip1 = TxtTools.HelpTxt;
      }
      n.SetData(folders);
      n.BefOptOpened += _ =>
      {
        n.AddOnOpts.Clear();

        // Options depend on the count: the explorer needs at least two folders, while checking and
        // statistics need one. The special-folder entries need the showSpecialFos flag and an OS
        // major version of 6 or higher.
        int count = n.CountWOempty;
        var strCount = TxtTools.ToEn(count == 1 ? "φακέλου" : "φακέλων", "folder" + (count == 1 ? "" : "s"));
        {
          if (count > 1)
            n.AddOnOpts.Add(1, TxtTools.ToEn("Εξερεύνηση φακέλων", "Folders explorer"));
          if (count > 0)
            n.AddOnOpts.Add(2, TxtTools.ToEn("Έλεγχος " + strCount, "Checker " + strCount));
          if (showSpecialFos && Environment.OSVersion.Version.Major >= 6)
          {
            n.AddOnOpts.Add(3, TxtTools.ToEn("Προσθήκη ειδικών φακέλων του ", "Append special folders of ") + " " + WinUsersTools.UserName);
            n.AddOnOpts.Add(4, TxtTools.ToEn("Προσθήκη ειδικών φακέλων διαφορετικού χρήστη", "Append special folders different user"));
          }
          if (count > 0)
            n.AddOnOpts.Add(5, TxtTools.ToEn("Στατιστικά " + strCount, "Stat of " + strCount));
          // The entry with id 100 and null text is appended only when some other option was added.
          if (n.AddOnOpts.Any())
            n.AddOnOpts.Add(100, null);
        }
      };
      n.AddOnOptsSelector += (_, i) =>
      {
        switch (i)
        {
          case 1:

            var notExistsDirList = new System.Text.StringBuilder();

            // Existing folders are opened one by one. Missing ones are gathered one per line, then
            // split on CRLF and passed to FoChecker together after the loop.
            foreach (var item in n.GetDataList())
            {
              if (Fo.Exists(item))
                API.OpenAny(item);
              else
                notExistsDirList.AppendLine(item);
            }
            if (notExistsDirList.Length > 0)
              notExistsDirList.ToStr().TrimxNLsEnd().Splt("\r\n").FoChecker(true, false, true);
            break;
          case 2:
            n.GetDataList().FoChecker(true, true, true);
            break;
          case 3:
            // Option 3 passes false and option 4 passes true to SpecialFolders, and the result is
            // appended to the current list.
            n.AppendData(FoFi.Fo.SpecialFolders(false));
            break;
          case 4:
            n.AppendData(FoFi.Fo.SpecialFolders(true));
            break;
          case 5:
            n.GetDataList().FoldersStat(true);
            break;
        }
      };

      n.KlikR += KlikJ;

      n.Shw();

      // Every returned folder passes through Fo.FoFixer first, so the caller gets normalized paths
      // rather than the raw text.
      return n.GetDataList().Select(f => Fo.FoFixer(f, true, false)).ToList();

      (bool, string) KlikJ(string fo)
      {
        // An empty entry returns the default tuple at once, with no selector shown.
        if (fo.nvs())
          return pl(1);

        Dictionary<byte, string> relpac = new()
        {
          { 1, fo.vs()
                  ? TxtTools.ToEn("Αντικατάσταση φακέλου", "Replace folder")
                  : TxtTools.ToEn("Πρόσθεση φακέλου", "Add folder") },
          { 2, TxtTools.ToEn("Έλεγχος φακέλου", "Check folder") },
          { 3, TxtTools.ToEn("Άνοιξε φακέλου", "Open folder") }
        };

        // The entry is resolved through FolderByVolumeLabel before the existence check, and the
        // resolved path is what checks and opens use.
        fo = fo.FolderByVolumeLabel();
        bool existsFo = Fo.Exists(fo);

        (bool, string) tpl = default;

        // tpl stays default unless a choice is made, since only the selection callback assigns it.
        KubiSelector<byte>.Shw(relpac, (i, _) => tpl = pl(i, fo, existsFo), hl: existsFo ? fo : TxtTools.FolderNotFoundTxt(fo, false));

        return tpl;
      }

      static (bool, string) pl(byte opt, string fo = null, bool exists = false)
      {
        // Option 1 matches no case and returns the default tuple; option 2 reports whether the
        // folder exists, and option 3 opens it.
        switch (opt)
        {
          case 2:

            Msgs.Mbox(exists ? TxtTools.FolderFoundTxt(fo) : TxtTools.FolderNotFoundTxt(fo, true),
                exists
                ? MessageBoxIcon.Information
                : MessageBoxIcon.Warning);
            break;
          case 3:
            API.OpenAny(fo);
            break;
        }
        return default;
      }
    }
  }

  public class NinerRec
  {
    public int Id
    {
      set;
      get;
    }

    public string Val
    {
      set;
      get;
    }
  }
}
