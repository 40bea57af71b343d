/*
 * Holds a list of cell scale factors and exposes each one to a property grid as its own editable
 * float, named [1], [2] and so on. CellFactors stores the factors as floats. Each GetProperties
 * call builds a fresh CellFactorPropertyDescriptor for every factor, and each descriptor holds its
 * own copy of the value. An edited value must lie between 0.5 and 64 and is rounded up to a
 * multiple of 0.5. CellFactorsObjectConverter then builds a whole new CellFactors from the
 * descriptors' values, looked up by the same bracketed names, and shows the collapsed value as one
 * fixed label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using DYMO.Common;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Collections;
using System.Globalization;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Describes one factor as a float property whose value is kept inside the descriptor itself,
    /// so setting it does not change the CellFactors array it was built from.
    /// </summary>
    class CellFactorPropertyDescriptor : PropertyDescriptor
    {
        private float _value;

        public CellFactorPropertyDescriptor(string name, Attribute[] attrs, float value)
            : base(name, attrs)
        {
            this._value = value;
        } 
         
        public override Type ComponentType
        {
            get { return typeof(CellFactors); }
        }

        public override bool IsReadOnly {
            get { return false; }
        }
        
        public override Type PropertyType
        {
            get { return typeof(float); }
        }

        //  Methods
        public override object GetValue(object component)
        {
            return _value;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
            _value = 1;
        }

        public override void SetValue(object component, object value)
        {
            float fValue = (float)value;
            // Values outside 0.5 to 64 are refused with an exception that carries the formatted
            // range message. The unboxing cast above needs a boxed float and throws for any other
            // type.
            if (fValue < 0.5f || fValue > 64f)
            {
                throw new Exception(string.Format(Strings.sCellFactorRangeError, 0.5f, 64f));
            }
            else
            {
                // Rounds up to the next multiple of 0.5 by working in hundredths. For example, 1.3
                // gives 130 with a remainder of 30, so 130 + 20 = 150 is stored as 1.5. A value of
                // 2.0 gives 200 with a remainder of 0 and stays 2.0.
                int iValue = (int)Math.Round(fValue * 100);
                int lastDigit = iValue % 50;
                if (lastDigit == 0)
                {
                    _value = (float)iValue / 100;
                }
                else
                {
                    _value = (float)(iValue + (50 - lastDigit))/100;
                }
            }
        }

        /// <summary>
        /// Returning false means the value is never reported as changed from a default, so designer
        /// serialization skips these built-up properties.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        /// <summary>
        /// Builds the one-based bracketed name, so index 0 gives "[1]". CreateInstance looks values
        /// up by this same name, so both sides must keep using it.
        /// </summary>
        public static string GetPropertyName(int factorIndex)
        {
            return '[' + (factorIndex + 1).ToString() + ']';
        }
    }

    public class CellFactors : DynamicTypeDescriptor
    {
        /// <summary>
        /// Factors in display units, such as 1.5; the int form read by the constructor and returned
        /// by Factors is ten times this.
        /// </summary>
        private float[] _factors;
        /// <summary>
        /// Converts back to tenths by truncation: 1.5 becomes 15, and 1.25 becomes 12.
        /// </summary>
        public int[] Factors {
            get
            {
                int[] factors = new int[_factors.Length];
                for (int i = 0; i < _factors.Length; i++)
                {
                    factors[i] = (int)(_factors[i] * 10.0);
                }
                return factors;
            }
        }

        /// <summary>
        /// Takes factors in tenths, so 15 becomes 1.5. This path does no range check and no
        /// rounding to 0.5.
        /// </summary>
        public CellFactors(int[] factors)
        {
            _factors = new float[factors.Length];
            for (int i = 0; i < factors.Length; i++)
            {
                _factors[i] = (float)factors[i] / 10;
            }
        }
        /// <summary>
        /// Takes display-unit floats and rounds each one up to a multiple of 0.5 the same way
        /// SetValue does, so 0.7 becomes 70, remainder 20, and is stored as 1.0. The range is not
        /// checked here.
        /// </summary>
        public CellFactors(float[] factors)
        {
            _factors = new float[factors.Length];
            for (int i = 0; i < factors.Length; i++)
            {
                int iValue = (int)Math.Round(factors[i] * 100);
                int lastDigit = iValue % 50;
                if (lastDigit == 0)
                {
                    _factors[i] = (float)iValue / 100;
                }
                else
                {
                    _factors[i] = (float)(iValue + (50 - lastDigit)) / 100;
                }

            }
        }

        //  Methods
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Every call builds a new collection and new descriptors, each seeded with the current
            // stored factor and the caller's attributes.
            PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(null);

            for (int i = 0; i < _factors.Length; i++)
            {
                pdc.Add(new CellFactorPropertyDescriptor(CellFactorPropertyDescriptor.GetPropertyName(i), attributes, _factors[i]));
            }

            return pdc;
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(null);

            for (int i = 0; i < _factors.Length; i++)
            {
                // Same as the overload above, but the descriptors get no attributes.
                pdc.Add(new CellFactorPropertyDescriptor(CellFactorPropertyDescriptor.GetPropertyName(i),null, _factors[i]));
            }

            return pdc;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            if (!(obj is CellFactors)) return false;

            // Compares the tenths arrays from Factors element by element, so two instances are
            // equal when their lengths and truncated tenths match.
            return System.Linq.Enumerable.SequenceEqual(this.Factors, (obj as CellFactors).Factors);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    class CellFactorsObjectConverter : ExpandableObjectConverter
    {
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;

        }
    
        /// <summary>
        /// Creates one float for each entry in propertyValues and looks each one up by its
        /// bracketed name. A missing name or a non-float value makes the unboxing cast throw. The
        /// result goes through the rounding constructor.
        /// </summary>
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            float[] factors = new float[propertyValues.Count];
            for(int i=0; i<factors.Length; i++)
            {
                factors[i] = (float)propertyValues[CellFactorPropertyDescriptor.GetPropertyName(i)];
            }
            return new CellFactors(factors);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Every CellFactors shows the same fixed label in its collapsed row rather than its
            // numbers.
            if (destinationType == typeof(string) )
                return  Strings.Factors;
            
            return base.ConvertTo(context, culture, value, destinationType);
        }

    }

}
