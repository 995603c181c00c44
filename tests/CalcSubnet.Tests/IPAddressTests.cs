/*
 * Checks the address arithmetic of IPAddress, built from four octets and a SubnetMask of a given
 * prefix length: subnet ID, broadcast, usable host range, class bitmap and hex form.
 */
using Xunit;

namespace CalcSubnet.Tests {
	public class IPAddressTests {
		[Theory]
		[InlineData(10, 77, 5, 9, 12, "10.64.0.0", "10.79.255.255", "10.64.0.1 - 10.79.255.254")]
		[InlineData(172, 16, 77, 9, 20, "172.16.64.0", "172.16.79.255", "172.16.64.1 - 172.16.79.254")]
		[InlineData(192, 168, 1, 100, 26, "192.168.1.64", "192.168.1.127", "192.168.1.65 - 192.168.1.126")]
		public void SubnetIdBroadcastAndHostRange(int octet1, int octet2, int octet3, int octet4, int maskBits, string subnetId, string broadcast, string hosts) {
			IPAddress ip = new IPAddress(octet1, octet2, octet3, octet4, new SubnetMask(maskBits));
			Assert.Equal(subnetId, ip.SubnetID);
			Assert.Equal(broadcast, ip.BroadcastAddress);
			Assert.Equal(hosts, ip.HostsAddressRange);
		}

		[Theory]
		[InlineData(10, 12, "0NNNNNNN.SSSSHHHH.HHHHHHHH.HHHHHHHH")]
		[InlineData(127, 8, "0NNNNNNN.HHHHHHHH.HHHHHHHH.HHHHHHHH")]
		[InlineData(172, 20, "10NNNNNN.NNNNNNNN.SSSSHHHH.HHHHHHHH")]
		[InlineData(192, 26, "110NNNNN.NNNNNNNN.NNNNNNNN.SSHHHHHH")]
		public void SubnetBitmapFollowsTheClass(int octet1, int maskBits, string bitmap) {
			// The bitmap has the class lead bits, N up to the class default length, S for extra
			// mask bits and H for the rest, so /8 on 127 has no S.
			Assert.Equal(bitmap, new IPAddress(octet1, 16, 1, 1, new SubnetMask(maskBits)).SubnetBitmap);
		}

		[Fact]
		public void HexIPAddressIsEachOctetInLowerCaseHex() {
			// Octets are written in lowercase hex with no padding, so 10 becomes "a".
			Assert.Equal("ac.1f.a.ff", new IPAddress(172, 31, 10, 255, new SubnetMask(16)).HexIPAddress);
		}
	}
}
