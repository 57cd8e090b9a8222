namespace BrideRen.Models
{
    /// <summary>
    /// Raw control strings that are concatenated into the text sent to a receipt printer.
    /// </summary>
    public class RawPosCommand
    {
        public const string ESC = "\x1B";           // Escape character
        public const string NEWLINE = "\n";         // New line
        public const string INITIALIZE = "\x1B" + "@"; // Initialize printer

        // Command codes
        public const string CUT = "\x1B" + "i";     // Paper cut

        // Double line
        public const string NEWLINE2 = "\n\n";       // Double New Line

        // Text alignment
        public const string ALIGN_LEFT = "\x1B" + "a\x00";   // Left align
        /// <summary>
        /// The split keeps "a" out of the \x escape, since C# \x reads up to four hex digits.
        /// </summary>
        public const string ALIGN_CENTER = "\x1B" + "a\x01"; // Center align

        // Font styles
        public const string FONT_NORMAL = "\x1B!\x00";  // Normal size
        /// <summary>
        /// "!" is not a hex digit, so the escape ends there; keep it that way when editing.
        /// </summary>
        public const string FONT_H2 = "\x1B!\x18";      // Double height
        public const string FONT_H2W2 = "\x1B!\x38";    // Double height + width
    }
}
