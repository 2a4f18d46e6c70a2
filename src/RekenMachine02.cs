using System;

namespace EigenFuncties001;

/// <summary>
/// Calculator state behind a display: the displayed number lives as nl-NL text (dot groups
/// thousands, comma is decimal) and is parsed back to decimal when an operator or equals is
/// pressed.
/// </summary>
public class RekenMachine02
{
    // ------------------------------------------------------------------------
    #region Private velden
    // ----
    #region Constanten
    private const char _leeg = '_';
    #endregion Constanten

    #region Variabelen
    private string _getalLabel = "0";
    private string _berekeningLabel = "";
    private string _geschiedenis = "";

    private char _operator = _leeg;
    private decimal _getal_1;
    private decimal _getal_2;
    private decimal _resultaat;

    private bool _getal_1_Ingevoerd;
    private bool _delenDoorNul;
    private bool _isNegatief;
    private bool _getalTeGroot;
    private bool _berekeningGemaakt;
    /// <summary>
    /// Display limit of 28 digits; signs, dots and commas are not counted, see LengteKaleString.
    /// </summary>
    private const int _aantKarrakters = 28;
    private bool _OnjuistGetal;
    #endregion Variabelen

    #endregion Private velden

    #region Eigenschappen
    public string GetalLabel { get { return _getalLabel; } }
    public string BerekeningLabel { get { return _berekeningLabel; } }
    public string Geschiedenis { get { return _geschiedenis; } }
    public bool Getal_1_Ingevoerd { get { return _getal_1_Ingevoerd; } }
    public bool DelenDoorNul { get { return _delenDoorNul; } set { _delenDoorNul = value; } }
    public bool OnjuistGetal { get { return _OnjuistGetal; } }
    #endregion Eigenschappen

