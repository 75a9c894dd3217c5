// Stand-in for NGUI's NGUIText: the text helpers for NGUI's markup ([rrggbb] colours, [-] ends, [b] ...).
using System;
using System.Text;
using UnityEngine;

public static class NGUIText
{
    /// <summary>The colour as NGUI writes it in markup: RRGGBB in hex.</summary>
    public static string EncodeColor(Color c)
    {
        int r = Mathf.RoundToInt(Mathf.Clamp01(c.r) * 255f), g = Mathf.RoundToInt(Mathf.Clamp01(c.g) * 255f), b = Mathf.RoundToInt(Mathf.Clamp01(c.b) * 255f);
        return r.ToString("X2") + g.ToString("X2") + b.ToString("X2");
    }

    /// <summary>Escapes the text so its brackets print as they are: each '[' becomes "[[]".</summary>
    public static string EscapeSymbols(string text)
    {
        if (text == null) return null;
        return text.Replace("[", "[[]");
    }

    /// <summary>The text without markup: colour codes ([rrggbb], [rrggbbaa], [-]) and style tags ([b], [/b], [i], [u], [s], [sub], [sup], [url=...], [c]) are dropped; "[[]" prints '['.</summary>
    public static string StripSymbols(string text)
    {
        if (string.IsNullOrEmpty(text)) return text ?? "";
        var sb = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; )
        {
            if (text[i] == '[')
            {
                int end = text.IndexOf(']', i + 1);
                if (end > i)
                {
                    var tag = text.Substring(i + 1, end - i - 1);
                    if (tag == "[") { sb.Append('['); i = end + 1; continue; }
                    if (IsSymbol(tag)) { i = end + 1; continue; }
                }
            }
            sb.Append(text[i++]);
        }
        return sb.ToString();
    }

    static bool IsSymbol(string tag)
    {
        switch (tag)
        {
            case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
            case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url":
                return true;
        }
        if (tag.StartsWith("url=")) return true;
        if (tag.Length != 6 && tag.Length != 8) return false;
        foreach (var ch in tag) if (!Uri.IsHexDigit(ch)) return false;
        return true;
    }
}
