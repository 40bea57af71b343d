/*
 * Supplies the main form's look and printer notifications: a fixed yellow and orange palette, a
 * ProfessionalColorTable subclass that paints tool strips, menus, status strips and image margins
 * with a three-step gradient, a spooler event sink, and a named clipboard format. The color table
 * reads the static gradient fields on every property get, so reassigning GradientBegin,
 * GradientMiddle or GradientEnd changes what is drawn afterwards. SpoolerEvents holds its MainForm
 * and, on each printer status callback, only sets _printerStatusChanged under
 * _printerStatusChangedLock, so other code reading that flag needs to take the same lock.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DYMO.RhinoPro.Properties;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : Form
	{
		/// <summary>
		/// OrangeLight is what SeparatorLight returns; the separators take their colors from these
		/// fixed values, not from the gradient fields.
		/// </summary>
		private static Color OrangeLight = Color.FromArgb(255, 196, 136);
		private static Color OrangeSuperLight = Color.FromArgb(255, 238, 194);
		/// <summary>
		/// The Rhino tints keep red at 255 and raise green and blue together toward white: green
		/// 193, 218, 236 and blue 17, 106, 176 for Yellow, Light and SuperLight.
		/// </summary>
		private static Color RhinoYellow = Color.FromArgb(255, 193, 17);
		private static Color RhinoLight = Color.FromArgb(255, 218, 106);
		private static Color RhinoSuperLight = Color.FromArgb(255, 236, 176);
		
		/// <summary>
		/// Static field initializers run in textual order, so the three Rhino colors must stay
		/// declared above these aliases; otherwise the aliases would copy the default Color.Empty.
		/// </summary>
		private static Color GradientBegin = RhinoSuperLight;
		private static Color GradientMiddle = RhinoLight;
		private static Color GradientEnd = RhinoYellow;

		/// <summary>
		/// Overrides that return the base value keep the stock professional colors; the others map
		/// surfaces onto the gradient, where Begin, Middle and End run from lightest to darkest.
		/// </summary>
		private class RhinoProfessionalColorTable : ProfessionalColorTable
		{
			public override Color           ButtonSelectedHighlight              { get { return base.ButtonSelectedHighlight; } }
			public override Color           ButtonSelectedHighlightBorder        { get { return base.ButtonSelectedHighlightBorder; } }
			public override Color           ButtonPressedHighlight               { get { return base.ButtonPressedHighlight; } }
			public override Color           ButtonPressedHighlightBorder         { get { return base.ButtonPressedHighlightBorder; } }
			public override Color           ButtonCheckedHighlight               { get { return base.ButtonCheckedHighlight; } }
			public override Color           ButtonCheckedHighlightBorder         { get { return base.ButtonCheckedHighlightBorder; } }
			public override Color           ButtonPressedBorder                  { get { return base.ButtonPressedBorder; } }
			public override Color           ButtonSelectedBorder                 { get { return base.ButtonSelectedBorder; } }
			/// <summary>
			/// The checked button gradient starts with the lightest tint and keeps the stock middle
			/// and end colors.
			/// </summary>
			public override Color           ButtonCheckedGradientBegin           { get { return GradientBegin; } }
			public override Color           ButtonCheckedGradientMiddle          { get { return base.ButtonCheckedGradientMiddle; } }
			public override Color           ButtonCheckedGradientEnd             { get { return base.ButtonCheckedGradientEnd; } }
			/// <summary>
			/// For a selected button both ends use the lightest tint and only the middle comes from
			/// the base table.
			/// </summary>
			public override Color           ButtonSelectedGradientBegin          { get { return GradientBegin; } }
			public override Color           ButtonSelectedGradientMiddle         { get { return base.ButtonSelectedGradientMiddle; } }
			public override Color           ButtonSelectedGradientEnd            { get { return GradientBegin; } }
			public override Color           ButtonPressedGradientBegin           { get { return base.ButtonPressedGradientBegin; } }
			public override Color           ButtonPressedGradientMiddle          { get { return base.ButtonPressedGradientMiddle; } }
			public override Color           ButtonPressedGradientEnd             { get { return GradientBegin; } }
			public override Color           CheckBackground                      { get { return base.CheckBackground; } }
			public override Color           CheckSelectedBackground              { get { return base.CheckSelectedBackground; } }
			public override Color           CheckPressedBackground               { get { return base.CheckPressedBackground; } }
			public override Color           GripDark                             { get { return base.GripDark; } }
			public override Color           GripLight                            { get { return base.GripLight; } }
			/// <summary>
			/// The image margin runs the full ramp: SuperLight, then Light, then Yellow.
			/// </summary>
			public override Color           ImageMarginGradientBegin             { get { return GradientBegin; } }
			public override Color           ImageMarginGradientMiddle            { get { return GradientMiddle; } }
			public override Color           ImageMarginGradientEnd               { get { return GradientEnd; } }
			public override Color           ImageMarginRevealedGradientBegin     { get { return base.ImageMarginRevealedGradientBegin; } }
			public override Color           ImageMarginRevealedGradientMiddle    { get { return base.ImageMarginRevealedGradientMiddle; } }
			public override Color           ImageMarginRevealedGradientEnd       { get { return base.ImageMarginRevealedGradientEnd; } }
			/// <summary>
			/// The menu strip runs from the middle tint to the lightest, the reverse of the tool
			/// strip's light-to-dark direction.
			/// </summary>
			public override Color           MenuStripGradientBegin               { get { return GradientMiddle; } }
			public override Color           MenuStripGradientEnd                 { get { return GradientBegin; } }
			public override Color           MenuItemSelected                     { get { return base.MenuItemSelected; } }
			public override Color           MenuItemBorder                       { get { return GradientMiddle; } }
			public override Color           MenuBorder                           { get { return GradientEnd; } }
			/// <summary>
			/// Begin, middle and end all return GradientMiddle, so selected and pressed menu items
			/// get a flat fill of the middle tint.
			/// </summary>
			public override Color           MenuItemSelectedGradientBegin        { get { return GradientMiddle; } }
			public override Color           MenuItemSelectedGradientEnd          { get { return GradientMiddle; } }
			public override Color           MenuItemPressedGradientBegin         { get { return GradientMiddle; } }
			public override Color           MenuItemPressedGradientMiddle        { get { return GradientMiddle; } }
			public override Color           MenuItemPressedGradientEnd           { get { return GradientMiddle; } }
			public override Color           RaftingContainerGradientBegin        { get { return base.RaftingContainerGradientBegin; } }
			public override Color           RaftingContainerGradientEnd          { get { return base.RaftingContainerGradientEnd; } }
			/// <summary>
			/// The dark separator line is the system DarkOrange and the light line is OrangeLight,
			/// so it stays orange whatever the gradient fields hold.
			/// </summary>
			public override Color           SeparatorDark                        { get { return Color.DarkOrange; } }
			public override Color           SeparatorLight                       { get { return OrangeLight; } }
			public override Color           StatusStripGradientBegin             { get { return GradientMiddle; } }
			public override Color           StatusStripGradientEnd               { get { return GradientBegin; } }
			public override Color           ToolStripBorder                      { get { return GradientMiddle; } }
			public override Color           ToolStripDropDownBackground          { get { return base.ToolStripDropDownBackground; } }
			public override Color           ToolStripGradientBegin               { get { return GradientBegin; } }
			public override Color           ToolStripGradientMiddle              { get { return GradientMiddle; } }
			public override Color           ToolStripGradientEnd                 { get { return GradientEnd; } }
			public override Color           ToolStripContentPanelGradientBegin   { get { return GradientMiddle; } }
			public override Color           ToolStripContentPanelGradientEnd     { get { return GradientEnd; } }
			/// <summary>
			/// Both ends return the same color, so the tool strip panel is painted as a solid
			/// block.
			/// </summary>
			public override Color           ToolStripPanelGradientBegin          { get { return GradientMiddle; } }
			public override Color           ToolStripPanelGradientEnd            { get { return GradientMiddle; } }
			public override Color           OverflowButtonGradientBegin          { get { return GradientBegin; } }
			public override Color           OverflowButtonGradientMiddle         { get { return GradientMiddle; } }
			public override Color           OverflowButtonGradientEnd            { get { return GradientEnd; } }
		}

		/// <summary>
		/// Receives callbacks from the printing support library and passes them to the form only as
		/// a flag.
		/// </summary>
		private class SpoolerEvents : DYMOPrintingSupportLib.ISpoolerMonitorEvents
		{
			private MainForm _mainForm;
            
			public SpoolerEvents(MainForm mainForm) 
			{
				_mainForm = mainForm;
			}
			#region DYMOPrintingSupportLib.ISpoolerMonitorEvents Members

			public void OnStatusChanged(string PrinterName)
			{
                // PrinterName is ignored, so a change on any printer sets the same single flag;
                // the lock keeps the write consistent with readers that hold the same lock object.
                lock ( _mainForm._printerStatusChangedLock ) 
                {
                    _mainForm._printerStatusChanged = true;
                }                            
			}

			#endregion

		}
		/// <summary>
		/// DataFormats.GetFormat registers the name with the Windows clipboard on first use and
		/// returns the same format id for later calls with that name.
		/// </summary>
		public static System.Windows.Forms.DataFormats.Format RhinoData = System.Windows.Forms.DataFormats.GetFormat("RhinoData");

	}
}
