namespace CalcSubnet
{
    public class SubnetMask
    {
        /// <summary>
        /// Only the nine left-aligned patterns of contiguous ones are recognised. Any other
        /// eight-character string, including null, yields 0.
        /// </summary>
        private int Get(string bytes)
        {
            int num = 0;
            string str = bytes;
            if (str == null)
            {
                return num;
            }
            if (str != "00000000")
            {
                if (str == "10000000")
                {
                    num = 0x80;
                    return num;
                }
                if (str == "11000000")
                {
                    num = 0xc0;
                    return num;
                }
                if (str == "11100000")
                {
                    num = 0xe0;
                    return num;
                }
                if (str == "11110000")
                {
                    num = 240;
                    return num;
                }
                if (str == "11111000")
                {
                    num = 0xf8;
                    return num;
                }
                if (str == "11111100")
                {
                    num = 0xfc;
                    return num;
                }
                if (str == "11111110")
                {
                    num = 0xfe;
                    return num;
                }
                if (str == "11111111")
                {
                    num = 0xff;
                }
                return num;
            }
            num = 0;
            return num;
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
            string bytes = string.Empty;
            if (maskBits > 0x20)
            {
                maskBits = 0x20;
            }
            this.MaskBits = maskBits;
            // Builds a 32-character bit string, ones for the first maskBits positions and zeros
            // after. That is why every octet handed to Get is always a contiguous-ones pattern.
            for (int i = 0; i < 0x20; i++)
            {
                bytes = bytes + $"{((i >= maskBits) ? 0 : 1)}";
            }
            this.Octet1 = this.Get(bytes.Substring(0, 8));
            this.Octet2 = this.Get(bytes.Substring(8, 8));
            this.Octet3 = this.Get(bytes.Substring(0x10, 8));
            this.Octet4 = this.Get(bytes.Substring(0x18, 8));
            // Both strings and the wildcard below depend on the octets already being set. They
            // must stay after the four Get calls.
            this.MaskWithMaskBits = $"{this.Octet1}.{this.Octet2}.{this.Octet3}.{this.Octet4} /{this.MaskBits}";
            this.MaskWithoutMaskBits = $"{this.Octet1}.{this.Octet2}.{this.Octet3}.{this.Octet4}";
            // Each wildcard octet is the bitwise complement of the mask octet, e.g. 240 becomes
            // 15.
            this.WildCardMask = $"{0xff - this.Octet1}.{0xff - this.Octet2}.{0xff - this.Octet3}.{0xff - this.Octet4}";
        }
    }
}
