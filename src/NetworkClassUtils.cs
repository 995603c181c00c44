/*
 * Classifies an IPv4 address by its first octet and builds parallel tables for classful
 * subnetting, where index i in every table describes borrowing i subnet bits. GetLength fixes the
 * row count per class, so the four table methods return arrays of equal length whose entries at
 * the same index belong together. Loopback gets the same rows as class A, while classes D and E
 * get empty tables.
 */
namespace CalcSubnet
{
    using System;

    public static class NetworkClassUtils
    {
        /// <summary>
        /// Gives the number of table rows for a class; D, E and any other value fall through to 0,
        /// which makes every table method return an empty array.
        /// </summary>
        private static int GetLength(NetworkClass networkClass)
        {
            switch (networkClass)
            {
                case NetworkClass.A:
                    return 23;

                case NetworkClass.LOOPBACK:
                    return 23;

                case NetworkClass.B:
                    return 15;

                case NetworkClass.C:
                    return 7;
            }
            return 0;
        }

        public static NetworkClass Get(int firstOctet)
        {
            // Zero, one and negative values match none of the ranges below and reach the final
            // return of class A.
            if ((firstOctet > 1) && (firstOctet < 127))
            {
                return NetworkClass.A;
            }
            if (firstOctet == 127)
            {
                return NetworkClass.LOOPBACK;
            }
            if ((firstOctet > 127) && (firstOctet < 192))
            {
                return NetworkClass.B;
            }
            if ((firstOctet > 191) && (firstOctet < 224))
            {
                return NetworkClass.C;
            }
            if ((firstOctet > 223) && (firstOctet < 240))
            {
                return NetworkClass.D;
            }
            if (firstOctet > 239)
            {
                return NetworkClass.E;
            }
            return NetworkClass.A;
        }

        /// <summary>
        /// The int cast drops the fraction, so 191.9 is classified as 191 (class B).
        /// </summary>
        public static NetworkClass Get(decimal firstOctet) => 
            Get((int) firstOctet);

        public static int[] GetMaximumSubnets(NetworkClass networkClass)
        {
            int[] maximumSubnets = new int[GetLength(networkClass)];
            for (int i = 0; i < maximumSubnets.Length; i++)
            {
                // Row i borrows i bits, giving 2^i subnets: 1, 2, 4, 8 and so on.
                maximumSubnets[i] = (int) Math.Pow(2.0, i);
            }
            return maximumSubnets;
        }

        public static int[] GetHostsPerSubnets(NetworkClass networkClass)
        {
            int[] hostsPerSubnet = new int[GetLength(networkClass)];
            for (int i = 0; i < hostsPerSubnet.Length; i++)
            {
                // The host bits left in row i are Length + 1 - i, and two addresses (network and
                // broadcast) are subtracted. For class C (Length 7), row 0 gives 2^8 - 2 = 254 and
                // row 6 gives 2^2 - 2 = 2.
                hostsPerSubnet[i] = (int) (Math.Pow(2.0, (hostsPerSubnet.Length + 1) - i) - 2.0);
            }
            return hostsPerSubnet;
        }

        public static int[] GetSubnetBits(NetworkClass networkClass)
        {
            int[] subnetBits = new int[GetLength(networkClass)];
            for (int i = 0; i < subnetBits.Length; i++)
            {
                subnetBits[i] = i;
            }
            return subnetBits;
        }

        public static int[] GetMaskBits(NetworkClass networkClass)
        {
            int[] maskBits = new int[GetLength(networkClass)];
            for (int i = 0; i < maskBits.Length; i++)
            {
                // The prefix length starts at 31 - Length and rises by one per row, so class C
                // runs 24..30, class B 16..30 and class A 8..30. The last row always leaves two
                // host bits, which matches the host table.
                maskBits[i] = (30 - maskBits.Length) + 1 + i;
            }
            return maskBits;
        }

        public static string GetFirstOctetRange(NetworkClass networkClass)
        {
            switch (networkClass)
            {
                case NetworkClass.A:
                    return "1-126";

                case NetworkClass.LOOPBACK:
                    return "127-127";

                case NetworkClass.B:
                    return "128-191";

                case NetworkClass.C:
                    return "192-223";

                case NetworkClass.D:
                    return "224-239";

                case NetworkClass.E:
                    return "240-255";
            }
            // Reached only for values outside the six named classes.
            return string.Empty;
        }
    }
}
