using System.Drawing;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// FlagLeftDataCell is <see cref="DataLabelCell"/> implementation for the <see cref="FlagLabel"/>.
	/// FlagLabel has two DataLabelCells - FlagLeftDataCell and FlagRightDataCell.
	/// Each of these two cells propagates graphic settings to another one.
	/// </summary>
	class FlagLeftDataCell : DataLabelCell
	{
		private FlagLabel _label;

		internal FlagLeftDataCell(FlagLabel label)
		{
			_label = label;
		}

		public override GraphicInfo LeftGraphic
		{
			set
			{
				base.LeftGraphic = value;
				// With ImageSymmetry on, the partner cell is mirrored, so a left graphic here
				// becomes its right graphic.
				if (_label.ImageSymmetry)
				{
					_label.Cell2.RightGraphic = value;
				}
				else
				{
					_label.Cell2.LeftGraphic = value;
				}
			}
		}

		public override GraphicInfo RightGraphic
		{
			set
			{
				// Mirrors LeftGraphic: under ImageSymmetry the partner cell receives this graphic
				// on its left side.
				base.RightGraphic = value;
				if (_label.ImageSymmetry)
				{
					_label.Cell2.LeftGraphic = value;
				}
				else
				{
					_label.Cell2.RightGraphic = value;
				}
			}
		}

		public override GraphicInfo TopGraphic
		{
			set
			{
				base.TopGraphic = value;
				_label.Cell2.TopGraphic = value;
			}
		}

		public override GraphicInfo BottomGraphic
		{
			set
			{
				base.BottomGraphic = value;
				_label.Cell2.BottomGraphic = value;
			}
		}

		public override void ClearAllGraphics()
		{
			// Only sides that actually hold an image are reset, and each reset is applied to Cell2
			// as well (the left and right ones through the setters, on the mirrored side under
			// ImageSymmetry) so both flag halves stay in step.
			if (base.LeftGraphic.Image != null)
			{
				LeftGraphic = new GraphicInfo();
			}
			if (base.TopGraphic.Image != null)
			{
				base.TopGraphic = new GraphicInfo();
				_label.Cell2.TopGraphic = new GraphicInfo();
			}
			if (base.RightGraphic.Image != null)
			{
				RightGraphic = new GraphicInfo();
			}
			if (base.BottomGraphic.Image != null)
			{
				base.BottomGraphic = new GraphicInfo();
				_label.Cell2.BottomGraphic = new GraphicInfo();
			}
		}
	}
}
