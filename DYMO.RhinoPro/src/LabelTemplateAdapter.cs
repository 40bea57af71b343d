/*
 * Exposes a label template's settings to a property grid through a dynamic type descriptor; each
 * property forwards to the template, converting where needed (tape width range, cut mode as a
 * bool, font wrappers). The constructor records the resolutions and sets the printable extent
 * across the tape in pixels, as the maximum width for vertical labels or the maximum height
 * otherwise. UpdatePropertyAttributes changes attribute objects obtained through TypeDescriptor.
 * It hides CutMode unless the current printer supports auto cut, shows exactly one of Font and
 * DeviceFont depending on device mode, and replaces displayed value strings with resource text. It
 * has to be called again whenever the printer or preview mode changes for the grid to reflect it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;

using VisualHint.SmartPropertyGrid;

using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{    
    public abstract class LabelTemplateAdapter : DynamicTypeDescriptor
    {
        /// <summary>
        /// The wrapped template; every property getter and setter reads or writes it directly.
        /// </summary>
        private LabelTemplate _data;
        /// <summary>
        /// Resolutions used to convert the printable tape width to pixels.
        /// </summary>
        protected float _xRes;
        protected float _yRes;
        /// <summary>
        /// Only one of these is nonzero after construction, chosen by the label's orientation.
        /// </summary>
        protected int _maxWidth;
        protected int _maxHeight;
        protected RhinoFramework _framework;
        protected int _dataRowIndex;
        /// <summary>
        /// Built lazily from the template's device font and kept until DeviceFont is set.
        /// </summary>
        private PrinterFont _printerFont = null;

        public LabelTemplateAdapter(LabelTemplate labelTemplate, RhinoFramework framework, float xRes, float yRes, int dataRowIndex)
        {
            this._data = labelTemplate;
            this._framework = framework;
            this._xRes = xRes;
            this._yRes = yRes;
            this._maxWidth = this._maxHeight = 0;
            this._dataRowIndex = dataRowIndex;

            // The printable width lies across the tape, so it bounds width on vertical labels and
            // height on horizontal ones.
            if (_data.IsVertical)
                this._maxWidth = Convert.ToInt32(this._framework.TapeMetrics.PrintableWidth.ToPixels(xRes));
            else
                this._maxHeight = Convert.ToInt32(this._framework.TapeMetrics.PrintableWidth.ToPixels(yRes));
        }

        public virtual void UpdatePropertyAttributes()
        {
            {
                //set correct CutMode attribute depending on the current printer type (auto cut supported or not)
                AttributeCollection attr = TypeDescriptor.GetProperties(this.GetType())[nameof(CutMode)].Attributes;
                // Changes are made on the attribute instances returned for this type; if the
                // attribute is missing, visibility is left unchanged.
                DynamicBrowsableAttribute dynamicBrowsableAttribute = attr[typeof(DynamicBrowsableAttribute)] as DynamicBrowsableAttribute;
                if (dynamicBrowsableAttribute != null)
                    dynamicBrowsableAttribute.IsBrowsable = _framework.CurrentPrinter.IsAutoCutSupported;
            }

            {
                //set correct font attributes depending on the current preview mode (device or emulator)
                var fontAttr = TypeDescriptor.GetProperties(this.GetType())[nameof(Font)].Attributes;
                var deviceFontAttr = TypeDescriptor.GetProperties(this.GetType())[nameof(DeviceFont)].Attributes;

                var fontDynamicBrowsableAttribute = fontAttr[typeof(DynamicBrowsableAttribute)] as DynamicBrowsableAttribute;
                var deviceFontDynamicBrowsableAttribute = deviceFontAttr[typeof(DynamicBrowsableAttribute)] as DynamicBrowsableAttribute;

                // Both attributes must be present; otherwise neither visibility is changed.
                if (fontDynamicBrowsableAttribute != null && deviceFontDynamicBrowsableAttribute != null)
                {
                    fontDynamicBrowsableAttribute.IsBrowsable = !_framework.LabelManager.IsDeviceMode;
                    deviceFontDynamicBrowsableAttribute.IsBrowsable = _framework.LabelManager.IsDeviceMode;
                }
            }

            {
                ResourceManager resourceManager = PropertyStrings.ResourceManager;
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this.GetType());
                // Each displayed string is treated as a resource key and replaced in place when
                // the resource exists; strings with no matching resource stay as they are.
                for (int i = 0; i < properties.Count; i++)
                {
                    PropertyDescriptor property = properties[i];
                    PropertyValueDisplayedAsAttribute attribute = property.Attributes[typeof(PropertyValueDisplayedAsAttribute)] as PropertyValueDisplayedAsAttribute;
                    if (attribute != null)
                        for (int j = 0; j < attribute.DisplayedStrings.Length; j++)
                        {
                            string currvalue = attribute.DisplayedStrings[j];
                            string tmp = resourceManager.GetString(currvalue);
                            if (tmp != null)
                                attribute.DisplayedStrings[j] = tmp;
                        }
                }
            }
        }

        /// <summary>
        /// Write-only; negative rows are clamped to 0.
        /// </summary>
        [Browsable(false)]
		public int DataRowIndex
        {
            set { _dataRowIndex = Math.Max(0, value); }
        }
     
        [RhinoCategory("Category_LabelSettings")]
        [RhinoDisplayName("LabelTemplateAdapter_TapeWidth_DisplayName")]
		[Editor(typeof(RangeTapeWidthEditor), typeof(UITypeEditor))]
        [PropertyOrder(10, 10)]
        [RhinoDescription("LabelTemplateAdapter_TapeWidth_Description")]
        public RangeTapeWidth TapeWidth
        {
            get
            {
                // The range bounds are the widths of the first and last entries in the printer's
                // tape list, paired with the template's current width.
                return new RangeTapeWidth(_framework.CurrentPrinter.Tapes[0].TapeWidth,
                    _framework.CurrentPrinter.Tapes[_framework.CurrentPrinter.Tapes.Count - 1].TapeWidth,
                    _data.TapeWidth);
            }
            // Only the chosen width is written back; the bounds are rebuilt on each read.
            set { _data.TapeWidth = value._tapeWidth; }
        }

        [RhinoCategory("Category_LabelSettings")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyOrder(10, 20)]
        [RhinoDescription("LabelTemplateAdapter_ShrinkToFit_Description")]
        [RhinoDisplayName("LabelTemplateAdapter_ShrinkToFit_DisplayName")]
        public bool ShrinkToFit
        {
            get { return _data.ShrinkToFit; }
            set { _data.ShrinkToFit = value; }
        }

        [PropertyOrder(10, 30)]
        [PropertyValueDisplayedAs("", "")]
        [RhinoCategory("Category_LabelSettings")]
        [RhinoDescription("LabelTemplateAdapter_CutMode_Description")]
        [RhinoDisplayName("LabelTemplateAdapter_CutMode_DisplayName")]
        [DynamicBrowsable(true)]
        public bool CutMode
        {
            // True means cut at perforations and false means chain marks; any other stored mode
            // reads as false.
            get { return _data.CutMode == TapeCutMode.cmCutAtPerforations; }
            set { _data.CutMode = value ? TapeCutMode.cmCutAtPerforations : TapeCutMode.cmChainMarks; }
        }

        [RhinoCategory("Category_LabelSettings")]
        [RhinoDisplayName("LabelTemplateAdapter_Border_DisplayName")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyOrder(10, 50)]
        [RhinoDescription("LabelTemplateAdapter_Border_Description")]
        public virtual bool Border
        {
            get { return _data.HasBorder; }
            set { _data.HasBorder = value; }
        }

        [PropertyOrder(10, 60)]
        [PropertyValueDisplayedAs("", "")]
        [RhinoCategory("Category_LabelSettings")]
        [RhinoDescription("LabelTemplateAdapter_HasBarcodeText_Description")]
        [RhinoDisplayName("LabelTemplateAdapter_HasBarcodeText_DisplayName")]
        public bool HasBarcodeText
        {
            get { return _data.HasBarcodeHumanReadable; }
            set { _data.HasBarcodeHumanReadable = value; }
        }

        [Editor(typeof(FontPropEditor), typeof(UITypeEditor))]
        [RhinoDisplayName("LabelTemplateAdapter_Font_DisplayName")]
        [DynamicBrowsable(true)]
        [PropertyOrder(10, 21)]
        [RhinoCategory("Category_LabelSettings")]
        [RhinoDescription("LabelTemplateAdapter_Font_Description")]
        public FontProp Font
        {
            get
            {
                // A new wrapper is returned on each read, and the setter stores only its inner
                // font.
                return new FontProp(_data.Font);
            }
            set { _data.Font = value.Font; }
        }

        [PropertyOrder(10, 22)]
        [RhinoCategory("Category_LabelSettings")]
        [RhinoDisplayName("LabelTemplateAdapter_DeviceFont_DisplayName")]
        [DynamicBrowsable(true)]
        [Editor(typeof(PrinterFontEditor), typeof(UITypeEditor))]
        [RhinoDescription("LabelTemplateAdapter_DeviceFont_Description")]
        public PrinterFont DeviceFont
        {
            get
            {
                // Cached after the first read so the grid keeps editing the same wrapper object.
                if (_printerFont == null)
                    _printerFont = new PrinterFont(_data.DeviceFont, _framework);

                return _printerFont;
            }
            set
            {
                // Both the template's device font and the cached wrapper are replaced, keeping
                // them consistent.
                _data.DeviceFont = value.DeviceFont;
                _printerFont = value;
            }
        }
    }
}
