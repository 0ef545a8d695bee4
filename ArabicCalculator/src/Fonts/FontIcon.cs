/*
 * Partial FontIcon class; this declaration adds only an empty public constructor.
 */
namespace ArabicCalculator.Fonts
{
    public partial class FontIcon
    {
        public FontIcon()
        {
        }
    }
}
