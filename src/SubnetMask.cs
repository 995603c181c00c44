/*
 * Turns a prefix length into a dotted-decimal IPv4 mask. It writes 32 bit characters, cuts them
 * into four 8-character groups and converts each group to its octet value. All results are
 * computed once in the constructor and exposed through read-only properties: the mask with and
 * without its /prefix suffix, and the wildcard mask.
 */
namespace CalcSubnet
{
    public class SubnetMask
    {
        /// <summary>
        /// Recognizes only groups of leading ones followed by zeros, which is the only shape the
        /// constructor produces. Every other string, including all zeros and null, yields 0.
        /// </summary>
        private int Get(string bits)
        {
            if (bits == null)
            {
                return 0;
            }
            if (bits != "00000000")
            {
                if (bits == "10000000")
                {
                    return 128;
                }
                if (bits == "11000000")
                {
                    return 192;
                }
                if (bits == "11100000")
                {
                    return 224;
                }
                if (bits == "11110000")
                {
                    return 240;
                }
                if (bits == "11111000")
                {
                    return 248;
                }
                if (bits == "11111100")
                {
                    return 252;
                }
                if (bits == "11111110")
                {
                    return 254;
                }
                if (bits == "11111111")
                {
                    return 255;
                }
                return 0;
            }
            return 0;
        }

        public int MaskBits { get; private set; }

        public int Octet1 { get; private set; }

        public int Octet2 { get; private set; }

        public int Octet3 { get; private set; }

        public int Octet4 { get; private set; }

        public string MaskWithMaskBits { get; private set; }

        public string MaskWithoutMaskBits { get; private set; }

        public string WildCardMask { get; private set; }

        public SubnetMask(int maskBits)
        {
            string bits = string.Empty;
            // Values above 32 are clamped. A negative value is not clamped, so every bit becomes 0
            // while MaskBits keeps the negative number.
            if (maskBits > 32)
            {
                maskBits = 32;
            }
            this.MaskBits = maskBits;
            for (int i = 0; i < 32; i++)
            {
                // Position i is 1 while it lies inside the prefix. For 20 this gives 11111111
                // 11111111 11110000 00000000, which converts to 255.255.240.0.
                bits = bits + $"{((i >= maskBits) ? 0 : 1)}";
            }
            this.Octet1 = this.Get(bits.Substring(0, 8));
            this.Octet2 = this.Get(bits.Substring(8, 8));
            this.Octet3 = this.Get(bits.Substring(16, 8));
            this.Octet4 = this.Get(bits.Substring(24, 8));
            this.MaskWithMaskBits = $"{this.Octet1}.{this.Octet2}.{this.Octet3}.{this.Octet4} /{this.MaskBits}";
            this.MaskWithoutMaskBits = $"{this.Octet1}.{this.Octet2}.{this.Octet3}.{this.Octet4}";
            this.WildCardMask = $"{255 - this.Octet1}.{255 - this.Octet2}.{255 - this.Octet3}.{255 - this.Octet4}";
        }
    }
}
