/*
 * Splits a string on each occurrence of a literal separator and returns the pieces in order; the
 * value objects below use it to unpack their comma-joined Property strings.
 */
namespace HospitalMap {
	public class FastSplit
	{
		public static string[] StringSplit( string input, string separator )
		{
			// Null or empty input, or input shorter than the separator, comes back as a
			// one-element array holding the input itself.
			if( string.IsNullOrEmpty(input) || string.IsNullOrEmpty(separator) ||
			   ( input.Length < separator.Length ) ){
				return new string[]{ input };
			}

			System.Collections.Generic.List<string> ret = new System.Collections.Generic.List<string>();

			string str = input;
			int lenSeparator = separator.Length;
			int lenInput = input.Length;
			
			string sub = "";
			int total = 0;
			// The loop stops once consumed length reaches the input length, so "a," gives ["a"]
			// with no trailing empty piece, while ",a" gives ["", "a"] and "a,,b" gives ["a", "",
			// "b"].
			while( total < lenInput ){
				int index = str.IndexOf(separator);
				if( index == -1 ){
					sub = str;
					str = "";
					total += sub.Length;
				}else{
					sub = str.Substring( 0, index );
					str = ( (index + lenSeparator)>str.Length ) ? "" : str.Substring( index + lenSeparator );
					total += ( index + lenSeparator );
				}
				
				ret.Add(sub);
			}
			
			return ret.ToArray();
		}
	}
}
