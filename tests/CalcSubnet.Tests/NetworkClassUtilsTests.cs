/*
 * Pins the first-octet class boundaries, the per-class tables and the first-octet range strings.
 */
using System.Linq;
using Xunit;

namespace CalcSubnet.Tests {
	public class NetworkClassUtilsTests {
		[Theory]
		[InlineData(1, NetworkClass.A)]
		[InlineData(126, NetworkClass.A)]
		[InlineData(127, NetworkClass.LOOPBACK)]
		[InlineData(128, NetworkClass.B)]
		[InlineData(191, NetworkClass.B)]
		[InlineData(192, NetworkClass.C)]
		[InlineData(223, NetworkClass.C)]
		public void ClassAtTheEdges(int firstOctet, NetworkClass networkClass) {
			// Get is called with a decimal, the type a NumericUpDown value has.
			Assert.Equal(networkClass, NetworkClassUtils.Get((decimal)firstOctet));
		}

		[Theory]
		[InlineData(NetworkClass.A, 23, 4194304, 16777214, 8)]
		[InlineData(NetworkClass.B, 15, 16384, 65534, 16)]
		[InlineData(NetworkClass.C, 7, 64, 254, 24)]
		public void TablesOfAClass(NetworkClass networkClass, int length, int lastSubnets, int firstHosts, int firstMaskBits) {
			// Row i of the tables means i subnet bits, the default length + i mask bits, 2^i
			// subnets and 2^(32 - mask bits) - 2 hosts. For class C the last row is 6 bits, /30,
			// 64 subnets and 2 hosts.
			int[][] tables = { NetworkClassUtils.GetMaximumSubnets(networkClass), NetworkClassUtils.GetHostsPerSubnets(networkClass), NetworkClassUtils.GetSubnetBits(networkClass), NetworkClassUtils.GetMaskBits(networkClass) };
			Assert.All(tables, t => Assert.Equal(length, t.Length));
			Assert.Equal(new[] { 1, firstHosts, 0, firstMaskBits }, tables.Select(t => t.First()));
			Assert.Equal(new[] { lastSubnets, 2, length - 1, 30 }, tables.Select(t => t.Last()));
		}

		[Theory]
		[InlineData(NetworkClass.A, "1-126")]
		[InlineData(NetworkClass.LOOPBACK, "127-127")]
		[InlineData(NetworkClass.B, "128-191")]
		[InlineData(NetworkClass.C, "192-223")]
		public void FirstOctetRange(NetworkClass networkClass, string range) {
			Assert.Equal(range, NetworkClassUtils.GetFirstOctetRange(networkClass));
		}
	}
}
