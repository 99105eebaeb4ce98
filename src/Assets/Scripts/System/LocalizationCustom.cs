/*
 * Looks up Japanese or English text by type and ID from a tab-separated resource. The first Get
 * loads it into a dictionary keyed by type name, tab, ID.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ローカライズ文言（Resources/LocalizationCustom.txt：種類、ID、日本語、英語をタブ区切りで一行に一つ）
/// </summary>
public static class LocalizationCustom
{
    public enum LocalizeType
    {
        Button,
        Normal,
    }

    static Dictionary<string, string[]> table;

    /// <summary>
    /// IDの文言（LocalizeData.LanguageTypeの言語、なければnull）
    /// </summary>
    public static string Get(string id, LocalizeType type)
    {
        if (table == null)
        {
            Load();
        }
        string[] texts;
        if (!table.TryGetValue(type + "\t" + id, out texts))
        {
            return null;
        }
        // Any language other than Japanese gets the English column.
        return LocalizeData.LanguageType == (int)LocalizeData.LangType.Japanese ? texts[0] : texts[1];
    }

    static void Load()
    {
        // The table is set before loading, so a missing resource leaves it empty and later calls
        // return null without retrying.
        table = new Dictionary<string, string[]>();
        TextAsset asset = Resources.Load<TextAsset>("LocalizationCustom");
        if (asset == null)
        {
            return;
        }
        foreach (string line in asset.text.Split('\n'))
        {
            string[] cols = line.TrimEnd('\r').Split('\t');
            if (cols.Length < 4)
            {
                continue;
            }
            // A repeated key keeps the last line.
            table[cols[0] + "\t" + cols[1]] = new string[] { cols[2], cols[3] };
        }
    }
}
