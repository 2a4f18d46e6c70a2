/*
 * Checks the StatischeFuncties helpers against fixed expected strings, using the same inputs as
 * the example program for AspectRatio and BerekenFormaat. Most expected values use a comma as the
 * decimal mark, but the BerekenFormaat test switches to invariant culture and expects dots.
 */
using System.Globalization;
using System.Linq;
using Xunit;

namespace EigenFuncties001.Tests;

public class StatischeFunctiesTests
{
    [Theory]
    [InlineData(true, "297", "210,0")]
    [InlineData(false, "210", "297,0")]
    public void AspectRatio(bool lengte, string zijde, string verwacht)
    {
        // The two cases are inverses: length 297 gives 210,0 and width 210 gives 297,0, each with
        // one decimal.
        Assert.Equal(verwacht, StatischeFuncties.AspectRatio(1, lengte, zijde));
    }

    [Fact]
    public void AfrondenOP1()
    {
        // 1234,56 rounds to one decimal and gains a thousands dot.
        Assert.Equal("1.234,6", StatischeFuncties.AfrondenOP1("1234,56"));
    }

    [Fact]
    public void VerwijderDubbeleTekens()
    {
        // Keeps the first occurrence of each character in order: "aabca" becomes "abc".
        Assert.Equal("abc", StatischeFuncties.VerwijderDubbeleTekens("aabca"));
    }

    [Theory]
    [InlineData("abc", 3, "27")]
    [InlineData("abcdefghijklmnopqrstuvwxyz0123456789", 12, "4,738381E+018")]
    public void MogelijkAantalCodes(string karakters, int lengte, string verwacht)
    {
        // The count is alphabet size to the power of length: 3^3 = 27, and 36^12 ≈ 4.738381 ×
        // 10^18, shown in exponent form.
        Assert.Equal(verwacht, StatischeFuncties.MogelijkAantalCodes(karakters, lengte));
    }

    [Fact]
    public void GenereerUniekeStrings()
    {
        var codes = StatischeFuncties.GenereerUniekeStrings("abc", 4, 10);

        Assert.Equal(10, codes.Distinct().Count());
        // The Distinct count confirms ten unique codes, and the pattern checks the length and
        // alphabet.
        Assert.All(codes, code => Assert.Matches("^[abc]{4}$", code));
    }

    [Fact]
    public void GenereerUniekeStringsMeerDanMogelijk()
    {
        var codes = StatischeFuncties.GenereerUniekeStrings("ab", 3, 20);

        // "ab" with length 3 allows only 2^3 = 8 codes, so asking for 20 yields 8 distinct ones.
        Assert.Equal(8, codes.Distinct().Count());
    }

    [Theory]
    [InlineData("abc", "", "abc")]
    [InlineData("a\"b", "", "\"a\"\"b\"")]
    [InlineData("abc", "x ", "\"x abc\"")]
    public void EscapeCsv(string waarde, string prefix, string verwacht)
    {
        // A plain value is unchanged, a quote is doubled and the whole value quoted, and a
        // non-empty prefix is prepended with the result quoted.
        Assert.Equal(verwacht, StatischeFuncties.EscapeCsv(waarde, prefix, ""));
    }

    [Fact]
    public void FilterTekens()
    {
        // Keeps only allowed characters, including repeats, unlike VerwijderDubbeleTekens.
        Assert.Equal("abca", StatischeFuncties.FilterTekens("a1b2c3a", "abc"));
    }

    [Theory]
    [InlineData(40, "25.4 x 16.93 cm (300 dpi)", "38.1 x 25.4 cm (200 dpi)")]
    [InlineData(150, "63.5 x 42.33 cm (120 dpi)", "84.67 x 56.44 cm (90 dpi)")]
    [InlineData(1001, "635 x 423.33 cm (12 dpi)", "952.5 x 635 cm (8 dpi)")]
    public void BerekenFormaat(int kijkAfstandCm, string verwacht1, string verwacht2)
    {
        var cultuur = CultureInfo.CurrentCulture;
        // Restored in finally so a failed assertion does not leave other tests in invariant
        // culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            // At 40 cm, 3000 px / 300 dpi = 10 in = 25.4 cm and 2000 / 300 ≈ 16.93 cm; the second
            // size uses 200 dpi, and both dpi values drop as the distance grows.
            Assert.Equal((verwacht1, verwacht2), StatischeFuncties.BerekenFormaat(3000, 2000, kijkAfstandCm));
        }
        finally
        {
            CultureInfo.CurrentCulture = cultuur;
        }
    }
}
