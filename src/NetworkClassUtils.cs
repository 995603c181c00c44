namespace CalcSubnet
{
    using System;

    public static class NetworkClassUtils
    {
        /// <summary>
        /// Sets the row count for every table method: A and LOOPBACK 23, B 15, C 7. D, E and any
        /// other value give 0, so their tables come back empty.
        /// </summary>
        private static int GetLength(NetworkClass networkClass)
        {
            int num = 0;
            switch (networkClass)
            {
                case NetworkClass.A:
                    num = 0x17;
                    break;

                case NetworkClass.LOOPBACK:
                    num = 0x17;
                    break;

                case NetworkClass.B:
                    num = 15;
                    break;

                case NetworkClass.C:
                    num = 7;
                    break;
            }
            return num;
        }

        public static NetworkClass Get(int firstOctet)
        {
            NetworkClass networkClass = NetworkClass.A;
            if ((firstOctet > 1) && (firstOctet < 0x7f))
            {
                return NetworkClass.A;
            }
            if (firstOctet == 0x7f)
            {
                return NetworkClass.LOOPBACK;
            }
            if ((firstOctet > 0x7f) && (firstOctet < 0xc0))
            {
                return NetworkClass.B;
            }
            if ((firstOctet > 0xbf) && (firstOctet < 0xe0))
            {
                return NetworkClass.C;
            }
            if ((firstOctet > 0xdf) && (firstOctet < 240))
            {
                return NetworkClass.D;
            }
            // Anything from 240 upward, including values above 255, is reported as E.
            if (firstOctet > 0xef)
            {
                networkClass = NetworkClass.E;
            }
            return networkClass;
        }

        /// <summary>
        /// The cast truncates toward zero, so 127.9 is classified as 127, LOOPBACK.
        /// </summary>
        public static NetworkClass Get(decimal firstOctet) => 
            Get((int) firstOctet);

        public static int[] GetMaximumSubnets(NetworkClass networkClass)
        {
            int[] numArray = new int[GetLength(networkClass)];
            for (int i = 0; i < numArray.Length; i++)
            {
                // Row i holds 2^i subnets. The largest, 2^22 for A, still fits in an int.
                numArray[i] = (int) Math.Pow(2.0, (double) i);
            }
            return numArray;
        }

        public static int[] GetHostsPerSubnets(NetworkClass networkClass)
        {
            int[] numArray = new int[GetLength(networkClass)];
            for (int i = 0; i < numArray.Length; i++)
            {
                // Host bits run from length+1 down. For B, row 0 is 2^16-2 = 65534 and the last
                // row is 2^2-2 = 2, since network and broadcast addresses are excluded.
                numArray[i] = (int) (Math.Pow(2.0, (double) ((numArray.Length + 1) - i)) - 2.0);
            }
            return numArray;
        }

        public static int[] GetSubnetBits(NetworkClass networkClass)
        {
            int[] numArray = new int[GetLength(networkClass)];
            for (int i = 0; i < numArray.Length; i++)
            {
                numArray[i] = i;
            }
            return numArray;
        }

        public static int[] GetMaskBits(NetworkClass networkClass)
        {
            int[] numArray = new int[GetLength(networkClass)];
            for (int i = 0; i < numArray.Length; i++)
            {
                // Prefix lengths run from 31-length up to 30, in step with the subnet-bits row.
                // For B that is 16 through 30; for C, 24 through 30.
                numArray[i] = (0x1e - numArray.Length) + 1 + i;
            }
            return numArray;
        }

        /// <summary>
        /// Classes without a listed range return an empty string.
        /// </summary>
        public static string GetFirstOctetRange(NetworkClass networkClass)
        {
            string str = string.Empty;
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
            return str;
        }
    }
}
