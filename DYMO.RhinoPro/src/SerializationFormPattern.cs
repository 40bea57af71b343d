/*
 * Holds an editable pattern string in a single TextBox32 and keeps a Range that mirrors the user's
 * current selection in that box. Key-up, mouse-up and mouse-move while a button is held all call
 * UpdatePatternSelection, which copies the box selection into _selRange and raises
 * SelectionChanged only when the range differs from before. Every text edit raises PatternChanged.
 * Callers read the selected text through GetPatternSelection, which normalizes a range and slices
 * the text with GetPatternSubstring. Range is a plain mutable start/end pair that can be swapped
 * into order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Summary description for SerializationFormPattern.
    /// </summary>
    public class SerializationFormPattern : System.Windows.Forms.UserControl
    {
        #region Events
        /// <summary>
        /// Raised only when the tracked range really changes, not on every key or mouse event that
        /// reaches the box.
        /// </summary>
        public event EventHandler SelectionChanged;
        /// <summary>
        /// Raised on every TextChanged of the box, including changes made through the Pattern
        /// setter.
        /// </summary>
        public event EventHandler PatternChanged;
        #endregion

        private System.ComponentModel.IContainer components = null;
        private TextBox32 tbPattern;
        /// <summary>
        /// Character indices of the selection; when nothing is selected it is reset to 0..0 rather
        /// than holding the caret position.
        /// </summary>
        Range _selRange = new Range();
        /// <summary>
        /// True from MouseDown until MouseUp, so MouseMove reads the selection only while a drag is
        /// in progress.
        /// </summary>
        bool _selectionDrag;

        #region Construction/Destruction
        public SerializationFormPattern()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            tbPattern.HideSelection = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != components)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        public TextBox32 GetTextBox32Control
        {
            get { return tbPattern; }
        }

        public Range SelectionRange
        {
            get { return _selRange; }
        }

        /// <summary>
        /// Reading Length calls Normalize, so this check also puts a reversed range into
        /// start-before-end order.
        /// </summary>
        public bool IsAnythingSelected()
        {
            if (_selRange.Length != 0)
                return true;
            return false;
        }

        #region Properties
        public string Pattern
        {
            get { return tbPattern.Text; }
            set { tbPattern.Text = value; }
        }

        public string GetPatternSelection() 
        {
            // Normalizing first turns a reversed range such as 7..3 into 3..7, so Substring gets a
            // positive length.
            _selRange.Normalize();
            return GetPatternSubstring(_selRange.Start, _selRange.End);
        }

        /// <summary>
        /// The caller's Range is normalized in place, so the passed object is changed.
        /// </summary>
        public string GetPatternSelection(Range range) 
        {
            range.Normalize();
            return GetPatternSubstring(range.Start, range.End);
        }

        /// <summary>
        /// An end of -1 or past the text means "to the end". With text "ABCDE", (1, -1) gives
        /// "BCDE". A start equal to the length gives "", and an end before the start makes
        /// Substring throw, which the catch turns into "".
        /// </summary>
        public string GetPatternSubstring(int startIndex, int endIndex) 
        {
            // if startIndex is out of range, return ""
            if (startIndex < 0 || startIndex > tbPattern.Text.Length)
                return "";

            // if endIndex is out of range, set it to tbPattern.Text.Length 
            if (endIndex == -1 || endIndex > tbPattern.Text.Length)
                endIndex = tbPattern.Text.Length;

            string str = tbPattern.Text;
            try 
            {
                return str.Substring(startIndex, endIndex - startIndex);
            }
            catch 
            {
            }
            return "";
        }
        #endregion

        private void UpdatePatternSelection()
        {
            // Copy of the old range, used to tell whether the selection actually moved.
            Range tmpRange = new Range(_selRange);

            if (tbPattern.SelectionLength > 0)
            {
                _selRange.Start = tbPattern.SelectionStart;
                _selRange.End = tbPattern.SelectionStart + 
                    tbPattern.SelectionLength;
            }
            else
            {
                _selRange.Clear();                
            }

            // Both ends are compared, so 2..5 becoming 2..6 fires the event, but repeated key-ups
            // with no change do not.
            if (SelectionChanged != null && !tmpRange.Compare(_selRange))
                SelectionChanged(this, EventArgs.Empty);
        }

        #region GUI Handlers
        private void tbPattern_TextChanged(object sender, System.EventArgs e)
        {
            if (PatternChanged != null)
                PatternChanged(this, EventArgs.Empty);
        }

        private void tbPattern_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            UpdatePatternSelection();
        }

        private void tbPattern_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _selectionDrag = true;
        }

        private void tbPattern_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_selectionDrag)
                UpdatePatternSelection();
        }

        private void tbPattern_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _selectionDrag = false;
            // The final read on release also catches a plain click, which sets no drag movement.
            UpdatePatternSelection();
        }

        private void tbPattern_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label label1;
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                typeof(SerializationFormPattern));
            this.tbPattern = new DYMO.RhinoPro.TextBox32();
            label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            this.tbPattern.AcceptsReturn = true;
            resources.ApplyResources(this.tbPattern, "tbPattern");
            this.tbPattern.Name = "tbPattern";
            this.tbPattern.MouseDown += 
                new System.Windows.Forms.MouseEventHandler(this.tbPattern_MouseDown);
            this.tbPattern.MouseMove += 
                new System.Windows.Forms.MouseEventHandler(this.tbPattern_MouseMove);
            this.tbPattern.MouseDoubleClick += 
                new System.Windows.Forms.MouseEventHandler(
                    this.tbPattern_MouseDoubleClick);
            this.tbPattern.KeyUp += 
                new System.Windows.Forms.KeyEventHandler(this.tbPattern_KeyUp);
            this.tbPattern.MouseUp += 
                new System.Windows.Forms.MouseEventHandler(this.tbPattern_MouseUp);
            this.tbPattern.TextChanged += 
                new System.EventHandler(this.tbPattern_TextChanged);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(label1);
            this.Controls.Add(this.tbPattern);
            this.Name = "SerializationFormPattern";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        # endregion
    }

    #region TextBox32
    /// <summary>
    /// A TextBox whose Handle is redeclared with new and simply returns the base handle.
    /// </summary>
    public class TextBox32 : System.Windows.Forms.TextBox, System.Windows.Forms.IWin32Window
    {
        public new IntPtr Handle
        {
            get { return base.Handle; }
        }
    }
    #endregion

    #region Range helper
    /// <summary>
    /// Start may exceed End until Normalize is called; Length normalizes as a side effect.
    /// </summary>
    public class Range
    {
        private int _start;
        private int _end;

        public Range() 
        {
            _start = 0;
            _end = 0;
        }

        public Range(Range range)
        {
            _start = range._start;
            _end = range._end;
        }

        public int Start { 
            get { return _start; }
            set { _start = value; }
        }

        public int End { 
            get { return _end; }
            set { _end = value; }
        }

        public int Length {
            get 
            {
                this.Normalize();
                return this.End - this.Start;
            }
        }

        public void Clear()
        {
            _start = 0;
            _end = 0;
        }

        public void Normalize() 
        {
            if (Start > End) 
            {
                int temp = Start;
                Start = End;
                End = temp;
            }
        }

        /// <summary>
        /// Compares raw ends without normalizing, so 5..2 and 2..5 are not equal.
        /// </summary>
        public bool Compare(Range rg)
        {
            if (rg.Start == _start && rg.End == _end) 
                return true;
            return false; 
        }
    }
    #endregion
}
