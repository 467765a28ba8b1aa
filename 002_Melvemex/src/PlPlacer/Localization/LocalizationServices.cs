/*
 * Translation and unit-parsing contracts. Every Translate overload takes a default text beside the
 * key, and the parser follows the Try pattern: a bool result plus the parsed number as an out
 * value.
 */
using System;

namespace PlPlacer.Localization
{
    public interface ITranslator
    {
        string Translate(int key, string defaultText);

        string Translate(string key, string defaultText);

        string Translate(int key, string defaultText, params object[] parameters);

        string TranslateEnum(Enum value, string defaultText);
    }

    public interface IUnitParser
    {
        bool TryParseLength(string text, out double value);

        bool TryParseAngle(string text, out double value);
    }
}
