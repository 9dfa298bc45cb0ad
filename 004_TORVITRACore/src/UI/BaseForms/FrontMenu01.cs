/*
 * Builds a menu screen of forty tiles set in a four-column grid and leaves filling and handling
 * them to subclasses. On load the tiles are gathered in numeric order and each click is routed to
 * ExecFunc. LoadAmenuItems then lets a subclass fill AmenuItems, and each entry sets one tile's
 * caption, visibility and enabled state.
 */
using System;
using TORVITRA.Core.UI.Ctrls;
using System.Collections.Generic;
using System.Linq;

namespace TORVITRA.Core.UI.BaseForms
{
    public partial class FrontMenu01:A11
    {
        /// <summary>
        /// Holds K01 to K40 in that order, so index i is tile number i + 1.
        /// </summary>
        private readonly List<Kubi> ks = new List<Kubi>();
        protected readonly List<AmenuItem> AmenuItems = new List<AmenuItem>();

        protected string ML
        {
            set => MainLbl.Text = value;
        }

        protected FrontMenu01()
        {
            InitializeComponent();
            this.GridControlInit();
        }

        private void AmenuMain_Load(object sender, EventArgs e)
        {
            ks.Add(K01); 
            ks.Add(K02); 
            ks.Add(K03); 
            ks.Add(K04); 
            ks.Add(K05); 
            ks.Add(K06);
            ks.Add(K07); 
            ks.Add(K08); 
            ks.Add(K09); 
            ks.Add(K10); 
            ks.Add(K11); 
            ks.Add(K12);
            ks.Add(K13); 
            ks.Add(K14); 
            ks.Add(K15); 
            ks.Add(K16); 
            ks.Add(K17); 
            ks.Add(K18);
            ks.Add(K19); 
            ks.Add(K20); 
            ks.Add(K21); 
            ks.Add(K22); 
            ks.Add(K23); 
            ks.Add(K24);
            ks.Add(K25);
            ks.Add(K26);
            ks.Add(K27);
            ks.Add(K28);
            ks.Add(K29);
            ks.Add(K30);
            ks.Add(K31);
            ks.Add(K32);
            ks.Add(K33);
            ks.Add(K34);
            ks.Add(K35);
            ks.Add(K36);
            ks.Add(K37);
            ks.Add(K38);
            ks.Add(K39);
            ks.Add(K40);

            // Each tile's TabIndex equals its number, 1 to 40, so ExecFunc receives the same
            // number that Pos uses.
            foreach (var k in ks.Where(x=>x != null))
                k.Klik += (s, a) => { ExecFunc((byte)k.TabIndex); };

            LoadAmenuItems();
            foreach (var k in AmenuItems)
            {
                // Pos is 1-based: Pos 1 maps to ks[0], which is K01. A Pos outside 1 to 40 throws.
                var i = k.Pos - 1;
                ks[i].Value = k.Cap;
                // Atr 0 hides the tile, Atr 1 shows it disabled, and Atr 2 or more shows it
                // enabled.
                ks[i].Visible = k.Atr > 0;
                ks[i].Enabled = k.Atr > 1;
            }
        }

        protected virtual void LoadAmenuItems() {}

        protected virtual void ExecFunc(byte k) { TORVITRALogoPic.Focus();}

        private void TORVITRALogoPic_Click(object sender, EventArgs e) => AppsTools.WebSiteOpen();
    }
}
