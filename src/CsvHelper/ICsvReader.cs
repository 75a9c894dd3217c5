using CsvHelper.Configuration;
using System;

namespace CsvHelper
{
	/// <summary>
	/// Defines functionality for reading CSV files.
	/// </summary>
	public interface ICsvReader : IDisposable, ICsvReaderRow
	{
		/// <summary>
		/// Gets the <see cref="CsvHelper.Configuration.CsvConfiguration"/> used to configure this <see cref="ICsvReader"/>.
		/// </summary>
		CsvConfiguration Configuration { get; }

		/// <summary>
		/// Gets the <see cref="ICsvParser"/> used by this <see cref="ICsvReader"/>.
		/// </summary>
		ICsvParser Parser { get; }

		/// <summary>
		/// Gets the header record. Each item is a field in the header record hence they become the 'headers' for the fields of the record. 
		/// This requires that <see cref="CsvHelper.Configuration.CsvConfiguration.HasHeaderRecord"/> hasn't been changed from the default value of true.
		/// </summary>
		string[] FieldHeaders { get; }

		/// <summary>
		/// Reads the next record.
		/// </summary>
		/// <returns>True if there are more records to be read. False if all the records have been read.</returns>
		bool Read();
	}
}