    #region Methoden
    public void CijferToevoegen(char teken)
    {
        // https://learn.microsoft.com/en-us/dotnet/standard/base-types/standard-numeric-format-strings
        if (teken != '0')
            _delenDoorNul = false;

        // After a finished calculation the next digit starts a new number instead of appending to
        // the result.
        if (_berekeningGemaakt)
        {
            _getalLabel = "";
            _berekeningGemaakt = false;
        }

        // Digits beyond 28 are silently dropped, but the label is still reformatted below.
        if (LengteKaleString(_getalLabel) + 1 <= _aantKarrakters)
        {
            // A lone "0" is replaced so typing 5 gives "5", not "05".
            if (_getalLabel.Length == 1 && _getalLabel == "0")
                _getalLabel = $"{teken}";
            else
                _getalLabel += $"{teken}";
        }

        // Regrouping after every key keeps the dots correct, e.g. "1.234" plus '5' becomes
        // "12.345".
        _getalLabel = FormateerDuizendTallen(_getalLabel);
    }
    public void KommaToevoegen()
    {
        // Kan nog fout gaan als aantal karrakters voor punt en comma op 28 zitten...
        // Getal: -2.845.345,394702809093034922924953
        if (LengteKaleString(_getalLabel) + 1 <= _aantKarrakters)
        {
            // After a result, a comma starts a fresh "0," rather than extending the result.
            if (_berekeningGemaakt)
            {
                _getalLabel = "0,";
                _berekeningGemaakt = false;
            }
            else
                _getalLabel += ",";
        }

        _getalLabel = FormateerDuizendTallen(_getalLabel);
    }
    public void VerwerkenPlusMin()
    {
        if (_getalLabel != "0")
        {
            // _isNegatief is read from the label, so after a negative result or number the toggle
            // stays in step.
            _isNegatief = _getalLabel.StartsWith('-');
            if (_isNegatief)
                _getalLabel = _getalLabel.TrimStart('-');
            else
                _getalLabel = "-" + _getalLabel;

            _isNegatief = !_isNegatief;
        }

        _getalLabel = FormateerDuizendTallen(_getalLabel);
    }
    public void VerwerkenBackspace()
    {
        // A single character, or "-" plus one digit, falls back to "0" so the label never becomes
        // empty or "-".
        if (_getalLabel.Length - 1 > 0)
        {
            if ((_getalLabel.Length - 1 == 1) && (_getalLabel[0] == '-'))  // Anders krijg je -0 als je een min en cijfer (bv -5) hebt
                _getalLabel = "0";                                        // staan en dan 1x backspace bediend.
            else
                _getalLabel = _getalLabel[..(_getalLabel.Length - 1)];
        }
        else
            _getalLabel = "0";

        _getalLabel = FormateerDuizendTallen(_getalLabel);
    }
    public void VerwerkenC() // Volledig reset
    {
        _getalLabel = "0";
        _berekeningLabel = "";
        _getal_1 = 0;
        _getal_2 = 0;
        _resultaat = 0;
        _operator = _leeg;
        _getal_1_Ingevoerd = false;
        _isNegatief = false;
        _delenDoorNul = false;
        _getalTeGroot = false;
    }
    public void VerwerkenCE()  // ClearEntry
    {
        _getalLabel = "0";
        _isNegatief = false;
    }
    public bool VerwerkenIsGelijkAan()
    {
        if (_operator != _leeg)
        {
            if (_getal_1_Ingevoerd)
            {
                // Division by a displayed zero only raises the flag; the calculation is skipped
                // and state is kept until a clear.
                if ((decimal.Parse(_getalLabel, new System.Globalization.CultureInfo("nl-NL")) == 0) && (_operator == '/'))  // Anders geen CLEAR nadat divisionByZero is opgetreden
                    _delenDoorNul = true;
                else
                {
                    _getal_2 = decimal.Parse(_getalLabel, new System.Globalization.CultureInfo("nl-NL"));
                }
            }
            else
            {
                // Equals pressed again without a new operand chains on the last result with the
                // same operator and second number.
                _getal_1 = _resultaat;
            }

            if (!_delenDoorNul)
            {
                if (!BerekenResultaat())
                    return false;

                PlaatsGeschiedenis();
                // The next operator then treats the label as a fresh first number.
                _getal_1_Ingevoerd = false;
                _berekeningGemaakt = true;
            }
        }
        return true;
    }
    public bool VerwerkenOperator(char teken)
    {
        // https://learn.microsoft.com/en-us/windows/uwp/design/controls-and-patterns/number-box#formatting-informal-user-input

        if (!_getalTeGroot)
        {
            // An operator right after an operator only replaces it; _berekeningGemaakt stays true
            // until a digit or comma starts the second number.
            if (_getal_1_Ingevoerd && _berekeningGemaakt)
            {
                _operator = teken;
                _berekeningLabel = _berekeningLabel[..(_berekeningLabel.Length - 1)] + teken;
            }
            // Second operand present: compute the pending operation first, then continue with its
            // result as the first number, as in 2 + 3 * giving 5 *.
            else if (_getal_1_Ingevoerd)                                             // reeds een getal ingevoerd?
            {
                if ((decimal.Parse(_getalLabel, new System.Globalization.CultureInfo("nl-NL")) == 0) && (_operator == '/'))  // Anders geen CLEAR nadat divisionByZero is opgetreden
                    _delenDoorNul = true;
                else
                {
                    _getal_2 = decimal.Parse(_getalLabel, new System.Globalization.CultureInfo("nl-NL"));
                    if (!BerekenResultaat())
                        return false;

                    PlaatsGeschiedenis();
                    _getal_1 = _resultaat;      // nieuwe huidige resultaat in getal 1
                    _operator = teken;
                    _berekeningGemaakt = true;
                    // BerekenResultaat left the result in _getalLabel in nl-NL, like the history;
                    // the label is overwritten with "0" just below.
                    _berekeningLabel = _getalLabel + _operator;
                }
            }
            else
            {
                _getal_1 = decimal.Parse(_getalLabel, new System.Globalization.CultureInfo("nl-NL"));
                _operator = teken;
                _berekeningLabel = FormateerDuizendTallen(_getalLabel) + " " + _operator;
                _getal_1_Ingevoerd = true;
                _berekeningGemaakt = true;
            }
            // Reset so typing for the next operand starts over.
            _getalLabel = "0";  // zo start typen weer van voren af aan
        }
        else
            VerwerkenC();

        return true;
    }
    public void WisGeschiedenis()
    {
        _geschiedenis = "";
    }
    // ----
    private bool BerekenResultaat()
    {
        // Unknown operators leave _resultaat unchanged and still report success.
        if (_operator == '+')
        {
            try
            {
                _resultaat = _getal_1 + _getal_2;
            }
            catch (System.OverflowException)
            {
                _resultaat = 0;
                return false;
            }
            // Only '+' sets _berekeningGemaakt here; callers set it for the other operators after
            // success.
            _berekeningGemaakt = true;
        }
        if (_operator == '-')
        {
            try
            {
                _resultaat = _getal_1 - _getal_2;
            }
            catch (System.OverflowException)
            {
                _resultaat = 0;
                return false;
            }
        }
        if (_operator == '*')
        {
            try
            {
                _resultaat = _getal_1 * _getal_2;
            }
            catch (System.OverflowException)
            {
                _resultaat = 0;
                return false;
            }
        }
        if (_operator == '/')
        {
            if (_getal_2 != 0)
            {
                try
                {
                    _resultaat = _getal_1 / _getal_2;
                }
                catch (System.OverflowException)
                {
                    _resultaat = 0;
                    return false;
                }
            }
            else
                _delenDoorNul = true;
        }

        _getalLabel = ZetGetal(_resultaat);
        // ZetGetal sets _OnjuistGetal when the result cannot be shown in 28 digits or rounds to
        // zero.
        if (_OnjuistGetal)                     // getal te klein of te groot
        {
            _resultaat = 0;
            return false;
        }
        _berekeningLabel = "";
        return true;
    }
    private void PlaatsGeschiedenis()
    {
        // Newest calculation goes on top, entries separated by a blank line.
        if (_geschiedenis == "")
            _geschiedenis = $"{ZetGetal(_getal_1)} {_operator} {ZetGetal(_getal_2)} = {ZetGetal(_resultaat)}" + System.Environment.NewLine;
        else
            _geschiedenis = $"{ZetGetal(_getal_1)} {_operator} {ZetGetal(_getal_2)} = {ZetGetal(_resultaat)}" + System.Environment.NewLine +
                            System.Environment.NewLine + _geschiedenis;

        _berekeningLabel = $"{ZetGetal(_getal_1)} {_operator} {ZetGetal(_getal_2)} = ";
    }
    private string FormateerDuizendTallen(string invoer)
    {
      var cultuurInfo = new System.Globalization.CultureInfo("nl-NL");

      string result = invoer.Replace(".", "");       // Anders eerst 1.101.282.356 dan vanzelf 110.128.2356,0 anders komt 110.128.2356 te staan
      string[] splitsing = result.Split(',');
      // Only the integer part is parsed and regrouped; the decimal text is kept literally so
      // trailing zeros such as "1,500" survive typing.
      if (splitsing.Length > 1)                 // 111,222345000
      {
          // "-0" is kept as text because parsing it as decimal would drop the sign.
          if (splitsing[0] == "-0")
              result = "-0," + splitsing[1];
          else
              result = decimal.Parse(splitsing[0], cultuurInfo).ToString("#,##0", cultuurInfo) + ',' + splitsing[1];
      }
      else
         result = decimal.Parse(invoer, cultuurInfo).ToString("#,##0", cultuurInfo);

      return result;
    }
    private static int LengteKaleString(string kaal)
    {
        return kaal.Replace(".", "").Replace(",", "").Replace("-", "").Length;
    }

