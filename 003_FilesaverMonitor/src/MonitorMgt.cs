/*
 * Grid form that lists the monitor records held in AppTools.Smgt.Stgs.MonitorList. The grid reads
 * that list through RS on every requery. Each row's edit button opens MonitorEdit for that id and
 * hooks its Delete and Accept events to keep the grid current. New entry appends a record, saves,
 * and opens it for editing. The header menu can renumber Order by group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;

using TORVITRA.Core;
using TORVITRA.Core.Generics;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.UI.GridCtrls;
using TORVITRA.Core.UI.Selectors;
using static TORVITRA.Core.UI.Auxiliaries.Msgs;

namespace Filesaver.Monitor
  {
  internal sealed partial class MonitorMgt : A13
    {
    DevExGrid g;
    internal MonitorMgt()
      {
      InitializeComponent();
      ShowInTaskbar = false;
      }
    void MonitorMgt_Load( object sender, EventArgs e )
      {
      Text = AppsPubs.AppCaption;
      Img3 = true;
      HL = "Filesaver Monitor mgt";
      // RS is passed as a delegate, so each Requery reads the current MonitorList rather than a
      // snapshot.
      g = new (Kgrid)
        {
        RS = RS,
        ListCounter = L1,
        Locked = true
        };

      GKcolumn Id         = new ("Id", true);
      GKcolumn Tolerance  = new ("Tolerance", false) { HL = "Tolerance", Width=10 };
      GKcolumn On         = new ("On", false) { HL = "On", Width = 20 };
      GKcolumn Group      = new ("Group", false) { HL = "Group", Width = 60 };
      // The button column passes the row's id to SelColValue, which opens the editor for that
      // record.
      GKcolumn Edit       = new GKubi(g.Grid, SelColValue, col1: 1)
        {
        Tag = "TagColNoAutoRep",
        TipText = "Edit or delete",
        };
      GKcolumn Alias      = new ("Alias", false) { HL = "Alias" };
      GKcolumn Identifier = new ("Identifier", false) { HL = "Identifier", Width = 140 };
      GKcolumn ord        = new ("Order", false) { HL = "Ord", Width = 10 };
      GKcolumn Audits     = new ("WorkWDstr", false) { HL = "Audit", Width = 50 };
      g.SetUpGrid(new[] { Id, Tolerance, On, Group, Edit, Alias, Identifier, ord, Audits }, ord);
      g.ColFocus = Group;
      }
    void SelColValue( int id )
      {
      // The editor works on the instance stored in MonitorList, so copying its edits back on
      // Accept changes the stored settings.
      MonitorEdit frm = new ()
        {
        Rec = WSList.FirstOrDefault(x => x.Id == id)
        };
      // Delete removes the record by id, saves, closes the editor and refreshes the grid.
      frm.Delete += new Action<int>(i =>
      {
        AppTools.Smgt.Stgs.MonitorList.Remove(WSList.FirstOrDefault(w => w.Id == i));
        AppTools.Smgt.Save();
        frm.Close();
        g.Requery( GridFocusTo.SameIDorZero );
      });
      frm.Accept += new Action(() =>
      {
        g.Requery( GridFocusTo.SameIDorZero );
      });
      frm.Shw();
      }
    void Kneo_Klik( object sender, MouseEventArgs e )
      {
      // The new Id and Order are one above the values MinMaxOrDefault returns over the current
      // list.
      MonitorRec r = new ()
        {
        Id = WSList.MinMaxOrDefault(x => x.Id, true) + 1,
        Order  = WSList.MinMaxOrDefault(x => x.Order, true) + 1
        };
      // The record is added and saved before SelColValue runs, because SelColValue looks it up in
      // MonitorList by id.
      AppTools.Smgt.Stgs.MonitorList.Add(r);
      RequeryAndSave();
      SelColValue(r.Id);
      }
    void MonitorMgt_Img3Klik()
      {
      KubiSelector<byte>.Shw(new Dictionary<byte, string>
        {
        { 1, "Reorder by group" },
        }, Selector );
      }
    void Selector( byte id, string hl = "" )
      {
      switch ( id )
        {
        case 1:
          ReordByGrp();
          break;
        }
      }
    void ReordByGrp()
      {
      int i = 0;
      // Enabled records sort first, since descending order puts true before false. They are then
      // sorted by group and then by alias. The loop renumbers Order from 1, so three records get
      // 1, 2 and 3.
      var lst = AppTools.Smgt.Stgs.MonitorList
        .OrderByDescending(x => x.On)
        .ThenBy(x => x.Group)
        .ThenBy(x => x.Alias)
        .ToList();
      // ToList has already copied the order into lst, so clearing the stored list does not empty
      // lst.
      AppTools.Smgt.Stgs.MonitorList.Clear();
      foreach( var l in lst )
        {
        l.Order = ++i;
        AppTools.Smgt.Stgs.MonitorList.Add(l);
        }
      RequeryAndSave();
      }

    static IEnumerable<MonitorRec> WSList => AppTools.Smgt.Stgs.MonitorList;
    static IQueryable RS() => WSList.AsQueryable();
    void RequeryAndSave()
      {
      g.Requery( GridFocusTo.SameIDorZero );
      AppTools.Smgt.Save();
      }
    }
  }
