/*
 * Generates a sequence of strings by joining the current values of an ordered list of pattern
 * variables and then advancing them. Static text, formatted integers, single characters and
 * spreadsheet-style Latin letter runs all expose Value, Next and Reset. Without loops, every
 * variable advances in step on each call. With loops, the loops act like the digits of an
 * odometer: the last loop ticks on every call and carries into the one before it when it wraps. A
 * variable driven by a loop must also sit in Vars to appear in the output, and Reset returns every
 * variable and loop to its start.
 */
using System;
using System.Collections.Generic;

namespace DYMO.RhinoPro.SDK.Serialization
{
    public class Pattern
    {
        /// <summary>
        /// Variables whose values are joined, in list order, to form each generated string.
        /// </summary>
        private List<PatternVariable> _vars;
        /// <summary>
        /// Loops are advanced from last to first, so the last one is the innermost.
        /// </summary>
        private List<PatternVariableLoop> _loops;

        public List<PatternVariable> Vars
        {
            get { return _vars; }
        }

        public List<PatternVariableLoop> Loops
        {
            get { return _loops; }
        }

        public Pattern()
        {
            _vars = new List<PatternVariable>();
            _loops = new List<PatternVariableLoop>();
        }

        /// <summary>
        /// Returns the current string and then advances for the next call, so the first call yields
        /// the initial values.
        /// </summary>
        public string Next()
        {
            string result = "";
            foreach (PatternVariable pv in _vars)
            {
                result += pv.Value;
            }
            
            if (_loops.Count > 0)
            {
                // A loop that wraps back to its start returns true and lets the preceding loop
                // advance; the first loop that does not wrap stops the carry. With loops of counts
                // 3 and 2, successive calls move the pair (outer, inner) through (0,0), (0,1),
                // (1,0), (1,1), (2,0), (2,1) and then back to (0,0).
                for (int i = _loops.Count - 1; i >= 0; --i)
                {
                    PatternVariableLoop loop = _loops[i];
                    if (!loop.Next())
                    {
                        break;
                    }
                }
            }
            else
            {
                // Without loops, every variable advances by its own step on each call, so two
                // counters starting at 1 and A give 1A, 2B, 3C.
                foreach (PatternVariable pv in _vars)
                {
                    pv.Next();
                }
            }

            return result;
        }

        public void Reset()
        {
            foreach (PatternVariable pv in _vars)
            {
                pv.Reset();
            }
            foreach(PatternVariableLoop loop in _loops)
            {
                loop.Reset();
            }
        }
    }

    /// <summary>
    /// Holds fixed text; Next and Reset do nothing, so its value is the same in every string.
    /// </summary>
    public class StaticPatternVariable:PatternVariable
    {
        private string _value;

        public StaticPatternVariable(string s)
        {
            _value = s;
        }

        #region IPatternVariable Members

        public string Value
        {
            get { return _value; }
        }

        public void Next()
        {
        }

        public void Reset()
        {
        }

        #endregion
    }

    public class IntPatternVariable:PatternVariable
    {
        private int _current;
        private int _first;
        private int _step;
        private string _format;

        #region IPatternVariable Members

        public string Value
        {
            // Formats with Format. "D3" pads 7 to "007" and lets 1000 print with four digits,
            // while a null Format gives the plain decimal form.
            get { return _current.ToString(this.Format); }
        }
        public int First
        {
            get { return _first; }
            set
            {
                // Setting First also moves the current value back to it.
                _first = value;
                _current = _first;
            }
        }
        public int Step
        {
            get { return _step; }
            set
            {
                _step = value;
            }
        }
        public string Format
        {
            get { return _format; }
            set
            {
                _format = value;
            }
        }

        public IntPatternVariable()
        {
            // The default sequence starts at 1 and steps by 1; Format stays null.
            _current = 1;
            _first = 1;
            _step = 1;
        }

        public IntPatternVariable(int first, int step)
        {
            _current = first;
            _first = first;
            _step = step;
        }

        public void Next()
        {
            // There is no wrap or bound: the value keeps moving by Step, and a negative step
            // counts down.
            _current += _step;
        }

        public void Reset()
        {
            _current = _first;
        }

        #endregion
    }

    public class CharPatternVariable : PatternVariable
    {
        private char _current;
        private char _first;
        private int _step;

        #region IPatternVariable Members

        public string Value
        {
            get { return _current.ToString(); }
        }
        public char First
        {
            get { return _first; }
            set
            {
                _first = value;
                _current = _first;
            }
        }
        public int Step
        {
            get { return _step; }
            set
            {
                _step = value;
            }
        }

        public CharPatternVariable()
        {
            _current = 'A';
            _first = 'A';
            _step = 1;
        }

        public CharPatternVariable(char first, int step)
        {
            _current = first;
            _first = first;
            _step = step;
        }

        public void Next()
        {
            // Plain character arithmetic: 'A' with step 2 gives 'C', and nothing wraps after 'Z'.
            _current = (char)(_current + _step);
        }

        public void Reset()
        {
            _current = _first;
        }

        #endregion
    }

