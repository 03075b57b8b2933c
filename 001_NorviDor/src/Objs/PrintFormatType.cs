/*
 * Declares the print format enumeration, with four values ranging from foil to signing sheet.
 */
namespace NorviDor.Objs
{
    public enum PrintFormatType
    {
        FOIL, FONTLABEL, DIVIDERLABEL, SIGNINGSHEET
    };
}
