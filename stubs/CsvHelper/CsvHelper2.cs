// Stand-in for the parts of CsvHelper 2.x that the game's files name and the CsvHelper package served
// here (15.x) no longer has: CsvReader.IsRecordEmpty, and the ICsvParser/ICsvReaderRow interfaces that
// src/CsvHelper/ICsvReader.cs derives from (nothing calls their members).
using System.Linq;

public static class CsvReaderExtensions
{
    /// <summary>True when every field of the current record is empty.</summary>
    public static bool IsRecordEmpty(this CsvHelper.CsvReader reader)
    {
        var record = reader.Context.Record;
        return record == null || record.All(string.IsNullOrEmpty);
    }
}

namespace CsvHelper
{
    public interface ICsvParser { }
    public interface ICsvReaderRow { }
}
