using System;
using System.Text;

namespace DrateVik.Utilities {

	/// <summary>
	/// Appends numbers digit by digit, allocating nothing.
	/// </summary>
	public static class StringBuilderExtensions {

		/// <summary>
		/// Appends the value rounded to a number of decimals.
		/// </summary>
		public static StringBuilder AppendFloat (this StringBuilder builder, float value, int decimals) {
			return Append(builder, value, decimals, false);
		}

		/// <summary>
		/// Appends the value rounded to a number of decimals, with ',' between groups of three
		/// integer digits.
		/// </summary>
		public static StringBuilder AppendFloatGrouped (this StringBuilder builder, float value, int decimals) {
			return Append(builder, value, decimals, true);
		}

		static StringBuilder Append (StringBuilder builder, float value, int decimals, bool grouped) {
			long unit = 1;
			for (int i = 0; i < decimals; i++) {
				unit *= 10;
			}
			long scaled = (long)Math.Round(Math.Abs((double)value) * unit, MidpointRounding.AwayFromZero);
			if (value < 0f && scaled > 0) {
				builder.Append('-');
			}
			long whole = scaled / unit, digit = 1;
			int digits = 1;
			while (digit * 10 <= whole) {
				digit *= 10;
				digits++;
			}
			for (; digit > 0; digit /= 10, digits--) {
				builder.Append((char)('0' + whole / digit % 10));
				if (grouped && digits % 3 == 1 && digits > 1) {
					builder.Append(',');
				}
			}
			if (decimals > 0) {
				builder.Append('.');
			}
			for (digit = unit / 10; digit > 0; digit /= 10) {
				builder.Append((char)('0' + scaled / digit % 10));
			}
			return builder;
		}
	}
}