    /// <summary>
    /// Formats a value for display and sets _OnjuistGetal; ZetGetal always resets the flag first,
    /// so its last call decides.
    /// </summary>
    private string ZetGetal(decimal waarde)
    {
        var cultuurInfo = new System.Globalization.CultureInfo("nl-NL");
        // Het resultaat
        string uitvoerGetal = "0";

        // 1) Haal alle cijfers uit het getal
        // We zetten het decimaalgetal om naar tekst
        string tekstWaarde = waarde.ToString("0.############################", System.Globalization.CultureInfo.InvariantCulture);

        // Tel hoeveel cijfers (0-9) er in zitten
        int aantalCijfersInGetal = 0;
        foreach (char teken in tekstWaarde)
            if (char.IsDigit(teken))
                aantalCijfersInGetal++;

        _OnjuistGetal = false;
        // 2) Check op het aantal cijfers
        if (aantalCijfersInGetal <= _aantKarrakters)
        {
            // Minder dan of exact 28 cijfers, dus toon het volledige getal
            uitvoerGetal = waarde.ToString("#,0.############################", cultuurInfo);
        }
        else
        {
            // Meer dan 28 cijfers
            // Bepaal op basis van het aantal en of er een decimale punt is
            if (tekstWaarde.Contains("."))
            {
                // Bepaal aantal cijfers in het gehele deel
                string deel = tekstWaarde.Split('.')[0].TrimStart('-');
                int intgetalLengte = deel.Length;

                // Hoeveel decimalen kunnen we weergeven?
                int decimalen = _aantKarrakters - intgetalLengte;
                // An integer part of 28 or more digits leaves no room for decimals, so rounding
                // goes to whole numbers.
                if (decimalen < 0)
                    decimalen = 0;

                // Rond af naar deze nieuwe decimale schaal
                decimal afgerond = Math.Round(waarde, decimalen, MidpointRounding.AwayFromZero);

                // Zet af dan bij "duizendtallen":
                // (Alle extra #-tekens achter de punt verdwijnen automatisch)
                uitvoerGetal = afgerond.ToString(
                    "#,0." + new string('#', decimalen),
                    cultuurInfo
                );

                // A nonzero value that rounds to zero, such as a tiny fraction, is flagged as not
                // displayable.
                if (afgerond == 0)
                    _OnjuistGetal = true;

                // Het afgeronde getal kan nog steeds te veel cijfers hebben, dus tel het nog een keer.
                int aantalCijfersInUitvoer = 0;
                foreach (char teken in uitvoerGetal)
                    if (char.IsDigit(teken))
                        aantalCijfersInUitvoer++;

                // Rounding can carry into an extra digit, so the count is repeated on the
                // formatted text.
                if (aantalCijfersInUitvoer > _aantKarrakters)  // nog onnodig langer dan 28 karakters?
                    _OnjuistGetal = true;
            }
            else
            {
                // Geen decimalen en te veel cijfers: niet weer te geven
                uitvoerGetal = "0";
                // Integer with more than 28 digits cannot be shortened and is reported as invalid.
                _OnjuistGetal = true;
            }
        }
        return uitvoerGetal;
    }
    #endregion Methoden
}
