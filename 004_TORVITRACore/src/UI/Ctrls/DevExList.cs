/*
 * Wraps a DevExpress list box that belongs to a user control. It binds data sources and keeps the
 * column names read from each source. It also switches selection mode on key and mouse input
 * according to ShowSelection. Painting draws an optional border and takes its colors from the
 * parent form. Each change to the head, body or foot tooltip text rebuilds one shared SuperToolTip
 * and attaches it to the list.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using TORVITRA.Core.Generics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.Ctrls;

internal class DevExList
{
  private const SelectionMode SMO = SelectionMode.One;
  private const SelectionMode SMN = SelectionMode.None;
  internal Action<object> EnterPressed;
  private bool showBorder;
  private readonly UserControl Uctrl;
  private readonly SuperToolTip Stip = new();
  private readonly ToolTipTitleItem Head = new();
  private readonly ToolTipItem Body = new();
  private readonly ToolTipTitleItem Foot = new();
  private readonly ToolTipSeparatorItem ToolTipSeparatorItem = new();
  internal List<string> Columns = [];

  /// <summary>
  /// Handlers are subscribed once here, and the list is taken out of the tab order.
  /// </summary>
  internal DevExList(UserControl uctrl, BaseListBoxControl list)
  {
    List = list;
    Uctrl = uctrl;
    List.TabStop = false;
    List.Paint += List_Paint;
    List.KeyDown += (s, e) =>
    {
      // The setters below can switch selection to None, so any key press resets the mode from
      // ShowSelection before Enter is reported. EnterPressed receives this wrapper, not the list.
      List.SelectionMode = ShowSelection ? SMO : SMN;
      if (e.KeyCode == Keys.Return && EnterPressed != null)
      {
        EnterPressed(this);
      }
    };
    List.MouseDown += (s, e) => List.SelectionMode = ShowSelection ? SMO : SMN;
  }

  internal bool ShowBorder
  {
    get => showBorder;
    set
    {
      showBorder = value;
      // Refreshing the owning control makes Paint run again, so the border appears or disappears.
      Uctrl.Refresh();
    }
  }

  internal bool ShowSelection { get; set; }
  private BaseListBoxControl List { get; }
  internal int ColumnsCount => Columns.Count;
  internal int ItemsCount => List.ItemCount;

  internal object DataSource
  {
    get => List.DataSource;
    set
    {
      List.DataSource = value;
      // Columns is replaced on every assignment.
      Columns = value.GetColumnsFromDataSource("v", "c", "d");
    }
  }

  internal object C1 { set { List.SelectionMode = SMN; DataSource = value; } }

  internal object C2
  { set { List.SelectionMode = SMN; DataSource = value; List.ValueMember = Columns[0]; List.DisplayMember = Columns[1]; } }
  internal object C2Dict { set { List.SelectionMode = SMN; DataSource = value; List.ValueMember = Columns[0]; List.DisplayMember = Columns[1]; } }
  internal object C2Tupl { set { List.SelectionMode = SMN; DataSource = value; List.ValueMember = Columns[0]; List.DisplayMember = Columns[1]; } }
  internal object C3chk { set { List.SelectionMode = SMN; DataSource = value; } }

  internal void Refresh()
  {
    List.Refresh();
  }

  internal object Value
  {
    get => List.SelectedValue;
    // A null value sets mode None and clears the selection with default. Any other value sets mode
    // One and selects it, e.g. Value = 5 leaves mode One and SelectedValue 5.
    set => List.SelectedValue = (List.SelectionMode = value == null ? SMN : SMO) == SMN ? default : value;
  }

  internal int Index { get => List.SelectedIndex; set => List.SelectedIndex = value; }
  internal string TipTxtHead { get => Head.Text; set { Head.Text = value; TipShow(); } }
  internal string TipTxtBody { get => Body.Text; set { Body.Text = value; TipShow(); } }
  internal string TipTxtFoot { get => Foot.Text; set { Foot.Text = value; TipShow(); } }

  private void List_Paint(object sender, PaintEventArgs e)
  {
    if (ShowBorder)
    {
      ControlPaint.DrawBorder(e.Graphics, List.ClientRectangle, Color.Silver, ButtonBorderStyle.Solid);
    }

    // With no parent form, both the normal and selected backgrounds use ChkCorali and painting
    // stops.
    if (Uctrl.ParentForm == null)
    {
      List.Appearance.BackColor = ColorsTools.ChkCorali;
      List.AppearanceSelected.BackColor = ColorsTools.ChkCorali;
      return;
    }

    List.Appearance.BackColor = Uctrl.ParentForm.BackColor;
    // The selected color contrasts with the form: an FbgDarker form gets FbgMedium, and any other
    // form gets FbgDarker.
    List.AppearanceSelected.BackColor = Uctrl.ParentForm.BackColor == ColorsTools.FbgDarker
      ? ColorsTools.FbgMedium : ColorsTools.FbgDarker;
  }

  private void TipShow()
  {
    Stip.Items.Clear();
    // When the joined head and body text fails the nvs check, the items stay cleared and nothing
    // new is attached, so a footer alone never shows.
    if ((Head.Text + Body.Text).nvs())
    {
      return;
    }

    if (Head.Text.vs())
    {
      Stip.Items.Add(Head);
    }

    if (Body.Text.vs())
    {
      Body.LeftIndent = 6;
      Stip.Items.Add(Body);
    }

    if (Foot.Text.vs())
    {
      // The footer always follows a separator.
      Stip.Items.Add(ToolTipSeparatorItem);
      Stip.Items.Add(Foot);
    }

    Stip.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
    // Each call creates a new controller that shows the tip at once and keeps it open for 300000
    // ms.
    List.ToolTipController = new ToolTipController { InitialDelay = 0, AutoPopDelay = 300000 };
    List.SuperTip = Stip;
  }
}
