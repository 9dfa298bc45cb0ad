/*
 * Shows a borderless modal dialog for editing the SQL Server connection settings held in a
 * ConnItems object. ShowMe builds the form with the caller's ConnItems and save callback, and Load
 * copies that ConnItems into the text fields. The connect button checks the typed values, writes
 * them back into the same ConnItems and then raises the save callback. A toggle collapses the form
 * to the server field alone or expands it to show instance, user, password and prefix. The server
 * field can also be filled from a list of local names and addresses, or from a network search for
 * the typed instance.
 */
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.Selectors;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.UI.BaseForms;
using System;
using TORVITRA.Core.WinInfra;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Nets;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORVITRA.Core.SystemTools;

namespace TORVITRA.Core.SqlSrv
{
    public partial class SqlSrvStgs : F01
    {
        #region vars

        bool more;
        /// <summary>
        /// Set only by ShowMe; when true, Load makes the server field read-only, turns off the L3
        /// double-click and opens the form expanded.
        /// </summary>
        bool lockIp;

        /// <summary>
        /// Raised only after a successful check and after Frm2Settings, so the handler already sees
        /// the updated ConnItems.
        /// </summary>
        private event Action DoSave;

        /// <summary>
        /// Every assignment reruns SetMore, even with an unchanged value, so Load's More = lockIp
        /// also sets the starting height and tab stops.
        /// </summary>
        private bool More { get => more; set { more = value; SetMore(); } }

        /// <summary>
        /// Holds the picker entries for InstancesOpts and is never cleared, so each call appends
        /// them again; the Distinct before display hides the repeats.
        /// </summary>
        private readonly List<string> z = new List<string>();
        private static string InstancesSearchTxt { get => "Αναζήτηση SQL Servers στο τρέχον δίκτυο".ToEn("Search SQL Server instances within the current network"); }
        #endregion

        #region properties

        /// <summary>
        /// Starts from ShowMe's pass argument and turns true after a successful check; while it is
        /// true, the cancel button only closes the dialog.
        /// </summary>
        public bool Passed { get; set; }
        public bool ConnectPressed { get; private set; }
        public ConnItems ConnItems { get; set; }
        /// <summary>
        /// Built on the first InstancesOpts call and reused afterwards, so it keeps the server text
        /// as it was at that moment.
        /// </summary>
        List<string> IPs;

        public bool UseWD { get; set; } = true;
        #endregion

        #region constructor & load events

        public SqlSrvStgs()
        {
            InitializeComponent();
            ShowInTaskbar = false;
            // Enter runs the connect handler and Esc runs the cancel handler, through the Button
            // each Kubi exposes.
            AcceptButton = K2.Button;
            CancelButton = K1.Button;
            SqlServerTxt.EnterToNextCtrl = false;
        }

        /// <summary>
        /// The DeactivateClose value is saved, switched off while the modal dialog runs and put
        /// back afterwards. The tuple reports Passed (the incoming pass flag or a later successful
        /// check) and whether connect was pressed at all.
        /// </summary>
        public static (bool Passed, bool ConnectPressed) ShowMe(ConnItems connItems,Action doSave, bool pass = false, bool lockIP = false)
        {
            var deactivateCloseOld = WD.DeactivateClose;
            WD.DeactivateClose = false;
            WD.Cls(true);


            SqlSrvStgs frm = new SqlSrvStgs()
            {
                Passed = pass,
                lockIp = lockIP,
                ConnItems=connItems
            };
            
            // ConnItems is a class, so Frm2Settings changes the caller's own instance before this
            // callback runs.
            frm.DoSave += doSave;

            frm.ShowDialog(FormTools.ActiveForm(true));

            WD.DeactivateClose = deactivateCloseOld;
            WD.Shw("Αρχικοποίηση σύνδεσης".ToEn("Connection establishment"));

            return (frm.Passed, frm.ConnectPressed);
        }

