/*
 * Static helpers that share no state: each takes its input, does one conversion and returns a
 * result. Number strings are parsed and formatted with the nl-NL culture, so a comma is the
 * decimal separator and a dot groups thousands. The helpers convert A-format side lengths, format
 * numbers, count or generate random codes, clean up and escape text for CSV, and turn a pixel size
 * into print sizes for a viewing distance.
 */
using System.Text;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace EigenFuncties001
{
    public class StatischeFuncties
    {
        // --------------------------------------------------------------------
        private const decimal WortelTwee = 1.4142135623730950488016887242M;   // Verhouding lange / korte zijde A-formaat

        /// <summary>
        /// With lengte true, the long side is divided by the square root of two to give the short
        /// side; otherwise the side is multiplied. Example: "297" with 2 decimals gives 297 /
        /// 1.41421... = 210.0106..., returned as "210,01".
        /// </summary>
        public static string AspectRatio(int decimalen, bool lengte, string langeZijde)
        {
            decimal uitkomst = 0;
            // Input must be in nl-NL notation: "1.234,5" reads as 1234.5, and text that isn't a
            // number throws a FormatException.
            decimal zijde = decimal.Parse(langeZijde, new System.Globalization.CultureInfo("nl-NL"));

            if (lengte)
                uitkomst = Math.Round(zijde / WortelTwee, decimalen, MidpointRounding.AwayFromZero);
            else
                uitkomst = Math.Round(zijde * WortelTwee, decimalen, MidpointRounding.AwayFromZero);

            // Rounded to and printed with decimalen places.
            return uitkomst.ToString("N" + decimalen, new System.Globalization.CultureInfo("nl-NL"));
        }
        // --------------------------------------------------------------------
        public static string AfrondenOP1(string invoer)
        {
            // The "#,#0.0" format groups thousands and keeps exactly one decimal, so "1234,56"
            // becomes "1.234,6" and "7" becomes "7,0".
            return decimal.Parse(invoer, new System.Globalization.CultureInfo("nl-NL"))
                          .ToString("#,#0.0", new System.Globalization.CultureInfo("nl-NL"));
        }
        // --------------------------------------------------------------------
        public static string VerwijderDubbeleTekens(string input)
        {
            // Keeps the first occurrence of each character in its original order. The comparison
            // is case-sensitive, so "banaan" becomes "ban" but "Aa" stays "Aa".
            var gezien = new HashSet<char>();
            var resultaat = new StringBuilder();

            foreach (char teken in input)
            {
                if (!gezien.Contains(teken))
                {
                    resultaat.Append(teken);
                    gezien.Add(teken);
                }
            }
            return resultaat.ToString();
        }
        // --------------------------------------------------------------------
        public static string MogelijkAantalCodes(string AantKar, decimal LengteCode)
        {
            var cultuurInfo = new System.Globalization.CultureInfo("nl-NL");
            // Every character of AantKar counts, repeats included. Example: 10 characters and a
            // code length of 4 give 10^4 = 10000, shown as "10.000".
            double aantal = Math.Pow(AantKar.Length, Convert.ToDouble(LengteCode));

            // Whole counts below 1e15 are shown in full with grouping, larger ones in exponential
            // notation; a fractional code length gives a non-integer count, shown with up to 15
            // significant digits.
            if (aantal == Math.Truncate(aantal))
            {
                if (Math.Abs(aantal) < 1e15)
                    return aantal.ToString("N0", cultuurInfo);

                return aantal.ToString("E", cultuurInfo);
            }
            return aantal.ToString("G15", cultuurInfo);
        }
        // --------------------------------------------------------------------
        public static List<string> GenereerUniekeStrings(string karakters, int lengte, decimal aantal)
        {
            // The cap uses the number of distinct characters, so the loop below can always reach
            // aantal. Example: "abc" with length 2 allows 9 codes, so asking for 20 yields 9.
            var uniekeStrings = new HashSet<string>();

            // Meer unieke strings dan er mogelijk zijn kan niet
            double maximaal = Math.Pow(new HashSet<char>(karakters).Count, lengte);
            if (maximaal < (double)aantal)
                aantal = (decimal)maximaal;

            // Random codes are drawn until the set holds aantal entries, and the set drops
            // duplicate draws. Near the cap this can take many draws, and characters repeated in
            // karakters are picked more often.
            while (uniekeStrings.Count < aantal)
            {
                char[] code = new char[lengte];
                for (int i = 0; i < lengte; i++)
                    code[i] = karakters[RandomNumberGenerator.GetInt32(karakters.Length)];

                uniekeStrings.Add(new string(code));
            }
            return new List<string>(uniekeStrings);
        }
        // --------------------------------------------------------------------
        public static string EscapeCsv(string waarde, string prefix, string suffix)
        {
            // The prefix and suffix are checked together with the value, so any quotes wrap the
            // whole combined field.
            string veld = prefix + waarde + suffix;

            // Fields with a comma, semicolon, quote, space or line break are quoted and inner quotes
            // doubled: a"b becomes "a""b".
            if (veld.Contains(",") || veld.Contains(";") || veld.Contains("\"") || veld.Contains(" ") || veld.Contains("\n") || veld.Contains("\r"))
            {
                veld = veld.Replace("\"", "\"\"");
                return "\"" + veld + "\"";
            }
            return veld;
        }
        // --------------------------------------------------------------------
        public static string FilterTekens(string input, string toegestane)
        {
            var resultaat = new StringBuilder();

            // Keeps only characters that appear in toegestane, in order and including repeats:
            // "a-b-a" with "ab" gives "aba".
            foreach (char teken in input)
            {
                if (toegestane.Contains(teken))
                    resultaat.Append(teken);
            }
            return resultaat.ToString();
        }
        // --------------------------------------------------------------------
        /// <summary>
        /// Deze functie berekend de informatie tussen inch - lengte - dpi - pixels.
        /// De pixels voor breedte zijn het beste onder elkaar te zetten in de berekening
        /// van deze functie.
        /// </summary>
        /// <param name="pixelsX"></param>
        /// <param name="pixelsY"></param>
        /// <param name="kijkAfstandCm"></param>
        public static (string, string) BerekenFormaat(decimal pixelsX, decimal pixelsY, decimal kijkAfstandCm)
        {
            double centimeters1 = 0.0;
            double centimeters2 = 0.0;
            double centimeters3 = 0.0;
            double centimeters4 = 0.0;

            string cmFormaat = "";
            decimal InchDpi1 = 0;
            decimal InchDpi2 = 0;

            // Each upper bound is inclusive: 50 cm uses 300 and 200 dpi, 51 cm drops to 180 and
            // 120, and anything beyond 1000 cm uses 12 and 8.
            if (kijkAfstandCm <= 50M)
            {
                InchDpi1 = 300;     // Dpi = 300 pixels per inch
                InchDpi2 = 200;
            }
            else if (kijkAfstandCm <= 100M)
            {
                InchDpi1 = 180;
                InchDpi2 = 120;
            }
            else if (kijkAfstandCm <= 150M)
            {
                InchDpi1 = 120;
                InchDpi2 = 90;
            }
            else if (kijkAfstandCm <= 200M)
            {
                InchDpi1 = 90;
                InchDpi2 = 60;
            }
            else if (kijkAfstandCm <= 300M)
            {
                InchDpi1 = 60;
                InchDpi2 = 40;
            }
            else if (kijkAfstandCm <= 500M)
            {
                InchDpi1 = 36;
                InchDpi2 = 24;
            }
            else if (kijkAfstandCm <= 1000M)
            {
                InchDpi1 = 18;
                InchDpi2 = 12;
            }
            else
            {
                InchDpi1 = 12;
                InchDpi2 = 8;
            }

            // Centimetres are pixels divided by dpi times 2.54, rounded to 2 decimals. Example:
            // 3000 pixels at 300 dpi is 10 inch, which is 25.4 cm.
            centimeters1 = Math.Round(Convert.ToDouble(pixelsX) / Convert.ToDouble(InchDpi1) * 2.54, 2);
            centimeters2 = Math.Round(Convert.ToDouble(pixelsY) / Convert.ToDouble(InchDpi1) * 2.54, 2);

            // The interpolated doubles use the current culture's decimal separator, not nl-NL as
            // elsewhere in this class.
            cmFormaat = $"{centimeters1} x {centimeters2} cm ({InchDpi1} dpi)";

            centimeters3 = Math.Round(Convert.ToDouble(pixelsX) / Convert.ToDouble(InchDpi2) * 2.54, 2);
            centimeters4 = Math.Round(Convert.ToDouble(pixelsY) / Convert.ToDouble(InchDpi2) * 2.54, 2);


            string cmFormaat2 = $"{centimeters3} x {centimeters4} cm ({InchDpi2} dpi)";

            return (cmFormaat, cmFormaat2);
        }
        // --------------------------------------------------------------------
    }
}