    /// <summary>
    /// Counts in bijective base 26, where 0 is "A", 25 is "Z", 26 is "AA" and 701 is "ZZ". The
    /// value is held as an int and turned into letters only when read, in the case set by IsUpper.
    /// </summary>
    public class LatinLettersVariable : PatternVariable
    {
        private int _current;
        private bool _isUpper;
        private int _first;
        private int _step = 1;

        public bool IsUpper
        {
            get { return _isUpper; }
            set { _isUpper = value; }
        }
        public string First
        {
            get { return IntToLetters(_first); }
            set
            {
                // The letters are checked and converted to their integer position, and the current
                // value restarts there.
                _first = LettersToInt(value);
                _current = _first;
            }
        }
        public int Step
        {
            get { return _step; }
            set { _step = value; }
        }

        public LatinLettersVariable()
        {
            _current = 0;
            _first = 0;
            _step = 1;
        }

        /// <summary>
        /// First is assigned through the property so the letters are checked and converted; IsUpper
        /// being set afterwards is fine because letters are produced only on read.
        /// </summary>
        public LatinLettersVariable(string first, int step, bool isUpper)
        {
            First = first;
            _step = step;
            _isUpper = isUpper;
        }

        /// <summary>
        /// The rightmost letter counts from 0 ('A' is 0), while every other letter counts from 1
        /// times a power of 26. "AZ" is 25 + 26*1 = 51 and "BA" is 0 + 26*2 = 52. Input is
        /// upper-cased first, and "" gives 0.
        /// </summary>
        private int LettersToInt(string value)
        {
            this.CheckLetters(value);
            value = value.ToUpper();
            int result = 0;
            int d = 0;
            for(int i = value.Length - 1; i >= 0; --i)
            {
                if(d == 0)
                {
                    result += (value[i] - 'A');
                }
                else
                {
                    result += (int)Math.Pow(26, d) * (value[i] - 'A' + 1);
                }
                ++d;
            }
            return result;
        }
        /// <summary>
        /// Reverses LettersToInt. The lowest digit is a remainder from 0 to 25, but higher digits
        /// are 1-based, so a remainder of 0 there stands for 'Z' and borrows one from the quotient.
        /// Tracing 701: 701 % 26 = 25 gives "Z" with 26 left; 26 % 26 = 0 gives 'Z', and 1 - 1 = 0
        /// ends the loop, giving "ZZ".
        /// </summary>
        private string IntToLetters(int value)
        {
            string result = "";
            int d = 0;
            do
            {
                int remainder = value % 26;
                value = value / 26;
                if(d == 0)
                {
                    result = (char)('A' + remainder) + result;
                }
                else if(remainder == 0)
                {
                    result = 'Z' + result;
                    value--;
                }
                else
                {
                    result = (char)('A' + remainder - 1) + result;
                }
                ++d;
            } while (value > 0);
            return IsUpper ? result : result.ToLower();
        }
      
        /// <summary>
        /// Empty input passes. Otherwise, any character outside A-Z after upper-casing throws, with
        /// that character in the message.
        /// </summary>
        private void CheckLetters(string value)
        {
            if (value == "")
            {
                return;
            }
            value = value.ToUpper();
            foreach (char c in value)
            {
                if (c < 'A' || c > 'Z')
                {
                    throw new Exception(String.Format(Resource.UnsupportedChar, c));
                }
            }
        }

        #region IPatternVariable Members

        public string Value
        {
            get { return IntToLetters(_current); }
        }

        public void Next()
        {
            _current += _step;
        }

        public void Reset()
        {
            _current = _first;
        }

        #endregion
    }

    /// <summary>
    /// Moves its variables through Count positions and then wraps them back to their first values;
    /// a Count of 0 or less never wraps.
    /// </summary>
    public class PatternVariableLoop
    {
        private int _count;

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }
        private List<PatternVariable> _vars;
        private int _current;

        public PatternVariableLoop()
        {
            _vars = new List<PatternVariable>();
            _current = 0;
            _count = 0;
        }

        public PatternVariableLoop(PatternVariable[] vars, int count)
        {
            _vars = new List<PatternVariable>(vars);
            _current = 0;
            _count = count;
        }

        public PatternVariableLoop(PatternVariable var, int count)
        {
            _vars = new List<PatternVariable>();
            this._vars.Add(var);
            _current = 0;
            _count = count;
        }

        public void AddVariable(PatternVariable pi)
        {
            _vars.Add(pi);
        }

        public int Current
        {
            get { return _current; }
        }

        public bool Next()
        {
            // At the last position (Current equal to Count - 1), the loop resets its variables and
            // reports a wrap with true. Otherwise it moves one position, advances every variable
            // and returns false. With Count 3, calls move from 0 to 1, then to 2, then back to 0
            // with true.
            if (Current >= Count - 1 && Count > 0)
            {
                Reset();
                return true;
            }
            _current++;
            foreach (PatternVariable var in _vars)
            {
                var.Next();
            }
            return false;
        }

        /// <summary>
        /// Resets the position and every variable to its first value.
        /// </summary>
        public void Reset()
        {
            _current = 0;
            foreach (PatternVariable var in _vars)
            {
                var.Reset();
            }
        }
    }
}
