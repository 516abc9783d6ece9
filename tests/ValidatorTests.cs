/*
 * Tests feed typed characters through Program.Type to check that the digit and phone-number
 * validators keep or refuse each one.
 */
using TMPro;
using Xunit;

public class ValidatorTests
{
    private static (string Text, int Caret) Type(TMP_InputValidator validator, string text, string typed)
    {
        // The caret starts at the end of the text, so typed characters are appended.
        var caret = text.Length;
        Program.Type(validator, ref text, ref caret, typed);
        return (text, caret);
    }

    [Fact]
    public void DigitValidatorTakesDigitsAndRefusesALetter()
    {
        Assert.Equal(("123", 3), Type(new TMP_DigitValidator(), "", "12a3"));
        var text = "123";
        var caret = 3;
        // A refused character comes back as char 0.
        Assert.Equal((char)0, new TMP_DigitValidator().Validate(ref text, ref caret, 'a'));
    }

    [Fact]
    public void PhoneNumberValidatorFormatsTenDigitsAndRefusesMore()
    {
        var validator = new TMP_PhoneNumberValidator();
        Assert.Equal(("(555) 123-4567", 14), Type(validator, "", "5551234567"));
        // With ten digits already formatted, both 'a' and '8' are refused, so the text and caret
        // stay unchanged.
        Assert.Equal(("(555) 123-4567", 14), Type(validator, "(555) 123-4567", "a8"));
    }
}
