/*
 * Declares two enumerations: four daily time slots and four kinds of foil pack.
 */
namespace NorviDor
{
    public enum Timeslot { BREAKFAST, LUNCH, DINNER, BEDTIME }
    public enum FOILPACK_TYPE
    {
        PACKED, UNPACKED, SHORTCOURSE, PRN
    };
    
}
