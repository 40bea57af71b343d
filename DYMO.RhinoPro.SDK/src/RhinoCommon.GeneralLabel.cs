using System;

using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{	
	/// <summary>
	/// Label type which is useful for scripting. Contains a single cell with 
	/// adjustable length, which can expand over one or more physical labels.
	/// Non-adjustable length is not supported by framework
	/// </summary>
	public class GeneralLabel : OneCellLabel
	{
		/// <summary>
		/// GeneralLabel label constructor
		/// </summary>
        public GeneralLabel()
            : base(typeof(GeneralLabelCell))
        {
            // The cell is set to variable length here. The cell's own setter throws if anyone
            // later tries true.
            Cell.HasFixedLength = false;
        }

        public override bool HasFixedLength
        {
            get
            {
                // This label always reports variable length, and assignments are ignored rather
                // than rejected.
                return false;
            }
            set
            {
                // do nothing
            }
        }


        /// <summary>
        /// 567 twips is about 10 mm. It is only added when printing, so on-screen layout is
        /// unaffected.
        /// </summary>
        public override float GetTrailerSpacerCellLength(LabelTemplate.RenderParams p)
        {
            if (! p.IsPrinting)
                return 0;

            // case: TapeCut=Advanced; ForceCut=Fixed2mm:
            //   first label had trailer spacer cell of 2mm and cut appears exactly at 2mm from the cell end, 
            //     so only ONE page is printed,
            //   second label's trailer spacer cell was of 0 length, because of AutoCut, 
            //     but then the cut mark appeared at random position, and TWO pages were printed. 
            // Looks like printer always cuts 2 mm after the label content, and since second label's content ends 
            //   at the page end the 2mm cut falls to the second page.

            if (p.PageNo == 1)
                return 567;

            // Later pages get no trailer when the printer cannot auto-cut, or when labels are
            // chained, since no cut follows them.
            if (! p.IsAutoCutSupported || CutMode == TapeCutMode.Chain)
                return 0;
            
            return 567;
        }

        public override bool GetLeaderSpacerCellPrintCutMarks(LabelTemplate.RenderParams p)
        {
            return false;
        }
    }

	/// <summary>
	/// General purpose label cell which allows user to set arbitrary length to it
	/// </summary>
	public class GeneralLabelCell : OneCellLabelCell
	{
		/// <summary>
		/// Indicates whether cell length can be changed arbitrarily or
		/// it have to be fixed according to the label size. 
        /// Doesn't allow to change this property for GeneralLabelCell.
		/// </summary>
		public override bool HasFixedLength
		{			
			// Only false is accepted. Setting true throws, so a GeneralLabelCell can never have
			// fixed length.
			set
			{
                if (value)
                {
					throw new RhinoException(String.Format(Resource.GeneralLabelCell_UnableToSetHasFixedLength));
                }
				base.HasFixedLength = value;
			}
		}
	}
}
