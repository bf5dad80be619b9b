using System.Collections.Generic;

/// <summary>
/// Turns a store's ISO 4217 currency code into the symbol shown before a price ("USD" -> "$").
/// A code without a known symbol is shown as the code and a space ("CHF" -> "CHF "); no code, no
/// symbol.
/// </summary>
public static class CurrencyHelper
{
    static readonly Dictionary<string, string> _symbols = new Dictionary<string, string>
    {
        { "USD", "$" }, { "CAD", "CA$" }, { "AUD", "A$" }, { "NZD", "NZ$" }, { "HKD", "HK$" }, { "SGD", "S$" },
        { "TWD", "NT$" }, { "MXN", "MX$" }, { "BRL", "R$" }, { "EUR", "\u20AC" }, { "GBP", "\u00A3" },
        { "JPY", "\u00A5" }, { "CNY", "\u00A5" }, { "KRW", "\u20A9" }, { "INR", "\u20B9" }, { "RUB", "\u20BD" },
        { "TRY", "\u20BA" }, { "VND", "\u20AB" }, { "THB", "\u0E3F" }, { "PHP", "\u20B1" }, { "ILS", "\u20AA" },
        { "PLN", "z\u0142" }, { "IDR", "Rp" }, { "MYR", "RM" }, { "ZAR", "R" },
    };

    public static string GetCurrencySymbol(string isoCurrencyCode)
    {
        if (string.IsNullOrEmpty(isoCurrencyCode)) return string.Empty;
        string symbol;
        return _symbols.TryGetValue(isoCurrencyCode.Trim().ToUpperInvariant(), out symbol) ? symbol : isoCurrencyCode.Trim() + " ";
    }
}
