using TORVITRA.Core.ABC;
using TORVITRA.Core.UI.BaseForms;
using System;
using System.Windows.Forms;

namespace TORVITRA.Core.WCF.AppSrvs
{
    /// <summary>
    /// The settings of the application server's engine: the account the clients log on with and whether it works
    /// over a slow link. The SQL Server it serves is shown, not edited.
    /// </summary>
    public partial class AppSrvEngineStgs : F01
    {
        #region properties

        /// <summary>
        /// Set only by Accept; any other way of closing leaves it false, so the caller keeps its values.
        /// </summary>
        public bool OkPressed { get; private set; }

        public string SqlSrvIp { get => SqlSrvIpTxt.Value; set => SqlSrvIpTxt.Value = value; }

        public string AppSrvUser { get => AppSrvUserTxt.Value; set => AppSrvUserTxt.Value = value; }

        public string AppSrvPwd { get => AppSrvPwdTxt.Value; set => AppSrvPwdTxt.Value = value; }

        public bool LowBandwidth { get => LowBandwidthCk.Value; set => LowBandwidthCk.Value = value; }
        #endregion

        #region constructor & load events

        public AppSrvEngineStgs()
        {
            InitializeComponent();
            ShowInTaskbar = false;
            AcceptButton = K2.Button;
            CancelButton = K1.Button;
            AppSrvPwdTxt.EnterToNextCtrl = false;
        }

        private void AppSrvEngineStgs_Load(object sender, EventArgs e)
        {
            Text = ("Παράμετροι " + AppsPubs.AppSrvWSdisplayName).ToEn(AppsPubs.AppSrvWSdisplayName + " settings");
            L1.Value = AppsPubs.AppCaption;
            L2.Value = Text;
            L3.Value = "SQL Server";
            L4.Value = TxtTools.UserNameTxt;
            L5.Value = TxtTools.PasswordTxt;
            L6.Value = "Χαμηλό εύρος ζώνης".ToEn("Low bandwidth");
            L6.TipText = "Λιγότερα δεδομένα ανά κλήση, για αργές συνδέσεις".ToEn("Less data per call, for slow links");
            K1.ToolTip = "Ακύρωση και έξοδος".ToEn("Cancel & exit");
            K2.Value = TxtTools.AcceptTxt;
            K2.ToolTip = "Αποθήκευση".ToEn("Save");
            SqlSrvIpTxt.ReadOnly = true;
            SqlSrvIpTxt.TabStop = false;
        }

        private void AppSrvEngineStgs_Shown(object sender, EventArgs e)
        {
            AppSrvUserTxt.SentToEnd(true);
        }
        #endregion

        #region actions

        private void K1_Klik(object sender, MouseEventArgs e)
        {
            Close();
        }

        private void K2_Klik(object sender, MouseEventArgs e)
        {
            OkPressed = true;
            Close();
        }

        /// <summary>
        /// Low bandwidth is switched off and not offered.
        /// </summary>
        public void LowBandwidthOff()
        {
            LowBandwidth = false;
            LowBandwidthCk.Visible = false;
            L6.Visible = false;
        }
        #endregion
    }
}
