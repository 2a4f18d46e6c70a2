/*
 * Drives RekenMachine02 only through its key methods, using the Toetsen helper that maps
 * characters to keys. The tests check the display (GetalLabel), the pending expression
 * (BerekeningLabel), the error flags and the history. Each test creates a new calculator, so state
 * carries over only between key sequences inside one test.
 */
using System;
using Xunit;

namespace EigenFuncties001.Tests;

public class RekenMachine02Tests
{
    /// <summary>
    /// Typing one more digit checks the input limit, multiplying it by itself forces an overflow,
    /// and 1 divided by it gives a quotient that cannot be shown.
    /// </summary>
    private const string Negens = "9999999999999999999999999999";   // 28 cijfers, het maximum

    // Drukt de toetsen in volgorde: cijfers, ',' komma, '±' plus/min, + - * / operator,
    // '=' is gelijk aan. Geeft terug wat de laatste operator- of is-gelijk-aan-toets teruggaf.
    private static bool Toetsen(RekenMachine02 rekenMachine, string toetsen)
    {
        // Starts true, so a sequence with no operator or equals key counts as success; a later key
        // overwrites an earlier failure.
        bool gelukt = true;
        foreach (char toets in toetsen)
        {
            // Any character that is not a digit, comma, ± or = goes to VerwerkenOperator.
            if (char.IsDigit(toets))
                rekenMachine.CijferToevoegen(toets);
            else if (toets == ',')
                rekenMachine.KommaToevoegen();
            else if (toets == '±')
                rekenMachine.VerwerkenPlusMin();
            else if (toets == '=')
                gelukt = rekenMachine.VerwerkenIsGelijkAan();
            else
                gelukt = rekenMachine.VerwerkenOperator(toets);
        }
        return gelukt;
    }

    [Fact]
    public void GetalInvoeren()
    {
        var rekenMachine = new RekenMachine02();

        Toetsen(rekenMachine, "1234567");
        // Digits are grouped in threes with dots, and a comma is the decimal mark.
        Assert.Equal("1.234.567", rekenMachine.GetalLabel);
        Toetsen(rekenMachine, ",50");
        // While typing, a trailing zero after the comma is kept.
        Assert.Equal("1.234.567,50", rekenMachine.GetalLabel);
        Toetsen(rekenMachine, "±");
        Assert.Equal("-1.234.567,50", rekenMachine.GetalLabel);
        rekenMachine.VerwerkenBackspace();
        Assert.Equal("-1.234.567,5", rekenMachine.GetalLabel);
        rekenMachine.VerwerkenCE();
        Assert.Equal("0", rekenMachine.GetalLabel);
    }

    [Fact]
    public void GetalInvoerenGrenzen()
    {
        var rekenMachine = new RekenMachine02();

        Toetsen(rekenMachine, "5±");
        rekenMachine.VerwerkenBackspace();
        // Removing the only digit of -5 shows "0", not "-" or "-0".
        Assert.Equal("0", rekenMachine.GetalLabel);

        Toetsen(rekenMachine, Negens + "1");
        // The 29th digit is ignored, so the label still shows 28 nines.
        Assert.Equal("9.999.999.999.999.999.999.999.999.999", rekenMachine.GetalLabel);

        rekenMachine.VerwerkenCE();
        Toetsen(rekenMachine, "1,2,3");
        // The second and third commas are ignored, but the digits after them are still added.
        Assert.Equal("1,23", rekenMachine.GetalLabel);
    }

    [Fact]
    public void PlusMinVolgtHetTeken()
    {
        var rekenMachine = new RekenMachine02();

        Toetsen(rekenMachine, "3-5=±");
        // 3-5= gives -2, and ± flips the shown result to 2.
        Assert.Equal("2", rekenMachine.GetalLabel);
        Toetsen(rekenMachine, "5±+3±");
        // ± changes only the number being typed: -5 stays the first operand, and the 3 becomes -3.
        Assert.Equal("-3", rekenMachine.GetalLabel);
    }

    [Fact]
    public void Berekenen()
    {
        var rekenMachine = new RekenMachine02();

        Assert.True(Toetsen(rekenMachine, "12,5+7,5="));
        Assert.Equal("20", rekenMachine.GetalLabel);
        // The expression keeps spaced operators and ends with "= ", while the result 20 is shown
        // without a decimal part.
        Assert.Equal("12,5 + 7,5 = ", rekenMachine.BerekeningLabel);

        rekenMachine.VerwerkenC();
        Assert.Equal("0", rekenMachine.GetalLabel);
        // Unlike CE, C also clears the pending expression.
        Assert.Equal("", rekenMachine.BerekeningLabel);
    }

    [Theory]
    [InlineData("2+3*4=", "20")]    // de + staat nog open en wordt bij de * berekend
    [InlineData("10-4==", "2")]     // een herhaalde = gebruikt het laatste getal opnieuw
    [InlineData("2*+3=", "5")]      // een operator direct na een operator vervangt die
    public void BerekenenDoorgaan(string toetsen, string verwacht)
    {
        var rekenMachine = new RekenMachine02();

        Toetsen(rekenMachine, toetsen);
        // Trace: at the * key, 2+3 becomes 5, then 5*4=20; 10-4 gives 6, and the second = gives
        // 6-4=2.
        Assert.Equal(verwacht, rekenMachine.GetalLabel);
    }

    [Theory]
    [InlineData("8/0=", true, true, false)]
    [InlineData(Negens + "*" + Negens + "=", false, false, false)]  // overloop
    [InlineData("1/" + Negens + "=", false, false, true)]         // niet te tonen in 28 cijfers
    public void BerekenenFouten(string toetsen, bool gelukt, bool delenDoorNul, bool onjuistGetal)
    {
        var rekenMachine = new RekenMachine02();

        // Dividing by zero still returns true and sets only DelenDoorNul, while an overflow
        // returns false with neither flag set.
        Assert.Equal(gelukt, Toetsen(rekenMachine, toetsen));
        Assert.Equal(delenDoorNul, rekenMachine.DelenDoorNul);
        Assert.Equal(onjuistGetal, rekenMachine.OnjuistGetal);
    }

    [Fact]
    public void Geschiedenis()
    {
        var rekenMachine = new RekenMachine02();
        string regel = Environment.NewLine;

        Toetsen(rekenMachine, "1+2=");
        Toetsen(rekenMachine, "5*3=");
        // Entries are listed newest first as "a op b = result", separated by a blank line.
        Assert.Equal("5 * 3 = 15" + regel + regel + "1 + 2 = 3" + regel, rekenMachine.Geschiedenis);

        rekenMachine.WisGeschiedenis();
        Assert.Equal("", rekenMachine.Geschiedenis);
    }
}
