/*
 * Combo control that lists the databases attached to the server in ConnItems. ConnItems must be
 * set before Populate runs. Populate shows a fixed display for zero or one database and a dropdown
 * for more, and writes the chosen name back to ConnItems.Database. ChangeConn opens the connection
 * settings, repopulates and raises ConnChanged.
 */
using System;
using System.ComponentModel;
using System.Linq;
using TORVITRA.Core.ABC;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;

namespace TORVITRA.Core.SqlSrv;

[Category("TORVITRA")]
[DesignerCategory("Code")]
public sealed class KdbsCmb : Kcmb
{
    [Category("TORVITRA")]
    [DefaultValue(true)]
    public bool PopulateOnLoading { get; set; } = true;

    [Category("TORVITRA")] public event Action ConnChanged;

    public bool? IsSolo { get; private set; }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ConnItems ConnItems { get; set; }

    public KdbsCmb()
    {
        Load += OnLoad;

        if (DesignMode)
            Cedit.Properties.Buttons.Clear();
    }

    private void OnLoad(object sender, EventArgs e)
    {
        if (DesignMode) return;

        if (ConnItems != null && PopulateOnLoading)
            Populate("");
    }

    public void AddButton()
    {
        // The change handler is attached only when the button was actually added.
        if (AddButton(TxtTools.ToEn("Αλλαγή σύνδεσης", "Change connection")))
            Bklick += ChangeConn;
    }

    public void Populate(string dbn = "")
    {
        var dbs = SqlOpersTools.AttachedDBs(new ConnBuilder(ConnItems)).ToList();

        Solo.VisBorder = VisBorder;

        // IsSolo records the case: null when no database was found, true for a single fixed one,
        // false for a choice.
        switch (dbs.Count)
        {
            case 0:
                Solo.Value = null;
                ValueObj = Solo.Value;
                TabStop = false;
                Cedit.Visible = false;
                Solo.Visible = true;
                IsSolo = null;
                break;
            case 1:
                Solo.Value = dbs[0];
                ValueObj = dbs[0];
                ConnItems.Database = ValueStr;
                TabStop = false;
                Cedit.Visible = false;
                Solo.Visible = true;
                IsSolo = true;
                break;
            default:
                C1 = dbs;
                // A non-empty dbn takes precedence over the current database name. With dbs A and
                // B, dbn "" and Database "B", B is selected; if Database is "C", the first entry,
                // A, is used.
                var found = dbs.FirstOrDefault(x => StrTools.AreEqual(x, dbn.vs() ? dbn : ConnItems.Database));
                if (found == null) ValueObj = dbs.FirstOrDefault();
                else
                {
                    ValueObj = found;
                    Solo.Value = found;
                }

                // Writing the selection back keeps the connection pointing at the shown database.
                ConnItems.Database = ValueStr;
                TabStop = true;
                Cedit.Visible = true;
                Solo.Visible = false;
                IsSolo = false;
                break;
        }
    }

    private void ChangeConn()
    {
        var priDbn = ConnItems.Database;
        var stgs = new SqlSrvStgs { ConnItems = ConnItems, Passed = true, UseWD = false };
        (ParentForm as A01)?.VisOff();
        stgs.Shw();
        (ParentForm as A01)?.VisOn();
        // Nothing changes unless the dialog was confirmed with Connect and passed.
        if (!stgs.ConnectPressed || !stgs.Passed) return;
        ConnItems.Database = "SYS";
        // Passing the previous name reselects it if the new server lists it; otherwise the first
        // database is chosen.
        Populate(priDbn);
        ConnChanged?.Invoke();
    }
}
