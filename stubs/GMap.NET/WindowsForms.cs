// Stand-in for GMap.NET (not available here): only the members that TORVITRA.Core calls; no tile server is reached.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GMap.NET.MapProviders;

namespace GMap.NET.WindowsForms
{
    public enum HelperLineOptions { DontShow, ShowAlways, ShowOnModifierKey }

    public enum ScaleModes { Integer, Fractional }

    public enum MarkerTooltipMode { OnMouseOver, Never, Always }

    public delegate void MapDoubleClick(PointLatLng pointClick, MouseEventArgs e);

    public delegate void MarkerEnter(GMapMarker item);

    public delegate void MarkerLeave(GMapMarker item);

    // A marker at a place on the map, drawn by its own OnRender around its local point.
    public abstract class GMapMarker
    {
        protected GMapMarker(PointLatLng pos) => Position = pos;

        public PointLatLng Position { get; set; }

        public object Tag { get; set; }

        public string ToolTipText { get; set; }

        public MarkerTooltipMode ToolTipMode { get; set; } = MarkerTooltipMode.OnMouseOver;

        public Size Size { get; set; } = new Size(20, 32);

        // Where the marker's box starts from its point: a pin stands on its tip.
        public Point Offset { get; set; } = new Point(-10, -32);

        public bool IsVisible { get; set; } = true;

        public bool IsMouseOver { get; internal set; }

        public GMapOverlay Overlay { get; internal set; }

        internal Rectangle Area(Point local) => new Rectangle(local.X + Offset.X, local.Y + Offset.Y, Size.Width, Size.Height);

        public abstract void OnRender(Graphics g, Rectangle area);
    }

    // A named layer of markers; a change of its markers redraws the map that shows it.
    public class GMapOverlay
    {
        public GMapOverlay(string id)
        {
            Id = id;
            Markers.CollectionChanged += (s, e) =>
            {
                foreach (var m in Markers)
                    m.Overlay = this;
                Control?.Invalidate();
            };
        }

        public string Id { get; }

        public bool IsVisibile { get; set; } = true;

        public ObservableCollection<GMapMarker> Markers { get; } = new ObservableCollection<GMapMarker>();

        public GMapControl Control { get; internal set; }
    }

    // The map: Web Mercator projection of 256-pixel tiles, centred on Position at Zoom; it pans by dragging and
    // zooms by the wheel and shows the markers of its overlays. No tile is fetched: the ground is EmptyTileColor.
    public class GMapControl : UserControl
    {
        private const int TileSize = 256;
        private readonly ToolTip tip = new ToolTip();
        private double zoom = 2;
        private PointLatLng position;
        private Point? dragFrom;
        private PointLatLng dragCenter;
        private GMapMarker overMarker;

        public GMapControl()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            Overlays.CollectionChanged += Overlays_CollectionChanged;
        }

        public event MapDoubleClick OnMapDoubleClick;

        public event MapDrag OnMapDrag;

        public event MapZoomChanged OnMapZoomChanged;

        public event MarkerEnter OnMarkerEnter;

        public event MarkerLeave OnMarkerLeave;

        public ObservableCollection<GMapOverlay> Overlays { get; } = new ObservableCollection<GMapOverlay>();

        public GMapProvider MapProvider { get; set; }

        /// <summary>
        /// Only stored: this stub always draws the map unrotated, while GMap.NET turns the map by
        /// its bearing.
        /// </summary>
        public float Bearing { get; set; }

        public bool CanDragMap { get; set; } = true;

        public MouseButtons DragButton { get; set; } = MouseButtons.Right;

        public Color EmptyTileColor { get; set; } = Color.Navy;

        public bool GrayScaleMode { get; set; }

        public bool NegativeMode { get; set; }

        /// <summary>
        /// Only stored: no helper lines are drawn here, while GMap.NET draws them when this option
        /// asks for them.
        /// </summary>
        public HelperLineOptions HelperLineOption { get; set; }

        /// <summary>
        /// With no tiles loaded, this and RetryLoadTile are only stored and change nothing, unlike
        /// GMap.NET, where they govern the tile cache and failed tile loads.
        /// </summary>
        public int LevelsKeepInMemory { get; set; } = 5;

        public bool MarkersEnabled { get; set; } = true;

        /// <summary>
        /// This and RoutesEnabled are only stored: overlays here hold markers alone, with none of
        /// the polygons or routes that GMap.NET overlays carry.
        /// </summary>
        public bool PolygonsEnabled { get; set; } = true;

        public bool RoutesEnabled { get; set; } = true;

        public int MinZoom { get; set; } = 2;

        public int MaxZoom { get; set; } = 17;

