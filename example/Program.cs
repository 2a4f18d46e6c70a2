/*
 * Runs a console demo that types a decimal number key by key into a RekenMachine02, finishes one
 * addition with the equals key, and then prints the display, the history and the results of two
 * StatischeFuncties calls.
 */
using System;

namespace EigenFuncties001;

// Voorbeeld: de toetsen 1234,5 + 3 = op een RekenMachine02, daarna twee StatischeFuncties.
public static class Program
{
    public static void Main()
    {
        var rekenMachine = new RekenMachine02();

        foreach (char teken in "1234")
            rekenMachine.CijferToevoegen(teken);
        rekenMachine.KommaToevoegen();
        rekenMachine.CijferToevoegen('5');
        rekenMachine.VerwerkenOperator('+');
        rekenMachine.CijferToevoegen('3');
        rekenMachine.VerwerkenIsGelijkAan();

        Console.WriteLine(rekenMachine.GetalLabel);
        // Write rather than WriteLine, because the tests show that every history entry already
        // ends with a newline.
        Console.Write(rekenMachine.Geschiedenis);
        Console.WriteLine(StatischeFuncties.AspectRatio(1, true, "297"));
        Console.WriteLine(StatischeFuncties.BerekenFormaat(3000, 2000, 40));
    }
}
