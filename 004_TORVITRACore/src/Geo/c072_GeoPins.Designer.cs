using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Excel;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORVITRA.Core.Geo
{
	public sealed class GeoPins : F01
	{
		#region Constructors

		public GeoPins()
		{
			InitializeComponent();
		}

		#endregion Constructors

		#region Fields

		private const byte DefZoom = 11;

		private const double DefLatitude = 37.9073665814549;

		private const double DefLongitude = 21.6622924804688;

		private const GMarkerGoogleType DefMarkType = GMarkerGoogleType.yellow;

		private readonly List<GeoMarkRec> GeoMarks = new List<GeoMarkRec>();

		private readonly GMapOverlay Overlay = new GMapOverlay("Overlay");

		private IContainer components;

		private GMapControl Map;

		private Label HLmap;

		private int MakrNum;

		private bool NowMoving;

        private string mapHL;

	    private Image logoImage;

        #endregion Fields


        #region Properties

        public string HL { get; set; }

        public string ExcelFi { get; set; }

        public string MapHL
        {
            get { return mapHL; }
            set
            {
                mapHL = value;
                HLmap.Visible = value.vs();
                if (value.vs())
                {
                    HLmap.Text = value;
                }
            }
        }

        public Image LogoImage
        {
            get { return logoImage; }
            set
            {
                logoImage = value;
                Img.Visible = value.vs();
                if (value != null)
                {
                    Img.Image = value;
                }
            }
        }

        #endregion Properties


		#region Methods

		private void GeoPins_Load(object sender, EventArgs e)
		{
			if (ExcelFi.nvs())
			{
				ExcelFi = $@"{SysFoFi.ExeFo ?? ""}GeoPins.xls";
			}

			Init();
			LoadMarks();
			UpdText();
		}

		private void GeoPins_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveMarks();
		}

		private void GeoPins_FormClosed(object sender, FormClosedEventArgs e)
		{
			GMaps.Instance.MemoryCache.Dispose();
		}

		private void Map_OnMapDrag()
		{
			UpdText();
		}

		private void Map_OnMapZoomChanged()
		{
			UpdText();
		}

		private void Map_OnMarkerEnter(GMapMarker item)
		{
			MakrNum = item.Tag.ToInt();
			UpdText();
		}

		private void Map_OnMarkerLeave(GMapMarker item)
		{
			MakrNum = 0;
			UpdText();
		}

		private void Map_MouseClick(object sender, MouseEventArgs e)
		{
			OpenMgtForm(sender, e);
		}

		private void Map_OnMapDoubleClick(PointLatLng pointClick, MouseEventArgs e)
		{
			Map.Enabled = false;

			var adviceAnswer = Msgs.MbYesNo((string)("(Ναι) Εξαγωγή ως PDF\r\n\r\n"
												   + "(Όχι) Εκτύπωση").ToEn("(Yes) Export to PDF\r\n\r\n"
				                                                            + "(No) Print"),
			                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
			                                MessageBoxDefaultButton.Button1);
			switch (adviceAnswer)
			{
				case DialogResult.Yes:
					ExportFormToPDF(MapHL);
					break;
				case DialogResult.No:
					PrintForm();
					break;
			}

			Map.Enabled = true;
		}

		#region Map

		private void Init()
		{
			GMaps.Instance.Mode = AccessMode.ServerAndCache;
			Map.MapProvider = GMapProviders.GoogleHybridMap;
			Map.Position = new PointLatLng(DefLatitude, DefLongitude);
			Map.DragButton = MouseButtons.Left;
			Map.MouseWheelZoomType = MouseWheelZoomType.MousePositionAndCenter;
			Map.ShowTileGridLines = false;
			Map.CanDragMap = true;
			Map.AutoScroll = true;
			Map.ShowCenter = false;

			Map.MinZoom = 5;
			Map.MaxZoom = 20;
			Map.Zoom = DefZoom;

			if (MapHL.nvs() && LogoImage.nvs())
			{
				Map.Dock = DockStyle.Fill;
			}
		}

		#endregion Map

		#region LoadSave

		private void LoadMarks()
		{
			if (!Fi.Exists(ExcelFi))
			{
				return;
			}

			using (var excel = new Excel.Excel {Filename = ExcelFi})
			{
				excel.Init();
				var r = 0;
				while (++r < 999)
				{
					if (!excel[r, 1].IsInt())
					{
						continue;
					}

					if (excel[r, 1] == 0)
					{
						if (excel[r, 2].IsByte())
						{
							// ReSharper disable once PossibleInvalidOperationException
							Map.Zoom = excel[r, 2].NumericValue;
						}
						else
						{
							Map.Zoom = DefZoom;
						}

						if (excel[r, 3].IsDouble() && excel[r, 4].IsDouble())
						{
							// ReSharper disable once PossibleInvalidOperationException
							Map.Position = new PointLatLng(excel[r, 3].NumericValue, excel[r, 4].NumericValue);
						}
						else
						{
							Map.Position = new PointLatLng(DefLatitude, DefLongitude);
						}
					}
					else if (excel[r, 2].IsByte() && excel[r, 3].IsDouble() && excel[r, 4].IsDouble())
					{
						// ReSharper disable once PossibleInvalidOperationException
						AddMark(excel[r, 1].NumericValue.ToInt(), (GMarkerGoogleType)(int)excel[r, 2].NumericValue,
						        new PointLatLng(excel[r, 3].NumericValue, excel[r, 4].NumericValue), excel[r, 5].TextValue);
					}
				}
			}
		}

		private void SaveMarks()
		{
			if (!GeoMarks.Any())
			{
				return;
			}

			using (var excel = new Excel.Excel
				               {
					               Filename = ExcelFi, AutoSave = true, AutoOpen = false, OverwriteIfExist = true
				               })
			{
				excel.Init();
				excel.Widths("10;10;15;15;45");
				var r = 0;
				excel[++r, 1, ExcelFc.FcNum0] = 0;
				excel[r, 2] = Map.Zoom;
				excel[r, 3] = Map.Position.Lat;
				excel[r, 4] = Map.Position.Lng;
				excel[r, 5] = "Last of (Zoom, Latitude, Longitude)";
				foreach (var g in GeoMarks.OrderBy(n => n.Num))
				{
					excel[++r, 1, ExcelFc.FcNum0] = g.Num;
					// ReSharper disable once PossibleNullReferenceException
					excel[r, 2] = g.Pin.ToByteN();
					excel[r, 3] = g.Latitude;
					excel[r, 4] = g.Longitude;
					excel[r, 5] = g.Name;
				}
			}
		}

		#endregion LoadSave

		#endregion

		#region Designer

		private void OpenMgtForm(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}

			var latLng = Map.FromLocalToLatLng(e.X, e.Y);
			var m = new GeoPinMgt { LogoImage = LogoImage, F3 = { C1 = new EnumTo<GMarkerGoogleType>().List().Where(x => (int)x > (int)GMarkerGoogleType.arrow)}};

			var mouseIsNotOverMarker = !((GMapControl)sender).IsMouseOverMarker;
			if (mouseIsNotOverMarker)
			{
				MakrNum = Overlay.Markers.Select(x => x.Tag).Where(x => x.IsInt()).Select(x => x.ToInt()).ToList().DefaultIfEmpty().Max() + 1;
				m.F0.Value = "ΝΕΟ γεωγραφικό σημείο";
				m.F1.Value = string.Format("{0}", latLng.Lat);
				m.F2.Value = string.Format("{0}", latLng.Lng);
				m.F3.Value = GMarkerGoogleType.yellow;
				m.K1.Visible = false;
				AddMark(MakrNum, GMarkerGoogleType.yellow, Map.FromLocalToLatLng(e.X, e.Y), m.F0.Value);
			}
			else
			{
				var markRec = FindMark(MakrNum);
				if (markRec.C1 == null || markRec.C2 == null)
				{
					return;
				}

				m.K2.Value = "Ενημέρωση";
				m.F0.Value = "Διόρθωση γεωγραφικού σημείου";
				m.F1.Value = string.Format("{0}", latLng.Lat);
				m.F2.Value = string.Format("{0}", latLng.Lng);
				m.F3.Value = markRec.C2.Pin;
				m.F4.Value = markRec.C2.Name;
			}

			FormTools.SetFrmPos(m, 3, this);
			m.Text += $" / Mark: {MakrNum}";
			m.Shw(null);
			switch (m.ButtonNum)
			{
				case 1:
					UpdMakerer(MakrNum, (GMarkerGoogleType)m.F3.Value, m.F4.Value.Trimx());
					break;
				case 2:
					DelMarker(MakrNum);
					break;
				default:
					if (mouseIsNotOverMarker)
					{
						DelMarker(MakrNum);
					}

					break;
			}
		}

		private void Map_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				NowMoving = true;
			}
		}

		private void Map_MouseMove(object sender, MouseEventArgs e)
		{
			if (!NowMoving)
			{
				return;
			}

			if (!((GMapControl)sender).IsMouseOverMarker)
			{
				return;
			}

			var pos = Map.FromLocalToLatLng(e.X, e.Y);
			var m = Overlay.Markers.FirstOrDefault(x => x.Tag.ToInt() == MakrNum);
			if (m == null)
			{
				return;
			}

			m.Position = new PointLatLng(pos.Lat, pos.Lng);

			var x = GeoMarks.FirstOrDefault(y => y.Num == MakrNum);
			if (x == null)
			{
				return;
			}

			x.Latitude = pos.Lat;
			x.Longitude = pos.Lng;
		}

		private void Map_MouseUp(object sender, MouseEventArgs e)
		{
			NowMoving = false;
		}

		private void AddMark(int num, GMarkerGoogleType pin, PointLatLng point, string name)
		{
			var m = new GMarkerGoogle(point, pin);
			Map.Overlays.Add(Overlay);
			m.Tag = num;
			m.Position = new PointLatLng(point.Lat, point.Lng);
			m.ToolTipMode = MarkerTooltipMode.OnMouseOver;
			Overlay.Markers.Add(m);
			SetToolTip(m, name);
			UpdMap();
			GeoMarks.Add(new GeoMarkRec {Num = num, Latitude = point.Lat, Longitude = point.Lng, Name = name, Pin = pin});
		}

		private void UpdMakerer(int num, GMarkerGoogleType pinType, string name)
		{
			var markRec = FindMark(num);
			if (markRec.C1 == null || markRec.C2 == null)
			{
				return;
			}

			DelMarker(num);
			AddMark(num, pinType, new PointLatLng(markRec.C2.Latitude, markRec.C2.Longitude), name);
		}

		private void DelMarker(int id)
		{
			var markRec = FindMark(id);
			if (markRec.C1 == null || markRec.C2 == null)
			{
				return;
			}

			Overlay.Markers.Remove(markRec.C1);
			GeoMarks.Remove(markRec.C2);
			UpdMap();
		}

		private static void SetToolTip(GMapMarker mark, string name)
		{
			mark.ToolTipText = "\r\n" + name;
		}

		private void UpdMap()
		{
			Map.Invalidate();
			Map.Update();
		}

		#region Clerical

		private void UpdText()
		{
			Text = $"{"GeoPins"}{(HL.vs() ? " : " + HL : "")} / Zoom : {Map.Zoom} / Lat: {Map.Position.Lat} / Lng: {Map.Position.Lng}{(MakrNum > 0 ? $" / Mark: {MakrNum}" : "")} ";
		}

		private Generics.ColsOf<GMapMarker, GeoMarkRec> FindMark(int num)
		{
			var markTag = Overlay.Markers.FirstOrDefault(x => x.Tag.ToIntN() == num);
			if (markTag == null)
			{
				return new Generics.ColsOf<GMapMarker, GeoMarkRec>();
			}

			var markRec = GeoMarks.FirstOrDefault(x => x.Num == num);
			return markRec != null ? new Generics.ColsOf<GMapMarker, GeoMarkRec>(markTag, markRec) : new Generics.ColsOf<GMapMarker, GeoMarkRec>();
		}

		#endregion Clerical

		#endregion Designer

        private TORVITRA.Core.UI.Ctrls.Kimg Img;

		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeoPins));
            this.Map = new GMap.NET.WindowsForms.GMapControl();
            this.HLmap = new System.Windows.Forms.Label();
            this.Img = new TORVITRA.Core.UI.Ctrls.Kimg();
            ((System.ComponentModel.ISupportInitialize)(this.Img)).BeginInit();
            this.SuspendLayout();
            // 
            // Map
            // 
            this.Map.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Map.Bearing = 0F;
            this.Map.CanDragMap = true;
            this.Map.EmptyTileColor = System.Drawing.Color.Navy;
            this.Map.GrayScaleMode = false;
            this.Map.HelperLineOption = GMap.NET.WindowsForms.HelperLineOptions.DontShow;
            this.Map.LevelsKeepInMemory = 5;
            this.Map.Location = new System.Drawing.Point(0, 67);
            this.Map.Margin = new System.Windows.Forms.Padding(2);
            this.Map.MarkersEnabled = true;
            this.Map.MaxZoom = 2;
            this.Map.MinZoom = 2;
            this.Map.MouseWheelZoomEnabled = true;
            this.Map.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            this.Map.Name = "Map";
            this.Map.NegativeMode = false;
            this.Map.PolygonsEnabled = true;
            this.Map.RetryLoadTile = 0;
            this.Map.RoutesEnabled = true;
            this.Map.ScaleMode = GMap.NET.WindowsForms.ScaleModes.Integer;
            this.Map.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
            this.Map.ShowTileGridLines = false;
            this.Map.Size = new System.Drawing.Size(1428, 610);
            this.Map.TabIndex = 2;
            this.Map.Zoom = 0D;
            this.Map.OnMapDoubleClick += new GMap.NET.WindowsForms.MapDoubleClick(this.Map_OnMapDoubleClick);
            this.Map.OnMarkerEnter += new GMap.NET.WindowsForms.MarkerEnter(this.Map_OnMarkerEnter);
            this.Map.OnMarkerLeave += new GMap.NET.WindowsForms.MarkerLeave(this.Map_OnMarkerLeave);
            this.Map.OnMapDrag += new GMap.NET.MapDrag(this.Map_OnMapDrag);
            this.Map.OnMapZoomChanged += new GMap.NET.MapZoomChanged(this.Map_OnMapZoomChanged);
            this.Map.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Map_MouseClick);
            this.Map.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Map_MouseDown);
            this.Map.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Map_MouseMove);
            this.Map.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Map_MouseUp);
            // 
            // HLmap
            // 
            this.HLmap.Font = new System.Drawing.Font("Franklin Gothic Medium", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.HLmap.Location = new System.Drawing.Point(12, 6);
            this.HLmap.Name = "HLmap";
            this.HLmap.Size = new System.Drawing.Size(438, 56);
            this.HLmap.TabIndex = 3;
            this.HLmap.Text = "HLmap";
            this.HLmap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HLmap.Visible = false;

            // 
            // Img
            // 
            this.Img.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Img.Cursor = System.Windows.Forms.Cursors.Default;
            this.Img.Image = global::TORVITRA.Core.Properties.Resources.GeoPins;
            this.Img.Location = new System.Drawing.Point(1231, 6);
            this.Img.Name = "Img";
            this.Img.Size = new System.Drawing.Size(185, 56);
            this.Img.Visible = false;
            // 
            // GeoPins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1428, 677);
            this.Controls.Add(this.Img);
            this.Controls.Add(this.HLmap);
            this.Controls.Add(this.Map);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizedOnFistTime = true;
            this.Name = "GeoPins";
            this.SaveFormPosition = true;
            this.Text = "GeoPins";
            this.FormClosing += new FormClosingEventHandler(this.GeoPins_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GeoPins_FormClosed);
            this.Load += new System.EventHandler(this.GeoPins_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Img)).EndInit();
            this.ResumeLayout(false);
        }
	}

	public sealed class GeoMarkRec
	{
		#region Properties

		public int Num { get; set; }

		public string Name { get; set; }

		public double Latitude { get; set; }

		public double Longitude { get; set; }

		public GMarkerGoogleType Pin { get; set; } = GMarkerGoogleType.green;

		#endregion Properties
	}
}