        public bool MouseWheelZoomEnabled { get; set; } = true;

        public MouseWheelZoomType MouseWheelZoomType { get; set; } = MouseWheelZoomType.MousePositionAndCenter;

        public int RetryLoadTile { get; set; }

        public ScaleModes ScaleMode { get; set; } = ScaleModes.Integer;

        /// <summary>
        /// Only stored: this stub has no selected area to fill, unlike GMap.NET, which paints its
        /// selection in this colour.
        /// </summary>
        public Color SelectedAreaFillColor { get; set; } = Color.FromArgb(33, Color.RoyalBlue);

        public bool ShowCenter { get; set; } = true;

        public bool ShowTileGridLines { get; set; }

        public bool IsMouseOverMarker => overMarker != null;

        public PointLatLng Position
        {
            get => position;
            set
            {
                position = new PointLatLng(Math.Max(-85.05112878, Math.Min(85.05112878, value.Lat)), value.Lng);
                Invalidate();
            }
        }

        public double Zoom
        {
            get => zoom;
            set
            {
                var z = Math.Max(MinZoom, Math.Min(MaxZoom, value));
                if (ScaleMode == ScaleModes.Integer) z = Math.Round(z);
                if (z == zoom) return;
                zoom = z;
                Invalidate();
                OnMapZoomChanged?.Invoke();
            }
        }

        #region Projection

        private double MapSize => TileSize * Math.Pow(2, zoom);

