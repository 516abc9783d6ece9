using UnityEngine;


namespace TMPro
{
    /// <summary>
    /// Accepts only the characters 0 to 9, appending each one itself.
    /// </summary>
    [System.Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        // Custom text input validation function
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Check if input character is a numeric character and if so, append it to the existing text and advancing the caret position by 1.
            if (ch >= '0' && ch <= '9')
            {
                // The validator appends the character and moves the caret itself. Returning 0
                // rejects the character and leaves the text and caret unchanged.
                text += ch;
                pos += 1;
                return ch;
            }

            return (char)0; // The value returned here indicates whether the input character was valid or not.
        }
    }
}
