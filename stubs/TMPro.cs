// A stand-in for TextMeshPro, which cannot run here: the text, dropdown and input validator, as far as the scripts use them.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text { get; set; } = "";
    }

    public class TMP_Dropdown : Component
    {
        public int value { get; set; }
    }

    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