        private PointF ToPixel(PointLatLng p)
        {
            var sin = Math.Sin(p.Lat * Math.PI / 180);
            var x = (p.Lng + 180) / 360 * MapSize;
            var y = (0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI)) * MapSize;
            return new PointF((float)x, (float)y);
        }

        private PointLatLng FromPixel(double x, double y)
        {
            var lng = x / MapSize * 360 - 180;
            var n = Math.PI - 2 * Math.PI * y / MapSize;
            var lat = 180 / Math.PI * Math.Atan(Math.Sinh(n));
            return new PointLatLng(lat, lng);
        }

        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            var c = ToPixel(position);
            return FromPixel(c.X + x - Width / 2.0, c.Y + y - Height / 2.0);
        }

        public Point FromLatLngToLocal(PointLatLng point)
        {
            var c = ToPixel(position);
            var p = ToPixel(point);
            return new Point((int)Math.Round(p.X - c.X + Width / 2.0), (int)Math.Round(p.Y - c.Y + Height / 2.0));
        }

        #endregion

        private void Overlays_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var o in Overlays)
                o.Control = this;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            // NegativeMode and GrayScaleMode recolour only the ground here, since there are no
            // tile images for them to act on as GMap.NET's do.
            var ground = NegativeMode ? Color.FromArgb(255 - EmptyTileColor.R, 255 - EmptyTileColor.G, 255 - EmptyTileColor.B) : EmptyTileColor;
            if (GrayScaleMode)
            {
                var l = (int)(ground.R * 0.3 + ground.G * 0.59 + ground.B * 0.11);
                ground = Color.FromArgb(l, l, l);
            }
            g.Clear(ground);

            if (ShowTileGridLines)
            {
                var c = ToPixel(position);
                var left = c.X - Width / 2f;
                var top = c.Y - Height / 2f;
                using var pen = new Pen(Color.FromArgb(80, Color.White));
                for (var x = (float)(Math.Ceiling(left / TileSize) * TileSize); x < left + Width; x += TileSize)
                    g.DrawLine(pen, x - left, 0, x - left, Height);
                for (var y = (float)(Math.Ceiling(top / TileSize) * TileSize); y < top + Height; y += TileSize)
                    g.DrawLine(pen, 0, y - top, Width, y - top);
            }

            if (MarkersEnabled)
                foreach (var m in VisibleMarkers())
                    m.OnRender(g, m.Area(FromLatLngToLocal(m.Position)));

            if (ShowCenter)
            {
                using var pen = new Pen(Color.Red);
                g.DrawLine(pen, Width / 2 - 5, Height / 2, Width / 2 + 5, Height / 2);
                g.DrawLine(pen, Width / 2, Height / 2 - 5, Width / 2, Height / 2 + 5);
            }
            base.OnPaint(e);
        }

        private GMapMarker[] VisibleMarkers() =>
            Overlays.Distinct().Where(o => o.IsVisibile).SelectMany(o => o.Markers).Where(m => m.IsVisible).ToArray();

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (CanDragMap && e.Button == DragButton)
            {
                dragFrom = e.Location;
                dragCenter = position;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragFrom = null;
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragFrom.HasValue && (e.Location.X != dragFrom.Value.X || e.Location.Y != dragFrom.Value.Y))
            {
                var c = ToPixel(dragCenter);
                Position = FromPixel(c.X - (e.X - dragFrom.Value.X), c.Y - (e.Y - dragFrom.Value.Y));
                OnMapDrag?.Invoke();
            }
            else if (MarkersEnabled)
            {
                var over = VisibleMarkers().LastOrDefault(m => m.Area(FromLatLngToLocal(m.Position)).Contains(e.Location));
                if (over != overMarker)
                {
                    if (overMarker != null)
                    {
                        overMarker.IsMouseOver = false;
                        tip.Hide(this);
                        OnMarkerLeave?.Invoke(overMarker);
                    }
                    overMarker = over;
                    if (over != null)
                    {
                        over.IsMouseOver = true;
                        // Only OnMouseOver shows a tip, as a Windows Forms ToolTip; a marker set
                        // to Always gets none in this stub, whereas GMap.NET draws such a tooltip
                        // on the map at all times.
                        if (over.ToolTipMode == MarkerTooltipMode.OnMouseOver && !string.IsNullOrEmpty(over.ToolTipText))
                            tip.Show(over.ToolTipText, this, e.X + 12, e.Y + 12);
                        OnMarkerEnter?.Invoke(over);
                    }
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (MouseWheelZoomEnabled && e.Delta != 0)
            {
                var at = FromLocalToLatLng(e.X, e.Y);
                Zoom = zoom + (e.Delta > 0 ? 1 : -1);
                if (MouseWheelZoomType == MouseWheelZoomType.MousePositionAndCenter)
                    Position = at;
                else if (MouseWheelZoomType == MouseWheelZoomType.MousePositionWithoutCenter)
                {
                    var p = ToPixel(at);
                    Position = FromPixel(p.X - (e.X - Width / 2.0), p.Y - (e.Y - Height / 2.0));
                }
            }
            base.OnMouseWheel(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            OnMapDoubleClick?.Invoke(FromLocalToLatLng(e.X, e.Y), e);
            base.OnMouseDoubleClick(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                tip.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace GMap.NET.WindowsForms.Markers
{
    public enum GMarkerGoogleType
    {
        none = 0, arrow, blue, blue_small, blue_dot, blue_pushpin, brown_small, gray_small, green, green_small, green_dot, green_pushpin,
        green_big_go, yellow, yellow_small, yellow_dot, yellow_big_pause, yellow_pushpin, lightblue, lightblue_dot, lightblue_pushpin,
        orange, orange_small, orange_dot, pink, pink_dot, pink_pushpin, purple, purple_small, purple_dot, purple_pushpin, red, red_small,
        red_dot, red_pushpin, red_big_stop, black_small, white_small
    }

    // Google's pin of the type's colour, drawn as a filled drop (an arrow for the arrow type).
    public class GMarkerGoogle : GMapMarker
    {
        public GMarkerGoogle(PointLatLng p, GMarkerGoogleType type) : base(p) => Type = type;

        public GMarkerGoogleType Type { get; }

        private Color PinColor
        {
            get
            {
                var name = Type.ToString().Split('_')[0];
                if (name == "lightblue") return Color.LightBlue;
                if (name == "arrow" || name == "none") return Color.Black;
                var c = Color.FromName(name);
                return c.IsKnownColor ? c : Color.Red;
            }
        }

        /// <summary>
        /// The pin is painted from shapes here, while GMap.NET draws a bitmap of Google's marker
        /// for each type.
        /// </summary>
        public override void OnRender(Graphics g, Rectangle area)
        {
            var w = area.Width;
            var tip = new Point(area.Left + w / 2, area.Bottom);
            using var brush = new SolidBrush(PinColor);
            using var pen = new Pen(Color.Black);
            if (Type == GMarkerGoogleType.arrow)
            {
                Point[] arrow = { tip, new Point(area.Left, area.Top + area.Height / 2), new Point(area.Right, area.Top + area.Height / 2) };
                g.FillPolygon(brush, arrow);
                g.DrawPolygon(pen, arrow);
                return;
            }
            var head = new Rectangle(area.Left, area.Top, w, w);
            Point[] stem = { tip, new Point(area.Left + w / 5, area.Top + w * 3 / 4), new Point(area.Right - w / 5, area.Top + w * 3 / 4) };
            g.FillPolygon(brush, stem);
            g.FillEllipse(brush, head);
            g.DrawEllipse(pen, head);
            g.FillEllipse(Brushes.Black, new Rectangle(area.Left + w * 3 / 8, area.Top + w * 3 / 8, w / 4, w / 4));
        }
    }
}