        private void SqlServerFrm_Load(object sender, EventArgs e)
        {
            K1.ToolTip = "Ακύρωση και έξοδος".ToEn("Cancel & exit");
            K2.Value = TxtTools.ConnectTxt;
            K2.ToolTip = "Έλεγχος και αποθήκευση".ToEn("Check & save");

            L3.TipText = "Διαθέσιμες επιλογές".ToEn("Available options");
            L4.TipText = "Ορισμό Instance σε TORVITRA".ToEn("Set TORVITRA as Instance");
            L6.TipText = "Ορισμό User Name σε".ToEn("Set User Name") + " 'sa'";
            L7.TipText = "Ορισμό προεπιλεγμένου".ToEn("Set default") + " Password";
            L8.TipText = "Ορισμό DB prefix σε".ToEn("Set DB prefix") + " " + SqlPubs.DefDBprefix;

            Text = "Παράμετροι SQL Server".ToEn("SQL Server settings");
            L3.Klik = !lockIp;
            SqlServerTxt.ReadOnly = lockIp;
            More = lockIp;
            L1.Value = AppsPubs.AppCaption;
            L2.Value = Text;

            // ConnItems must be set before Load, because Settings2Frm reads its members directly;
            // ShowMe sets it in the object initializer.
            Settings2Frm();

            SqlServerTxt.SentToEnd(true);
        }
        #endregion
        private void SqlServerTxt_Enter(object sender, EventArgs e)
        {
            SqlServerTxt.SentToEnd(false);
        }

        private void InstanceTxt_Enter(object sender, EventArgs e)
        {
            InstanceTxt.SentToEnd(false);
        }

        private void UserNameTxt_Enter(object sender, EventArgs e)
        {
            UserNameTxt.SentToEnd(false);
        }

        private void PasswordTxt_Enter(object sender, EventArgs e)
        {
            PasswordTxt.SentToEnd(false);
        }

        private void DBprefixTxt_Enter(object sender, EventArgs e)
        {
            DBprefixTxt.SentToEnd(false);
        }

        private void L3_Dklik()
        {
            InstancesOpts();
        }

        #region actions

        private void L4_Dklik()
        {
            InstanceTxt.Value = "TORVITRA";
            InstanceTxt.Focus();
        }

        private void L6_Dklik()
        {
            UserNameTxt.Value = "sa";
            UserNameTxt.Focus();
        }

        private void L7_Dklik()
        {
            PasswordTxt.Value = EncDecTools.DecPub("FUVVYQyHiuvgtmkR9+SwDE==");
            PasswordTxt.Focus();
        }

        private void L8_Dklik()
        {
            DBprefixTxt.Value = SqlPubs.DefDBprefix;
            DBprefixTxt.Focus();
        }

        private void K1_Klik(object sender, MouseEventArgs e)
        {
            // Without a passed connection, cancelling calls WinTools.Quit instead of just closing
            // the dialog.
            if (Passed) { Close(); return; }
            WinInfra.WinTools.Quit(true,true);
        }

        private void K2_Klik(object sender, MouseEventArgs e)
        {

            // The form stays hidden while the check runs and is shown again only when the check
            // fails.
            Visible = false;

            ConnectPressed = true;

            // The check result is kept apart from Passed, so a dialog opened with pass=true keeps
            // that state if the check fails and Cancel then only closes the dialog.
            bool verified = SqlOpersTools.ServerVerify(
                new ConnItems
                {
                    ServerIp = SqlServerTxt.Value,
                    Instance = InstanceTxt.Value,
                    UserName = UserNameTxt.Value,
                    PassUnLk = PasswordTxt.Value,
                    DBprefix = DBprefixTxt.Value
                },
                true, false, UseWD);

            if (!verified)
            {
                WD.Cls(UseWD);
                Visible = true;
                SqlServerTxt.SentToEnd(true);
                return;
            }

            Passed = true;

            Frm2Settings();

            DoSave?.Invoke();

            Close();

        }

        private void K3_Klik(object sender, MouseEventArgs e)
        {
            // Focus moves to the always-visible server field first, so it is not left in a field
            // that collapsing would hide.
            SqlServerTxt.Focus();
            More = !More;
        }
        #endregion

