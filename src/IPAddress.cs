/*
 * Describes an IPv4 address with its subnet mask, and computes every derived value once in the
 * constructor; setters are private, so the object never changes afterwards. The constructor builds
 * the display strings and the subnet ID, broadcast and host range octet by octet through GetInit
 * and GetLast, which use GetOctet. It then calls SetSubnetBitmap for the class-based bit layout
 * and the subnet and host counts. The first octet is always copied unmasked into the ID, broadcast
 * and ranges.
 */
using System;

namespace CalcSubnet
{
    public class IPAddress
    {
        public int Octet1 { get; private set; }
        public int Octet2 { get; private set; }
        public int Octet3 { get; private set; }
        public int Octet4 { get; private set; }

        public int MaximumSubnets { get; private set; }
        public int HostsPerSubnet { get; private set; }
        public string HostsAddressRange { get; private set; }
        public string IPAddressRange { get; private set; }
        public string SubnetBitmap { get; private set; }

        public string IPAddressOnly { get; private set; }
        public string HexIPAddress { get; private set; }
        public string SubnetMaskOnly { get; private set; }
        public string IPAddressWithSubnetMask { get; private set; }
        public string SubnetID { get; private set; }
        public string BroadcastAddress { get; private set; }

        public SubnetMask SubnetMask { get; private set; }

        public NetworkClass NetworkClass { get; private set; }

        public IPAddress(int octet1, int octet2, int octet3, int octet4, SubnetMask subnetMask)
        {
            Octet1 = octet1;
            Octet2 = octet2;
            Octet3 = octet3;
            Octet4 = octet4;

            NetworkClass = NetworkClassUtils.Get(octet1);
            SubnetMask = subnetMask;

            IPAddressWithSubnetMask = $"{Octet1}.{Octet2}.{Octet3}.{Octet4} {SubnetMask.MaskWithMaskBits}";
            IPAddressOnly = $"{Octet1}.{Octet2}.{Octet3}.{Octet4}";
            HexIPAddress = $"{Octet1.ToString("x")}.{Octet2.ToString("x")}.{Octet3.ToString("x")}.{Octet4.ToString("x")}";
            SubnetMaskOnly = $"{SubnetMask.Octet1}.{SubnetMask.Octet2}.{SubnetMask.Octet3}.{SubnetMask.Octet4}";

            HostsAddressRange = $"{Octet1}.{GetInit(Octet2, SubnetMask.Octet2)}.{GetInit(Octet3, SubnetMask.Octet3)}.{(SubnetMask.Octet4 == 0 ? 1 : GetInit(Octet4, SubnetMask.Octet4) + 1)} - {Octet1}.{GetLast(Octet2, SubnetMask.Octet2)}.{GetLast(Octet3, SubnetMask.Octet3)}.{(SubnetMask.Octet4 == 0 ? 254 : GetLast(Octet4, SubnetMask.Octet4) - 1)}";
            // With the same example, the subnet ID is 192.168.1.64.
            SubnetID = $"{Octet1}.{GetInit(Octet2, SubnetMask.Octet2)}.{GetInit(Octet3, SubnetMask.Octet3)}.{(SubnetMask.Octet4 == 0 ? 0 : GetInit(Octet4, SubnetMask.Octet4))}";
            // With the same example, the broadcast address is 192.168.1.127.
            BroadcastAddress = $"{Octet1}.{GetLast(Octet2, SubnetMask.Octet2)}.{GetLast(Octet3, SubnetMask.Octet3)}.{(SubnetMask.Octet4 == 0 ? 255 : GetLast(Octet4, SubnetMask.Octet4))}";
            IPAddressRange = $"{SubnetID} - {BroadcastAddress}";

            SetSubnetBitmap();
        }

        /// <summary>
        /// Integer division truncates, so the octet is rounded down to a multiple of divider:
        /// 77/64=1, which gives 64. A divider of 0 yields 0.
        /// </summary>
        private int GetOctet(int octet, int divider)
        {
            int r = divider == 0 ? 1 : octet / divider;

            return r * divider;
        }

