/*
 * Flags characters the device's big font can't print, checked only in device mode with the big
 * font size and shrink-to-fit off; there is no fix. The visitor tests the upper-cased text, so a
 * lower-case letter is judged, and reported, by its upper-case form.
 */
namespace DYMO.RhinoPro.SDK {
    public class UnsupportedCharForBigFontRule : IValidationRule
    {
        private class ValidationVisitor : ICellDataItemVisitor
        {
            private ValidationManager _vm;
            internal string UnsupportedChars = "";

            internal ValidationVisitor(ValidationManager vm)
            {
                _vm = vm;
            }

            public void VisitText(CellDataText item)
            {
                // E.g. text "ab" is tested as "AB", and an unsupported b shows up as "B" in the
                // message.
                string text = item.Text.ToUpper();
                for (int i = 0; i < text.Length; i++)
                {
                    char c = text[i];
                    if (!_vm.CommLibrary.IsCharacterSupportedForBigFont(c) &&
                        UnsupportedChars.IndexOf(c) < 0)
                    {
                        UnsupportedChars += c;
                    }
                }
            }

            public void VisitBarcode(CellDataBarcode item)
            {
            }

            public void VisitSymbol(CellDataSymbol item)
            {
            }

            public void VisitLineSeparator(CellDataLineSeparator item)
            {
            }
        }

        public override ValidationType ValidationMode
        {
            get { return ValidationType.Device; }
        }

        public override ValidationContext ValidationContext
        {
            get { return ValidationContext.Cell; }
        }

        public override ValidationError Apply(ValidationManager vm)
        {
            // Any of three conditions skips the check: not device mode, a font size other than
            // BIG, or shrink-to-fit.
            if (
                !vm.CellRenderParams.IsDeviceMode || vm.CellRenderParams.DeviceFont.Size != DeviceFont.FontSize.BIG ||
                vm.CellRenderParams.ShrinkToFit)
            {
                return null;
            }

            ValidationVisitor visitor = new ValidationVisitor(vm);
            foreach (ICellDataItem item in vm.CellData.Items)
            {
                item.Visit(visitor);
            }

            if (visitor.UnsupportedChars != "")
            {
                return vm.CreateCellError(string.Format(Properties.Resource.UnsupportedCharsBigFont,
                                                        visitor.UnsupportedChars));
            }
            return null;
        }

        /// <summary>
        /// Left empty: Fix on this rule changes nothing, so the error remains until the design
        /// changes.
        /// </summary>
        public override void Fix(ValidationManager vm)
        {
        }
    }
}
