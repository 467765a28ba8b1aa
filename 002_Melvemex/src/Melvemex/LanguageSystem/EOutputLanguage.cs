/*
 * Output languages as language-region pairs, with Undefinded at zero as the default value.
 */
namespace Melvemex.LanguageSystem
{
    public enum EOutputLanguage
    {
        Undefinded = 0,
        EN_EN = 1,
        NL_NL = 2,
        NL_BE = 3,
        FR_FR = 4,
        FR_BE = 5,
        RO_RO = 6,
        DE_DE = 7,
        IT_IT = 8,
        ES_ES = 9,
        SE_SE = 10
    }
}
