using TMPro;
using Xunit;

public class ValidatorTests
{
    // Types one character at a time, as an input field does: the validator gets the field's text and caret.
    private static (string Text, int Caret) Type(TMP_InputValidator validator, string text, int caret, string typed)
    {
        foreach (var ch in typed)
        {
            validator.Validate(ref text, ref caret, ch);
        }
        return (text, caret);
    }

    [Fact]
    public void DigitValidatorTakesDigitsAndRefusesALetter()
    {
        var validator = new TMP_DigitValidator();
        Assert.Equal(("123", 3), Type(validator, "", 0, "123"));
        var text = "123";
        var caret = 3;
        Assert.Equal((char)0, validator.Validate(ref text, ref caret, 'a'));
        Assert.Equal(("123", 3), (text, caret));
    }

    [Fact]
    public void PhoneNumberValidatorFormatsTenDigitsAndRefusesMore()
    {
        var validator = new TMP_PhoneNumberValidator();
        Assert.Equal(("(555) 123-4567", 14), Type(validator, "", 0, "5551234567"));
        Assert.Equal(("(555) 123-4567", 14), Type(validator, "(555) 123-4567", 14, "a8"));
    }
}
