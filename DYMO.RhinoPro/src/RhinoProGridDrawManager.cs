/*
 * Changes how a SmartPropertyGrid paints rows. Children of top-level properties are grouped by
 * their parent's display name, and every second group gets a translucent green background unless
 * the row is selected. Both background overrides share the parentProps list, so a row's label cell
 * and value cell get the same shade. Category rows also show a right-aligned hint string beyond
 * the label column.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Resources;
using System.Xml.Serialization;
using System.Collections.Generic;

using VisualHint.SmartPropertyGrid;
using DYMO.Controls;
using DYMO.Common;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Shades every other group of child properties and draws a hint in category rows.
    /// </summary>
    public class RhinoProGridDrawManager : DotnetDrawManager
    {
        /// <summary>
        /// Alpha 25 out of 255 leaves the green fill mostly transparent over the cell.
        /// </summary>
        private SolidBrush bkBrush = new SolidBrush(Color.FromArgb(25, 30, 180, 40));
        /// <summary>
        /// Group order is the order in which parents are first painted, not their order in the
        /// grid; e.g. parents A, B and C seen in that order get 0, 1 and 2, and only B's children
        /// are shaded. Matching is by display name, so parents with the same name share one entry,
        /// and this class never removes entries.
        /// </summary>
        public List<string> parentProps = new List<string>();

        override public void DrawPropertyLabelBackground(Graphics graphics, Rectangle rect, PropertyVisibleDeepEnumerator enumSelf)
        {
            // Only rows whose parent is a root-level property are grouped; root rows and deeper
            // descendants use the default background.
            if (enumSelf.Parent != null && !enumSelf.Parent.HasParent)
            {
                int order = parentProps.IndexOf(enumSelf.Parent.Property.DisplayName);
                if (order < 0)
                {
                    parentProps.Add(enumSelf.Parent.Property.DisplayName);
                    order = parentProps.Count - 1;
                }
                // Selected rows go to the base class so that the selection highlight is kept.
                if (order % 2 != 0 && !enumSelf.Property.Selected)
                {
                    graphics.FillRectangle(bkBrush, rect);
                    return;
                }
            }
            base.DrawPropertyLabelBackground(graphics, rect, enumSelf);
        }

        override public void DrawPropertyValueBackground(Graphics graphics, Rectangle rect, PropertyEnumerator enumSelf)
        {
            if (enumSelf.Parent != null && !enumSelf.Parent.HasParent)
            {
                int order = parentProps.IndexOf(enumSelf.Parent.Property.DisplayName);
                if (order < 0)
                {
                    parentProps.Add(enumSelf.Parent.Property.DisplayName);
                    order = parentProps.Count - 1;
                }
                if (order % 2 != 0 && !enumSelf.Property.Selected)
                {
                    graphics.FillRectangle(bkBrush, rect);
                    return;
                }
            }
            base.DrawPropertyValueBackground(graphics, rect, enumSelf);
        }

        override public void DrawCategoryLabelText(Graphics graphics, Rectangle rect, Color textColor, PropertyEnumerator enumSelf)
        {
            Rectangle r = rect;
            try
            {
                // r limits the base label to the label column; if reading the width throws, r
                // stays the full rect and no hint is drawn.
                int catwidth = enumSelf.Property.ParentGrid.LabelColumnWidth;
                r = new Rectangle(rect.Left, rect.Top, catwidth, rect.Height);
                Rectangle rt = new Rectangle(rect.Left + catwidth, rect.Top, rect.Width - catwidth, rect.Height);
                // The hint fills the value column, right-aligned on one line and cut with an
                // ellipsis when it is too long.
                TextRenderer.DrawText(graphics, Strings.sPropertyGridCategory_hint, enumSelf.Property.Font
                    , rt, SystemColors.ControlDarkDark, TextFormatFlags.EndEllipsis | TextFormatFlags.Right | TextFormatFlags.SingleLine);
            }
            catch
            {
            }
            base.DrawCategoryLabelText(graphics, r, textColor, enumSelf);
        }
    }
}
