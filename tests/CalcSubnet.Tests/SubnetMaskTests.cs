/*
 * Checks that /20 puts 4 mask bits into the third octet, giving 240, and that the wildcard mask is
 * the complement of the mask.
 */
using Xunit;

namespace CalcSubnet.Tests {
	public class SubnetMaskTests {
		[Fact]
		public void PrefixEndingInsideAnOctet() {
			SubnetMask mask = new SubnetMask(20);
			Assert.Equal(new[] { 255, 255, 240, 0 }, new[] { mask.Octet1, mask.Octet2, mask.Octet3, mask.Octet4 });
			Assert.Equal("0.0.15.255", mask.WildCardMask);
		}
	}
}
