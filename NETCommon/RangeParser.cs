/*
 * Turns text such as "1,3,5-9" into a sorted array of distinct integers, checked against a lower
 * bound and an optional upper bound. The constructor normalises the string once and stores it.
 * Parse then splits on commas, expands each a-b range, drops duplicates, checks every number
 * against min and max, and sorts. Min and Max can be set between construction and Parse, and the
 * static Parse overloads do the whole sequence in one call. Every malformed or out-of-range input
 * ends in an InvalidOperationException with no message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NETCommon
{
    /// <summary>
    /// RangeParser class can parse a string representation of a sequence of numbers
    /// and return an array of integers.
    /// </summary>
    public class RangeParser
    {
        #region Fields
        private string input = string.Empty;
        /// <summary>
        /// A value less than 1 means no upper bound; Parse checks the upper bound only when max is
        /// 1 or more.
        /// </summary>
        private int max = -1;
        /// <summary>
        /// The default lower bound is 1, so a 0 in the input fails unless Min is lowered first.
        /// </summary>
        private int min = 1;
        #endregion

        #region Constructors
        public RangeParser(string input)
        {
            // Strips surrounding blanks, commas and dashes so stray separators at the ends don't
            // produce empty or half ranges: " , 2-4,- " becomes "2-4" after the chain. A null
            // input throws NullReferenceException from the first Trim.
            this.input = input
                .Trim()
                .Trim(',')
                .Trim('-')
                .Trim()
                .Trim(',');
        }

        public RangeParser()
            : this(string.Empty)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Performs the parsing.
        /// </summary>
        /// <returns>An array of integers</returns>
        public int[] Parse()
        {
            // Empty text is rejected rather than giving an empty array. This covers a parser built
            // with the parameterless constructor and text such as ", ," that trims down to
            // nothing.
            if (string.IsNullOrEmpty(input))
            {
                throw new InvalidOperationException();
            }

            // RemoveEmptyEntries drops the empty token in ",,", but a token made only of spaces
            // survives the split and fails further down.
            string[] tokens = input.Split(
                new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            List<int> result = new List<int>();

            foreach (string token in tokens)
            {
                string t = token.Trim();
                // IsNumeric accepts only ASCII digits, so a token with a dash or any other
                // character goes to the range branch. An empty string also counts as numeric: in
                // "1, ,2" the blank token trims to "" and then fails TryParse.
                if (IsNumeric(t))
                {
                    int x = 0;
                    // TryParse also fails on digit strings too long for an int, such as
                    // "99999999999", and that is reported as invalid input.
                    if (int.TryParse(t,
                        NumberStyles.Integer,
                        CultureInfo.InvariantCulture,
                        out x))
                    {
                        // Contains keeps only the first occurrence, so "5,5" yields a single 5;
                        // the order is fixed later by Sort.
                        if (!result.Contains(x))
                        {
                            result.Add(x);
                        }
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }

                }
                else
                {
                    // A range must split into exactly two non-empty parts: "5-" gives one part and
                    // "1-2-3" gives three, and both throw.
                    string[] range = t.Split(new char[] { '-' },
                        StringSplitOptions.RemoveEmptyEntries);
                    if (range.Length != 2)
                    {
                        throw new InvalidOperationException();
                    }

                    string left = range[0].Trim();
                    string right = range[1].Trim();

                    if (!IsNumeric(left) || !IsNumeric(right))
                    {
                        throw new InvalidOperationException();
                    }

                    int leftInt = 0;
                    int rightInt = 0;

                    if (!int.TryParse(left,
                        NumberStyles.Integer,
                        CultureInfo.InvariantCulture,
                        out leftInt))
                    {
                        throw new InvalidOperationException();
                    }

                    if (!int.TryParse(right,
                        NumberStyles.Integer,
                        CultureInfo.InvariantCulture,
                        out rightInt))
                    {
                        throw new InvalidOperationException();
                    }

                    // A reversed range such as "9-3" is rejected rather than swapped. "4-4" is
                    // allowed and adds just 4.
                    if (leftInt > rightInt)
                    {
                        throw new InvalidOperationException();
                    }

                    // Both ends are inclusive: "3-5" adds 3, 4 and 5.
                    for (int y = leftInt; y <= rightInt; y++)
                    {
                        if (!result.Contains(y))
                        {
                            result.Add(y);
                        }
                    }
                }
            }

            // Bounds are checked only after every token has been expanded, so one out-of-range
            // value anywhere fails the whole input. With Min 1 and Max 10, "2,8-12" throws because
            // 11 and 12 exceed 10.
            foreach (int item in result)
            {
                if (item < min)
                {
                    throw new InvalidOperationException();
                }

                if (max > 0 && item > max)
                {
                    throw new InvalidOperationException();
                }
            }

            // Example: "9-11,3,10" collects 9, 10, 11, 3 (the second 10 is skipped) and returns 3,
            // 9, 10, 11.
            result.Sort();
            return result.ToArray();
        }

        /// <summary>
        /// Checks if a string contains exclusively numbers.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <returns>True if numeric.</returns>
        static bool IsNumeric(string input)
        {
            foreach (char c in input)
            {
                if (c < '0' || c > '9') return false;
            }
            return true;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the minimum value that numbers in the input string
        /// are allowed to assume.
        /// </summary>
        public int Min
        {
            get { return min; }
            set
            {
                // Min must be non-negative and, when an upper bound is set, not above it: with Max
                // 10, setting Min to 11 throws.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("Min");
                }
                if (max > 0 && value > max)
                {
                    throw new ArgumentOutOfRangeException("Min");
                }

                min = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum value that numbers in the input string
        /// are allowed to assume.
        /// </summary>
        public int Max
        {
            get { return max; }
            set
            {
                // The setter refuses only a positive value below the current min. With Min 5,
                // setting Max to 3 throws, while 0 or a negative value is stored without a check.
                if (value < min && value > 0)
                {
                    throw new ArgumentOutOfRangeException("Max");
                }

                max = value;
            }
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Individual number and ranges of numbers are comma-separated inputs.
        /// This method parses the string in input and returns a sequence of integers in output.
        /// </summary>
        /// <param name="input">A student review range, e.g., "1,2,3,9-21,25-30,5,5".</param>
        /// <returns>Returns all unique, valid integer in the range, in ascending order.</returns>
        /// <exception cref="InvalidOperationException" />
        public static int[] Parse(string input)
        {
            // max value cannot be determined, throws InvalidOperationException if the string input is invalid.
            RangeParser rp = new RangeParser(input);
            return rp.Parse();
        }

        /// <summary>
        /// Individual number and ranges of numbers are comma-separated inputs.
        /// This method parses the string in input and returns a sequence of integers in output.
        /// </summary>
        /// <param name="input">A student review range, e.g., "1,2,3,9-21,25-30,5,5".</param>
        /// <param name="min">The minimum allowed integer value</param>
        /// <param name="max">The maximum allowed integer value. Pass a number less than 1 to skip this check.</param>
        /// <returns>Returns all unique, valid integer in the range, in ascending order.</returns>
        /// <exception cref="InvalidOperationException" />
        public static int[] Parse(string input, int min, int max)
        {
            // The object initializer writes the private fields directly, so the Min and Max setter
            // checks do not run. If min ends up above max and max is 1 or more, every number
            // fails the bounds check in Parse.
            return new RangeParser(input)
            {
                min = min,
                max = max
            }.Parse();
        }
        #endregion
    }
}
