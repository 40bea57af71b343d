/*
 * A two-page tab strip that switches the preview between PC mode (index 0) and printer mode (index
 * 1). On each selection change it first calls the one registered TabChangedEvent delegate. It then
 * sends PreviewTabChanged with a DeviceMode flag through the default NotificationManager. Its
 * layout keeps it as wide as its parent and as tall as the tab strip plus padding.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DYMO.Common;

namespace DYMO.RhinoPro
{
    public class PreviewTab : TabControl
    {
        public const string PreviewTabChanged = "PreviewTabChanged"; // fire when action has happened over the preview's tabControl

        private const int TabPadding = 3;    // Label tab-control paddings

        private TabChangedEvent _tabChangedHandler;

        public PreviewTab()
        {
            InitializeComponent();

            // PC mode is added first, so index 0 means PC mode and any other index means device
            // mode, as the selection handler assumes.
            TabPage pagePCMode = new TabPage(Strings.sPCmodeTab);
            pagePCMode.ToolTipText = Strings.sPCmodeTabTooltip;

            TabPage pagePrinterMode = new TabPage(Strings.sPrinterModeTab);
            pagePrinterMode.ToolTipText = Strings.sPrinterModeTabTooltip;

            this.SizeMode = TabSizeMode.Normal;
            this.TabPages.Add(pagePCMode);
            this.TabPages.Add(pagePrinterMode);
        }

        private void InitializeComponent()
        {
            ShowToolTips = true;

            Font = new Font("Arial", 11.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            this.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
        }

        public int ActiveTab
        {
            get { return SelectedIndex; }
            set
            {
                // Out-of-range values, including -1, are ignored and leave the current selection
                // unchanged.
                if (value >= 0 && value < TabCount)
                {
                    SelectedIndex = value;
                }
            }
        }

        /// <summary>
        /// This holds a single delegate, not an event; assigning replaces any earlier handler, and
        /// null stops the callback.
        /// </summary>
        public TabChangedEvent TabChangedHandler
        {
            get { return _tabChangedHandler; }
            set { _tabChangedHandler = value; }
        }

        // Helper function to compute the size of the tab strip.
        private Size CalcMaxControlSize()
        {
            if (TabCount == 0) return new Size(0, 0);

            Size tabItemSize = ItemSize;

            // The width assumes tabs of equal size; e.g. ItemSize 80x24 with two pages gives
            // 160x27, and OnLayout uses only the height.
            Size size = new Size(tabItemSize.Width * TabCount, tabItemSize.Height + TabPadding);
            return size;
        }

        // Size the control to the parent's width and the tab strip's height.
        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Without a parent there is no width to match, so sizing is skipped.
            if (Parent == null) return;
            Size size = CalcMaxControlSize();

            Size tabControlSize = new Size(Parent.Width, size.Height);
            // Size is assigned only when it differs, so a layout pass with an unchanged size sets
            // nothing.
            if (tabControlSize != Size)
            {
                Size = tabControlSize;
            }
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // handling callbacks
            if (_tabChangedHandler != null)
            {
                // The callback runs before the notification, so the owner sees the new index
                // first.
                _tabChangedHandler(SelectedIndex);
            }

            // informing about of new tab index
            TDictionary userData = new TDictionary();
            // Any index other than 0 counts as device mode.
            userData.Add("DeviceMode", (SelectedIndex == 0 ? false : true));
            NotificationManager.DefaultManager.SendNotification(PreviewTab.PreviewTabChanged, this, userData);
        }
    }
}
