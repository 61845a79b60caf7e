using System;
using System.Globalization;

// ReSharper disable once CheckNamespace
namespace IdleCore
{
    /// <summary>
    /// An amount of cash or premium cash.
    /// </summary>
    public struct Cash
    {
        private readonly double value;

        public Cash(double value)
        {
            this.value = value;
        }

        public double Value => value;

        public static implicit operator Cash(double value)
        {
            return new Cash(value);
        }

        public bool HasAmmount(Cash amount)
        {
            return value >= amount.value;
        }

        /// <summary>
        /// The value in its thousands with two decimals, cut and not rounded, and the suffix of its
        /// size: K, M, B, T, then aa, ab, ... For example 1234567 gives "1.23" and "M".
        /// </summary>
        public ValueAsString ValueAsString()
        {
            double shown = value;
            int thousands = 0;
            while (shown >= 1000)
            {
                shown /= 1000;
                thousands++;
            }
            ValueAsString result = new ValueAsString
            {
                value = (Math.Floor(shown * 100 + 1e-9) / 100).ToString("0.00", CultureInfo.InvariantCulture),
                exponent = thousands * 3,
                suffix = Suffix(thousands)
            };
            result.fullName = (result.value + " " + result.suffix).Trim();
            return result;
        }

        /// <summary>
        /// The whole amount, as premium cash is shown.
        /// </summary>
        public override string ToString()
        {
            return Math.Floor(value).ToString("F0", CultureInfo.InvariantCulture);
        }

        private static string Suffix(int thousands)
        {
            string[] named = { "", "K", "M", "B", "T" };
            if (thousands < named.Length)
            {
                return named[thousands];
            }
            int index = thousands - named.Length;
            return new string(new[] { (char)('a' + index / 26), (char)('a' + index % 26) });
        }
    }
}