        #region methods

        private void Settings2Frm()
        {
            SqlServerTxt.Value = ConnItems.ServerIp;
            InstanceTxt.Value = ConnItems.Instance;
            UserNameTxt.Value = ConnItems.UserName;
            PasswordTxt.Value = ConnItems.PassUnLk;
            DBprefixTxt.Value = ConnItems.DBprefix;
        }


        private void Frm2Settings()
        {
            ConnItems.ServerIp = SqlServerTxt.Value;
            ConnItems.Instance = InstanceTxt.Value;
            ConnItems.UserName = UserNameTxt.Value;
            ConnItems.PassUnLk = PasswordTxt.Value;
            ConnItems.DBprefix = DBprefixTxt.Value;
        }


        private void SetMore()
        {
            // For example, collapsed gives 184 and K3.Top 156; expanded gives 400 and K3.Top 372.
            Height = More ? 400 : 184;
            K3.Top = Height - 28;

            // The lowest of these fields starts at y=196, below the collapsed height of 184, so
            // while collapsed they are also taken out of the tab order.
            InstanceTxt.TabStop = More;
            UserNameTxt.TabStop = More;
            PasswordTxt.TabStop = More;
            DBprefixTxt.TabStop = More;

            K3.ToolTip = (More ? "Βασικές".ToEn("Basic") : "Περισσότερες".ToEn("More")) + " " + "περίμετροι".ToEn("settings");
            Invalidate();
            API.Delay(100);
        }

        #endregion

        #region Get SQL Instances


        private void InstancesOpts()
        {
            if (IPs == null)
            {
                // The list starts with the current server text and the PC name, then adds this
                // PC's IPv4 addresses; it is sorted later in this method.
                IPs = new List<string>() { SqlServerTxt.Value, SysIdentity.PcName };
                IPs.AddRange(NetTools.IPsv4thisPC);
            }

            z.Add(InstancesSearchTxt);

            z.AddRange(IPs.OrderBy(x => x));

            // Choosing the search entry starts a network search; any other entry goes straight
            // into the server field.
            KubiSelector<string>.Shw(z.Distinct(), (i, h) =>
            {
                if (i == InstancesSearchTxt)
                    InstancesSearch();
                else
                    SqlServerTxt.Value = i;
            }, L3.TipText);



            SqlServerTxt.SentToEnd(true);
        }

        private void InstancesSearch()
        {

            List<string> ips = new List<string>();

            // While the search runs, every control that could start another action is locked or
            // hidden, and the field widens to 460 to fit the progress text.
            SqlServerTxt.ReadOnly = true;

            SqlServerTxt.Width = 460;

            L3.Klik = false;
            K1.Visible = false;
            K2.Visible = false;
            K3.Visible = false;

            SqlServerTxt.Value = "Αναζήτηση".ToEn("Searching") + " SQL Servers " + "με".ToEn("with") + " instance " + InstanceTxt.Value + " ...";
            SqlServerTxt.SentToEnd(true);
            // DoEvents lets the progress text paint before the search call runs on the UI thread.
            Application.DoEvents();

            // Each result is stored as "server\instance"; the selector callback keeps only the
            // part before the backslash, GetArg(i, 1, "\\").
            ips.AddRange(SqlTools.InstancesOfSQLServers(InstanceTxt.Value).Select(s => s + "\\" + InstanceTxt.Value));


            KubiSelector<string>.Shw(ips.Distinct(), (i, h) =>
            {
                SqlServerTxt.Value = StrTools.GetArg(i, 1, "\\");
            }, L3.TipText);


            // The restored width of 381 and the restored visibility are applied in one layout
            // pass.
            SuspendLayout();
            SqlServerTxt.ReadOnly = false;
            SqlServerTxt.Width = 381;
            L3.Klik = true;
            K1.Visible = true;
            K2.Visible = true;
            K3.Visible = true;
            ResumeLayout();
        }
        #endregion
    }
}
