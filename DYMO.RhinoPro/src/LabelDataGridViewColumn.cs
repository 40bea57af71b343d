/*
 * Supplies the grid column whose cells are LabelDataGridViewCell instances.
 */
namespace DYMO.RhinoPro
{
	using System;
	using System.Windows.Forms;

	public class LabelDataGridViewColumn : DataGridViewColumn
	{
		public LabelDataGridViewColumn() : base(new LabelDataGridViewCell())
		{
		}

		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				// Null passes; otherwise LabelDataGridViewCell must be assignable to the
				// template's type.
				if (value != null && !value.GetType().IsAssignableFrom(typeof(LabelDataGridViewCell)))
				{
					throw new InvalidCastException("Must be a Label Data Cell");
				}
				base.CellTemplate = value;
			}
		}
	}
}
