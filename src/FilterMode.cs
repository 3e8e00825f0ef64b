namespace TestFilterTextBox
{
	/// <summary>
	/// The order of the values fixes their numeric values; code that stores or compares them as
	/// numbers relies on it.
	/// </summary>
	public enum FilterMode
	{
		None,	     	// keine Filterung
		NumericBinary,	// binäre Ziffern erlaubt
		NumericDecimal,	// Dezimalziffern erlaubt
		/// <summary>
		/// Only the digits and the separator character are checked per key; how many separators are
		/// typed is not restricted.
		/// </summary>
		NumericDecimalDouble, // Dezimalziffern und ein Dezimaltrennzeichen erlaubt
		NumericHexadecimal,	// hexadezimale Ziffern erlaubt
		LettersOnly,	// nur Buchstaben erlaubt
		LettersNumbers, // Buchstaben und Dezimalziffern erlaubt
		Date,			// gültige Zeichen für Date-Angaben erlaubt
		Time,			// gültige Zeichen für Time-Angaben erlaubt
		CustomFilter,	// benutzerdefinierter Filter wird verwendet
	}
}
