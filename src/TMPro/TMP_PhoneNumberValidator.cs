/*
 * Formats digits typed into a TextMeshPro input as a number of the form (123) 456-7890 and rejects
 * any other character by returning the null character. For a digit, the loop walks i from 0 to the
 * current text length. Only the case equal to that length appends, and earlier cases just
 * overwrite pos, so the caret ends where the matching case puts it.
 */
using UnityEngine;


namespace TMPro
{
    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        // (###) ###-####\x###* ### - # - [# - [###]]

        // Custom text input validation function
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");

            if( ch < '0' || ch > '9' ) return (char)0;

            // If the text already has 14 or more characters, no case matches its length. Nothing
            // is appended, pos ends at 14 from case 13, and ch is still returned.
            for (int length = text.Length, i = 0; i < length + 1; i++)
            {
                switch (i)
                {
                    // With empty text, a '5' becomes "(5" with the caret at 2.
                    case 0:
                        if (i == length)
                            text = "(" + ch;
                        pos = 2;
                        break;
                    case 1:
                        if (i == length)
                            text += ch;
                        pos = 2;
                        break;
                    case 2:
                        if (i == length)
                            text += ch;
                        pos = 3;
                        break;
                    // The third area-code digit closes the group: "(12" plus '3' gives "(123) "
                    // with the caret at 6.
                    case 3:
                        if (i == length)
                            text += ch + ") ";
                        pos = 6;
                        break;
                    // Cases 4 and 5 add the missing separator when the text stops partway through
                    // ") ". For example, "(123" plus '4' gives "(123) 4".
                    case 4:
                        if (i == length)
                            text += ") " + ch;
                        pos = 7;
                        break;
                    case 5:
                        if (i == length)
                            text += " " + ch;
                        pos = 7;
                        break;
                    case 6:
                        if (i == length)
                            text += ch;
                        pos = 7;
                        break;
                    case 7:
                        if (i == length)
                            text += ch;
                        pos = 8;
                        break;
                    // "(123) 45" plus '6' gives "(123) 456-" with the caret at 10. Case 9 adds the
                    // dash itself when the text stops just before it.
                    case 8:
                        if (i == length)
                            text += ch + "-";
                        pos = 10;
                        break;
                    case 9:
                        if (i == length)
                            text += "-" + ch;
                        pos = 11;
                        break;
                    case 10:
                        if (i == length)
                            text += ch;
                        pos = 11;
                        break;
                    case 11:
                        if (i == length)
                            text += ch;
                        pos = 12;
                        break;
                    case 12:
                        if (i == length)
                            text += ch;
                        pos = 13;
                        break;
                    // The fourteenth character completes "(123) 456-7890".
                    case 13:
                        if (i == length)
                            text += ch;
                        pos = 14;
                        break;
                }
            }
            return ch;
        }
    }
}
