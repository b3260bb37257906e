// Stand-in for the magnetic-track decoder library (FileReaders.DecodeMag) the mag-stripe test
// calls: it turns the bits read from one track into its characters.
//
// The encoded track is the bit stream as read from the stripe, written as hex: each byte holds
// eight bits, the first bit read in the byte's most significant bit (characters other than hex
// digits are skipped). A character is its data bits, least significant first (most significant
// first with reverseBits), followed by one parity bit:
//   DEC_SIX_BIT_PLUS_PARITY    6 bits, the character 0x20 + value (ISO track 1)
//   ABA_FOUR_BIT_PLUS_PARITY   4 bits, the character '0' + value (ISO tracks 2 and 3)
//   RAW_SEVEN_BIT_PLUS_PARITY  7 bits, the character of that value
//   JIS_SEVEN_BIT_PLUS_PARITY  7 bits, the character of that value (JIS II)
// With ODD_PARITY every character, and the longitudinal check character (LRC) after the end
// sentinel, must hold an odd number of one bits.
// With sentinels the data is found by its start sentinel at any bit offset and ends at the end
// sentinel; the LRC that follows is the XOR of the data bits of every character from the start
// to the end sentinel. Without sentinels the characters start at the track's first bit, and
// blank (all-zero) characters before and after the data are padding.
// A track that cannot be decoded (no start sentinel, a parity or LRC error) decodes to "".
// DO_NOT_DECODE hands the encoded text back as it is.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FileReaders
{
    public class DecodeMag
    {
        public enum EncodingFormatType
        {
            DO_NOT_DECODE,
            DEC_SIX_BIT_PLUS_PARITY,
            ABA_FOUR_BIT_PLUS_PARITY,
            RAW_SEVEN_BIT_PLUS_PARITY,
            JIS_SEVEN_BIT_PLUS_PARITY
        }

        public enum ParityType
        {
            NO_PARITY,
            ODD_PARITY
        }

        public string Decode(string encoded, bool useSentinels, bool reverseBits, bool lineFeed, bool upperCase,
            string startSentinel, string endSentinel, ParityType parity, EncodingFormatType format)
        {
            if (format == EncodingFormatType.DO_NOT_DECODE)
                return encoded ?? string.Empty;

            int dataBits = DataBits(format);
            List<bool> bits = ToBits(encoded ?? string.Empty);
            List<int> values = useSentinels && !string.IsNullOrEmpty(startSentinel) && !string.IsNullOrEmpty(endSentinel)
                ? DecodeFramed(bits, dataBits, reverseBits, parity, ToValue(startSentinel[0], format), ToValue(endSentinel[0], format))
                : DecodeUnframed(bits, dataBits, reverseBits, parity);
            if (values == null)
                return string.Empty;

            string text = new string(values.Select(v => ToChar(v, format)).ToArray());
            if (upperCase)
                text = text.ToUpperInvariant();
            if (lineFeed)
                text += "\n";
            return text;
        }

        private static int DataBits(EncodingFormatType format)
        {
            switch (format)
            {
                case EncodingFormatType.DEC_SIX_BIT_PLUS_PARITY: return 6;
                case EncodingFormatType.ABA_FOUR_BIT_PLUS_PARITY: return 4;
                default: return 7;
            }
        }

        private static int ToValue(char c, EncodingFormatType format)
        {
            switch (format)
            {
                case EncodingFormatType.DEC_SIX_BIT_PLUS_PARITY: return c - 0x20;
                case EncodingFormatType.ABA_FOUR_BIT_PLUS_PARITY: return c - '0';
                default: return c;
            }
        }

        private static char ToChar(int value, EncodingFormatType format)
        {
            switch (format)
            {
                case EncodingFormatType.DEC_SIX_BIT_PLUS_PARITY: return (char)(value + 0x20);
                case EncodingFormatType.ABA_FOUR_BIT_PLUS_PARITY: return (char)(value + '0');
                default: return (char)value;
            }
        }

        private static List<bool> ToBits(string hex)
        {
            List<bool> bits = new List<bool>();
            foreach (char c in hex.Where(Uri.IsHexDigit))
            {
                int nibble = Convert.ToInt32(c.ToString(), 16);
                for (int bit = 3; bit >= 0; bit--)
                    bits.Add(((nibble >> bit) & 1) == 1);
            }
            return bits;
        }

        /// <summary>The data value of the character at offset, or -1 when its parity is wrong.</summary>
        private static int ReadCharacter(List<bool> bits, int offset, int dataBits, bool reverseBits, ParityType parity)
        {
            int value = 0;
            int ones = 0;
            for (int i = 0; i < dataBits; i++)
            {
                if (bits[offset + i])
                {
                    value |= 1 << (reverseBits ? dataBits - 1 - i : i);
                    ones++;
                }
            }
            if (bits[offset + dataBits])
                ones++;
            return (parity == ParityType.ODD_PARITY && ones % 2 == 0) ? -1 : value;
        }

        private static List<int> DecodeFramed(List<bool> bits, int dataBits, bool reverseBits, ParityType parity, int start, int end)
        {
            int frame = dataBits + 1;
            for (int offset = 0; offset + frame <= bits.Count; offset++)
            {
                if (ReadCharacter(bits, offset, dataBits, reverseBits, parity) != start)
                    continue;

                List<int> values = new List<int>();
                int lrc = start;
                int position = offset + frame;
                while (position + frame <= bits.Count)
                {
                    int value = ReadCharacter(bits, position, dataBits, reverseBits, parity);
                    position += frame;
                    if (value < 0)
                        return null;
                    lrc ^= value;
                    if (value == end)
                    {
                        if (parity == ParityType.ODD_PARITY && position + frame <= bits.Count &&
                            ReadCharacter(bits, position, dataBits, reverseBits, parity) != lrc)
                        {
                            return null;
                        }
                        return values;
                    }
                    values.Add(value);
                }
                return null;
            }
            return null;
        }

        private static List<int> DecodeUnframed(List<bool> bits, int dataBits, bool reverseBits, ParityType parity)
        {
            int frame = dataBits + 1;
            List<int> values = new List<int>();
            List<bool> blank = new List<bool>();
            for (int offset = 0; offset + frame <= bits.Count; offset += frame)
                blank.Add(!bits.Skip(offset).Take(frame).Any(b => b));

            int first = blank.IndexOf(false);
            if (first < 0)
                return values;
            int last = blank.LastIndexOf(false);
            for (int i = first; i <= last; i++)
            {
                int value = ReadCharacter(bits, i * frame, dataBits, reverseBits, parity);
                if (value < 0)
                    return null;
                values.Add(value);
            }
            return values;
        }
    }
}
