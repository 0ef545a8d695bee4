/*
 * Glyph strings for an icon font, each one Unicode private-use character, except Memory, which
 * puts the letter M and a space before its glyph.
 */
using System;

namespace ArabicCalculator.Data
{
    public static class AppIcons
    {
        public const string Share = "\uE11F";
        public const string Reset = "\uE10E";
        public const string Copy = "\uE095";
        public const string Rate = "\uE000";
        public const string Unlock = "\uE073";
        public const string Clear = "\uE02F";
        public const string Settings = "\uE09C";
        public const string Backspace = "\uE010";
        public const string Memory = "M \uE13A";




    }
}
