using System.Collections.Generic;

/// <summary>
/// A tab-separated table; row 0 is the header.
/// </summary>
public class TableFile
{
    public string Name;

    public TableFile(string name)
    {
        Name = name;
    }

    /// <summary>
    /// One row per non-blank line, its cells split on tabs.
    /// </summary>
    public List<string[]> AnalyzeString(string text)
    {
        List<string[]> rows = new List<string[]>();
        foreach (string line in text.Replace("\r", "").Split('\n'))
        {
            if (line.Trim().Length > 0)
            {
                rows.Add(line.Split('\t'));
            }
        }
        return rows;
    }
}
