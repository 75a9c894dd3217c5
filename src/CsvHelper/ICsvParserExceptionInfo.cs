namespace CsvHelper
{
	/// <summary>
	/// Information about where a <see cref="CsvParserException"/> occurred.
	/// </summary>
	public interface ICsvParserExceptionInfo
	{
		/// <summary>
		/// Gets or sets the char position where the exception occurred.
		/// </summary>
		long CharPosition { get; set; }

		/// <summary>
		/// Gets or sets the byte position where the exception occurred.
		/// </summary>
		long BytePosition { get; set; }

		/// <summary>
		/// Gets or sets the CSV row where the exception occurred.
		/// </summary>
		int Row { get; set; }
	}
}
