// Stands in for the DockPanelSuite theme package DockPanelSuite.ThemeVS2005 (class VS2005Theme), which is
// not served: a plain theme for DockPanelSuite 3.1.1 that sets every DockPanelExtender factory. Panes, float
// windows and dock windows are the library's classes (subclassed only for their protected constructors),
// as are the pane splitter and the dock indicator form; captions, tab strips, auto-hide tabs, the auto-hide
// window's layout, the window splitter, the drag outline and the dock targets are done here with plain
// rectangles, text and close buttons.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2005Theme : ThemeBase
    {
        public VS2005Theme()
        {
            Factory factory = new Factory();
            Extender.DockPaneFactory = factory;
            Extender.FloatWindowFactory = factory;
            Extender.DockWindowFactory = factory;
            Extender.DockPaneCaptionFactory = factory;
            Extender.DockPaneStripFactory = factory;
            Extender.AutoHideStripFactory = factory;
            Extender.AutoHideWindowFactory = factory;
            Extender.DockIndicatorFactory = factory;
            Extender.DockOutlineFactory = factory;
            Extender.PaneIndicatorFactory = factory;
            Extender.PanelIndicatorFactory = factory;
            Extender.DockPaneSplitterControlFactory = factory;
            Extender.WindowSplitterControlFactory = factory;
        }

        // The part of r on the side dock (the whole of r for Fill).
        private static Rectangle Part(Rectangle r, DockStyle dock)
        {
            switch (dock)
            {
                case DockStyle.Left: return new Rectangle(r.X, r.Y, r.Width / 2, r.Height);
                case DockStyle.Right: return new Rectangle(r.X + r.Width / 2, r.Y, r.Width - r.Width / 2, r.Height);
                case DockStyle.Top: return new Rectangle(r.X, r.Y, r.Width, r.Height / 2);
                case DockStyle.Bottom: return new Rectangle(r.X, r.Y + r.Height / 2, r.Width, r.Height - r.Height / 2);
                case DockStyle.Fill: return r;
                default: return Rectangle.Empty;
            }
        }

        private static void DrawText(Graphics g, string text, Control c, Rectangle r, TextFormatFlags align)
        {
            TextFormatFlags flags = align | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
                | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            if (c.RightToLeft == RightToLeft.Yes)
                flags |= TextFormatFlags.RightToLeft | (align == TextFormatFlags.Left ? TextFormatFlags.Right : 0);
            TextRenderer.DrawText(g, text, c.Font, r, c.ForeColor, flags);
        }

        private const ControlStyles PaintStyles = ControlStyles.ResizeRedraw | ControlStyles.UserPaint
            | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer;

        private sealed class Factory : DockPanelExtender.IDockPaneFactory, DockPanelExtender.IFloatWindowFactory,
            DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IAutoHideStripFactory,
            DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory, DockPanelExtender.IDockPaneSplitterControlFactory,
            DockPanelExtender.IWindowSplitterControlFactory
        {
            public DockPane CreateDockPane(IDockContent content, DockState visibleState, bool show) { return new Pane(content, visibleState, show); }
            public DockPane CreateDockPane(IDockContent content, FloatWindow floatWindow, bool show) { return new Pane(content, floatWindow, show); }
            public DockPane CreateDockPane(IDockContent content, DockPane previousPane, DockAlignment alignment, double proportion, bool show) { return new Pane(content, previousPane, alignment, proportion, show); }
            public DockPane CreateDockPane(IDockContent content, Rectangle floatWindowBounds, bool show) { return new Pane(content, floatWindowBounds, show); }
            public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane) { return new Float(dockPanel, pane); }
            public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane, Rectangle bounds) { return new Float(dockPanel, pane, bounds); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new Window(dockPanel, dockState); }
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new AutoHideWindow(panel); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) { return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler); }
            public DockOutlineBase CreateDockOutline() { return new Outline(); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new Indicator(DockStyle.Top, DockStyle.Left, DockStyle.Fill, DockStyle.Right, DockStyle.Bottom); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new Indicator(style); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new WindowSplitter(host); }
        }

        private sealed class Pane : DockPane
        {
            public Pane(IDockContent content, DockState visibleState, bool show) : base(content, visibleState, show) { }
            public Pane(IDockContent content, FloatWindow floatWindow, bool show) : base(content, floatWindow, show) { }
            public Pane(IDockContent content, DockPane previousPane, DockAlignment alignment, double proportion, bool show) : base(content, previousPane, alignment, proportion, show) { }
            public Pane(IDockContent content, Rectangle floatWindowBounds, bool show) : base(content, floatWindowBounds, show) { }
        }

        private sealed class Float : FloatWindow
        {
            public Float(DockPanel dockPanel, DockPane pane) : base(dockPanel, pane) { }
            public Float(DockPanel dockPanel, DockPane pane, Rectangle bounds) : base(dockPanel, pane, bounds) { }
        }

        private sealed class Window : DockWindow
        {
            public Window(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        // Window that slides out of an auto-hide tab: the splitter faces the panel's middle and only the
        // active pane is in view.
        private sealed class AutoHideWindow : DockPanel.AutoHideWindowControl
        {
            public AutoHideWindow(DockPanel dockPanel) : base(dockPanel) { }

            protected override void OnLayout(LayoutEventArgs e)
            {
                switch (DockState)
                {
                    case DockState.DockLeftAutoHide: m_splitter.Dock = DockStyle.Right; break;
                    case DockState.DockRightAutoHide: m_splitter.Dock = DockStyle.Left; break;
                    case DockState.DockTopAutoHide: m_splitter.Dock = DockStyle.Bottom; break;
                    case DockState.DockBottomAutoHide: m_splitter.Dock = DockStyle.Top; break;
                    default: m_splitter.Dock = DockStyle.None; break;
                }
                Rectangle shown = DisplayingRectangle;
                foreach (Control control in Controls)
                    if (control is DockPane)
                        control.Bounds = control == ActivePane ? shown : new Rectangle(-shown.Width, shown.Y, shown.Width, shown.Height);
                base.OnLayout(e);
            }
        }

        // The splitter between a dock window and the rest of the panel.
        private sealed class WindowSplitter : SplitterBase
        {
            private readonly ISplitterHost host;

            public WindowSplitter(ISplitterHost host) { this.host = host; }

            protected override int SplitterSize { get { return host.DockPanel.Theme.Measures.SplitterSize; } }

            protected override void StartDrag()
            {
                host.DockPanel.BeginDrag((ISplitterDragSource)host, Parent.RectangleToScreen(Bounds));
            }
        }

        // Close ('x') or auto-hide button ('p' pinned, 'u' unpinned) in a caption or document tab strip.
        private sealed class GlyphButton : Control
        {
            public char Glyph;
            private bool hot;

            public GlyphButton(char glyph, EventHandler click)
            {
                Glyph = glyph;
                Click += click;
                SetStyle(PaintStyles, true);
                SetStyle(ControlStyles.Selectable, false);
            }

            protected override void OnMouseEnter(EventArgs e) { hot = true; Invalidate(); base.OnMouseEnter(e); }

            protected override void OnMouseLeave(EventArgs e) { hot = false; Invalidate(); base.OnMouseLeave(e); }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                Rectangle r = new Rectangle(3, 3, Width - 7, Height - 7);
                using (Pen pen = new Pen(Enabled ? ForeColor : SystemColors.GrayText))
                {
                    if (hot && Enabled)
                        g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                    if (Glyph == 'x')
                    {
                        g.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom);
                        g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Top);
                        return;
                    }
                    if (Glyph == 'u')
                    {
                        g.TranslateTransform(Width - 1, 0);
                        g.RotateTransform(90);
                    }
                    g.DrawRectangle(pen, r.Left + r.Width / 4, r.Top, r.Width / 2, r.Height / 2);
                    g.DrawLine(pen, r.Left, r.Top + r.Height / 2, r.Right, r.Top + r.Height / 2);
                    g.DrawLine(pen, r.Left + r.Width / 2, r.Top + r.Height / 2, r.Left + r.Width / 2, r.Bottom);
                }
            }
        }

        // Title bar of a tool window pane: caption text, auto-hide and close button.
        private sealed class Caption : DockPaneCaptionBase
        {
            private readonly GlyphButton close, pin;
            private bool showClose, showPin;

            /// <summary>
            /// This caption has only close and auto-hide buttons; the library's VS2005 caption also
            /// has an options button for the content's tab menu.
            /// </summary>
            public Caption(DockPane pane) : base(pane)
            {
                SetStyle(PaintStyles, true);
                close = new GlyphButton('x', delegate { DockPane.CloseActiveContent(); });
                pin = new GlyphButton('p', delegate { DockPane.DockState = DockHelper.ToggleAutoHideState(DockPane.DockState); });
                Controls.Add(close);
                Controls.Add(pin);
            }

            protected override int MeasureHeight() { return Font.Height + 6; }

            protected override void OnRefreshChanges()
            {
                IDockContent content = DockPane.ActiveContent;
                DockState toggled = DockHelper.ToggleAutoHideState(DockPane.DockState);
                showClose = content != null && content.DockHandler.CloseButtonVisible;
                showPin = toggled != DockPane.DockState && DockPane.IsDockStateValid(toggled);
                close.Visible = showClose;
                close.Enabled = content != null && content.DockHandler.CloseButton;
                pin.Visible = showPin;
                pin.Glyph = DockPane.IsAutoHide ? 'u' : 'p';
                BackColor = DockPane.IsActivated ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
                ForeColor = DockPane.IsActivated ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
                PerformLayout();
                Invalidate(true);
            }

            private int ButtonsLeft
            {
                get { return Width - 2 - (Height - 4) * ((showClose ? 1 : 0) + (showPin ? 1 : 0)); }
            }

            protected override void OnLayout(LayoutEventArgs e)
            {
                int size = Math.Max(Height - 4, 0);
                close.Bounds = DrawHelper.RtlTransform(this, new Rectangle(Width - 2 - size, 2, size, size));
                pin.Bounds = DrawHelper.RtlTransform(this, new Rectangle(Width - 2 - size * (showClose ? 2 : 1), 2, size, size));
                base.OnLayout(e);
            }

            protected override void OnRightToLeftChanged(EventArgs e)
            {
                PerformLayout();
                base.OnRightToLeftChanged(e);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Rectangle text = DrawHelper.RtlTransform(this, new Rectangle(4, 0, ButtonsLeft - 6, Height));
                DrawText(e.Graphics, DockPane.CaptionText, this, text, TextFormatFlags.Left);
            }
        }

        // Tabs of a pane: documents on top with a close button, tool windows below their content.
        private sealed class Strip : DockPaneStripBase
        {
            private readonly GlyphButton close;
            private bool showClose;

            public Strip(DockPane pane) : base(pane)
            {
                SetStyle(PaintStyles, true);
                close = new GlyphButton('x', delegate { DockPane.CloseActiveContent(); });
                Controls.Add(close);
            }

            private bool IsDocument { get { return Appearance == DockPane.AppearanceStyle.Document; } }

            protected override int MeasureHeight() { return Font.Height + 8; }

            protected override void OnRefreshChanges()
            {
                IDockContent content = DockPane.ActiveContent;
                showClose = IsDocument && content != null && content.DockHandler.CloseButtonVisible;
                close.Visible = showClose;
                close.Enabled = content != null && content.DockHandler.CloseButton;
                Invalidate(true);
            }

            // Lays the tabs out side by side; where they do not fit, they share the width.
            private void Arrange()
            {
                int size = Math.Max(Height - 6, 0);
                close.Bounds = DrawHelper.RtlTransform(this, new Rectangle(Width - 3 - size, 3, size, size));
                int room = (showClose ? Width - 6 - size : Width - 2) - 2;
                int[] widths = new int[Tabs.Count];
                int total = 0;
                for (int i = 0; i < Tabs.Count; i++)
                    total += widths[i] = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText, Font).Width + 12;
                int x = 2;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    // Overflowing tabs share the width evenly here for documents as well; the
                    // library's VS2005 document strip keeps tab widths and offers the hidden
                    // documents through a window list button.
                    int width = total > room ? Math.Max(room, 0) / Tabs.Count : widths[i];
                    Rectangle r = IsDocument ? new Rectangle(x, 2, width, Height - 2) : new Rectangle(x, 0, width, Height - 2);
                    Tabs[i].Rectangle = DrawHelper.RtlTransform(this, r);
                    x += width;
                }
            }

            protected override int HitTest(Point point)
            {
                Arrange();
                for (int i = 0; i < Tabs.Count; i++)
                    if (Tabs[i].Rectangle.Value.Contains(point))
                        return i;
                return -1;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                Arrange();
                return tab.Rectangle ?? Rectangle.Empty;
            }

            public override GraphicsPath GetOutline(int index)
            {
                Arrange();
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(Tabs[index].Rectangle.Value));
                return path;
            }

            /// <summary>
            /// Only repaints; the library's VS2005 strip scrolls the tab into view.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { Invalidate(); }

            protected override void OnPaint(PaintEventArgs e)
            {
                Arrange();
                Graphics g = e.Graphics;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    Rectangle r = Tabs[i].Rectangle.Value;
                    if (Tabs[i].Content == DockPane.ActiveContent)
                    {
                        g.FillRectangle(SystemBrushes.Window, r);
                        if (DockPane.IsActivated)
                            g.FillRectangle(SystemBrushes.ActiveCaption, r.X, IsDocument ? r.Y : r.Bottom - 3, r.Width, 3);
                    }
                    g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    DrawText(g, Tabs[i].Content.DockHandler.TabText, this, Rectangle.Inflate(r, -4, 0), TextFormatFlags.HorizontalCenter);
                }
            }
        }

        // Tabs of the auto-hidden windows along the edges of the panel.
        private sealed class AutoHideStrip : AutoHideStripBase
        {
            private static readonly DockState[] States = { DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide };
            private readonly List<Tuple<Rectangle, Tab, bool>> tabs = new List<Tuple<Rectangle, Tab, bool>>();
            private Control panel;

            public AutoHideStrip(DockPanel panel) : base(panel)
            {
                SetStyle(PaintStyles, true);
                BackColor = SystemColors.Control;
            }

            protected override int MeasureHeight() { return Font.Height + 6; }

            // The strip is as large as the panel and its Region leaves the middle free; Mono gives a child
            // control's Region no effect on the windows below it, so the strip stays beneath the dock
            // windows, which leave its edges free.
            protected override void OnParentChanged(EventArgs e)
            {
                if (panel != null)
                    panel.Layout -= KeepBehind;
                panel = Parent;
                if (panel != null)
                    panel.Layout += KeepBehind;
                base.OnParentChanged(e);
            }

            private void KeepBehind(object sender, LayoutEventArgs e)
            {
                if (panel.Controls.GetChildIndex(this) != panel.Controls.Count - 1)
                    SendToBack();
            }

            private void Arrange()
            {
                tabs.Clear();
                foreach (DockState state in States)
                {
                    Rectangle strip = GetTabStripRectangle(state);
                    bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                    int offset = 2;
                    PaneCollection panes = GetPanes(state);
                    for (int p = 0; p < panes.Count; p++)
                    {
                        for (int t = 0; t < panes[p].AutoHideTabs.Count; t++)
                        {
                            Tab tab = panes[p].AutoHideTabs[t];
                            int length = TextRenderer.MeasureText(tab.Content.DockHandler.TabText, Font).Width + 12;
                            Rectangle r = vertical ? new Rectangle(strip.X, strip.Y + offset, strip.Width, length)
                                : new Rectangle(strip.X + offset, strip.Y, length, strip.Height);
                            tabs.Add(Tuple.Create(r, tab, vertical));
                            offset += length;
                        }
                        offset += 8;
                    }
                }
            }

            protected override IDockContent HitTest(Point point)
            {
                Arrange();
                foreach (Tuple<Rectangle, Tab, bool> tab in tabs)
                    if (tab.Item1.Contains(point))
                        return tab.Item2.Content;
                return null;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                Arrange();
                foreach (Tuple<Rectangle, Tab, bool> item in tabs)
                    if (item.Item2 == tab)
                        return item.Item1;
                return Rectangle.Empty;
            }

            protected override void OnRefreshChanges() { Invalidate(); }

            protected override void OnPaint(PaintEventArgs e)
            {
                Arrange();
                foreach (Tuple<Rectangle, Tab, bool> tab in tabs)
                {
                    Rectangle r = tab.Item1;
                    string text = tab.Item2.Content.DockHandler.TabText;
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    if (!tab.Item3)
                        DrawText(e.Graphics, text, this, r, TextFormatFlags.HorizontalCenter);
                    else
                    {
                        // written downwards: turned a quarter round the tab's top right corner
                        GraphicsState state = e.Graphics.Save();
                        e.Graphics.TranslateTransform(r.Right, r.Top);
                        e.Graphics.RotateTransform(90);
                        DrawText(e.Graphics, text, this, new Rectangle(0, 0, r.Height, r.Width), TextFormatFlags.HorizontalCenter);
                        e.Graphics.Restore(state);
                    }
                }
            }
        }

        // While a window is dragged: marks where it would go.
        private sealed class Outline : DockOutlineBase
        {
            private DragForm form;

            protected override void OnShow()
            {
                Rectangle r = FloatWindowBounds;
                DockPane pane = DockTo as DockPane;
                DockPanel panel = DockTo as DockPanel;
                if (pane != null)
                    r = Part(pane.RectangleToScreen(pane.DisplayingRectangle), Dock);
                else if (panel != null)
                    r = Part(panel.RectangleToScreen(FlagFullEdge ? panel.DockArea : panel.DocumentWindowBounds), Dock);
                if (r.IsEmpty)
                {
                    OnClose();
                    return;
                }
                if (form == null)
                {
                    form = new DragForm();
                    form.StartPosition = FormStartPosition.Manual;
                    form.BackColor = SystemColors.Highlight;
                    form.Opacity = 0.5;
                }
                form.Bounds = r;
                if (!form.Visible)
                    form.Show(false);
            }

            protected override void OnClose()
            {
                // Dispose, not Close: Mono does not close a disabled form, and a DragForm is disabled.
                if (form != null)
                    form.Dispose();
                form = null;
            }
        }

        // Dock target shown while dragging: one square at an edge of the panel, or five over a pane.
        private sealed class Indicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator, DockPanel.IHitTest
        {
            private const int Cell = 28;
            private readonly Dictionary<DockStyle, Rectangle> cells = new Dictionary<DockStyle, Rectangle>();
            private readonly GraphicsPath path = new GraphicsPath();
            private DockStyle status;

            public Indicator(params DockStyle[] styles)
            {
                SetStyle(PaintStyles, true);
                foreach (DockStyle style in styles)
                {
                    Point at = styles.Length == 1 ? Point.Empty
                        : style == DockStyle.Top ? new Point(Cell, 0) : style == DockStyle.Left ? new Point(0, Cell)
                        : style == DockStyle.Right ? new Point(2 * Cell, Cell) : style == DockStyle.Bottom ? new Point(Cell, 2 * Cell)
                        : new Point(Cell, Cell);
                    cells[style] = new Rectangle(at, new Size(Cell, Cell));
                    path.AddRectangle(cells[style]);
                }
                Size = styles.Length == 1 ? new Size(Cell, Cell) : new Size(3 * Cell, 3 * Cell);
            }

            public GraphicsPath DisplayingGraphicsPath { get { return path; } }

            public DockStyle Status
            {
                get { return status; }
                set { status = value; Invalidate(); }
            }

            public DockStyle HitTest(Point pt)
            {
                if (!Visible)
                    return DockStyle.None;
                Point client = PointToClient(pt);
                foreach (KeyValuePair<DockStyle, Rectangle> cell in cells)
                    if (cell.Value.Contains(client))
                        return cell.Key;
                return DockStyle.None;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                foreach (KeyValuePair<DockStyle, Rectangle> cell in cells)
                {
                    Rectangle r = cell.Value;
                    e.Graphics.FillRectangle(cell.Key == status ? SystemBrushes.Highlight : SystemBrushes.Window, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, Part(Rectangle.Inflate(r, -6, -6), cell.Key));
                }
            }
        }
    }
}