        /// <summary>
        /// Maps a mask octet to its block size (256 minus mask) and returns the block start. Mask
        /// 255 keeps the octet; 0 or any unlisted mask value returns 0.
        /// </summary>
        private int GetInit(int ip, int mask)
        {
            int r = 0;
            switch (mask)
            {
                case 128:
                    r = GetOctet(ip, 128);
                    break;

                case 192:
                    r = GetOctet(ip, 64);
                    break;

                case 224:
                    r = GetOctet(ip, 32);
                    break;

                case 240:
                    r = GetOctet(ip, 16);
                    break;

                case 248:
                    r = GetOctet(ip, 8);
                    break;

                case 252:
                    r = GetOctet(ip, 4);
                    break;

                case 254:
                    r = GetOctet(ip, 2);
                    break;

                case 255:
                    r = ip;
                    break;
            }

            return r;
        }

        /// <summary>
        /// Returns the block end, which is the start plus block size minus one. Example: 77 with
        /// mask 224 starts at 64 and ends at 95. Mask 0 gives 255, mask 255 gives the octet itself,
        /// and unlisted masks give 0.
        /// </summary>
        private int GetLast(int ip, int mask)
        {
            int i = GetInit(ip, mask);

            int r = 0;
            switch (mask)
            {
                case 0:
                    r = 255;
                    break;

                case 128:
                    r = i + 127;
                    break;

                case 192:
                    r = i + 63;
                    break;

                case 224:
                    r = i + 31;
                    break;

                case 240:
                    r = i + 15;
                    break;

                case 248:
                    r = i + 7;
                    break;

                case 252:
                    r = i + 3;
                    break;

                case 254:
                    r = i + 1;
                    break;

                case 255:
                    r = ip;
                    break;
            }

            return r;
        }

        /// <summary>
        /// Builds a 32-character map of class prefix bits, 'N' network bits, 'S' subnet bits and
        /// 'H' host bits. Each branch's lengths add to 32 (for example 1+7+subnet+(24-subnet)),
        /// which the four 8-character substrings rely on.
        /// </summary>
        private void SetSubnetBitmap()
        {
            string prefix = string.Empty;
            string network = string.Empty;
            int hosts = 0;

            int subnet = 0;

            if (NetworkClass == NetworkClass.A || NetworkClass == NetworkClass.LOOPBACK)
            {
                prefix = "0";
                network = new string('N', 7);

                // Masks no longer than the class default get zero subnet bits. For example, /20 on
                // class A gives 12 subnet bits and 12 host bits.
                subnet = 8 >= SubnetMask.MaskBits ? 0 : SubnetMask.MaskBits - 8;

                hosts = 24 - subnet;
            }
            else if (NetworkClass == NetworkClass.B)
            {
                prefix = "10";
                network = new string('N', 14);

                subnet = 16 >= SubnetMask.MaskBits ? 0 : SubnetMask.MaskBits - 16;

                hosts = 16 - subnet;
            }
            else if (NetworkClass == NetworkClass.C)
            {
                prefix = "110";
                network = new string('N', 21);

                subnet = 24 >= SubnetMask.MaskBits ? 0 : SubnetMask.MaskBits - 24;

                hosts = 8 - subnet;
            }
            else
            {
                prefix = "111";
                network = new string('N', 21);

                subnet = 24 >= SubnetMask.MaskBits ? 0 : SubnetMask.MaskBits - 24;

                hosts = 8 - subnet;
            }

            // Continuing the /20 example, this gives 4096 subnets and 4096 raw host addresses.
            MaximumSubnets = Convert.ToInt32(Math.Pow(2, subnet));
            HostsPerSubnet = Convert.ToInt32(Math.Pow(2, hosts));
            // Network and broadcast addresses are removed only when more than two addresses exist,
            // so a one-bit host part keeps 2 and no host bits keeps 1.
            if (HostsPerSubnet > 2)
            {
                HostsPerSubnet -= 2;
            }

            string map = $"{prefix}{network}{new string('S', subnet)}{new string('H', hosts)}";
            SubnetBitmap = $"{map.Substring(0, 8)}.{map.Substring(8, 8)}.{map.Substring(16, 8)}.{map.Substring(24, 8)}";
        }
    }
}
