/*
 * Drives a real, shown frmApp through its controls, looked up by name, and checks the text and
 * list selections the form produces. Open shows a new form so its controls exist and its load-time
 * setup has run before any assertion. List and Mask read a combo box and the SubnetMask held in
 * its selected row. Each test disposes its form with using, except the close test, which checks
 * disposal itself.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CalcSubnet.Tests {
	public class FormTests {
		/// <summary>
		/// The five combo boxes list one row per mask length, so the tests expect them to have the
		/// same row count and stay on the same index.
		/// </summary>
		static readonly string[] Lists = { "cboSubnetMask", "cboSubnetBits", "cboMaskBits", "cboMaximumSubnets", "cboHostsPerSubnet" };
		/// <summary>
		/// Text outputs that should be empty at start-up and filled after a calculation.
		/// </summary>
		static readonly string[] Results = { "txtIPAddress", "txtHexIPAddress", "txtNetworkClass", "txtFirstOctetRange", "txtSubnetMask", "txtWildcardMask", "txtIPAddressRange", "txtHostAddressRange", "txtSubnetId", "txtBroadcastAddress", "txtSubnetBitmap" };

		static frmApp Open() {
			frmApp form = new frmApp();
			form.Show();
			return form;
		}

		static ComboBox List(Form form, string name) => (ComboBox)form.Controls[name];

		static string Mask(Form form) => ((SubnetMask)List(form, "cboSubnetMask").SelectedItem).MaskWithoutMaskBits;

		[Fact]
		public void StartSetsAddressAndClassCLists() {
			using (frmApp form = Open()) {
				Assert.Equal("CalcSubnet", form.Text);
				Assert.Equal(new decimal[] { 192, 168, 0, 1 }, new[] { "numOctet1", "numOctet2", "numOctet3", "numOctet4" }.Select(n => ((NumericUpDown)form.Controls[n]).Value));
				Assert.Equal("255.255.255.0", Mask(form));
				// The class C list has 7 rows and index 6 is the last one: 24 default bits + 6 =
				// /30, which is 255.255.255.252.
				Assert.Equal("255.255.255.252", ((SubnetMask)List(form, "cboSubnetMask").Items[6]).MaskWithoutMaskBits);
				Assert.All(Lists, n => Assert.Equal(7, List(form, n).Items.Count));
				Assert.All(Results, n => Assert.Equal("", form.Controls[n].Text));
			}
		}

		[Fact]
		public void CalculateFillsEveryResult() {
			using (frmApp form = Open()) {
				// AcceptButton is the button pressed by Enter, so clicking it runs the
				// calculation.
				form.AcceptButton.PerformClick();
				// The first octet 192 gives the class C lead bits 110, and a /24 mask leaves no
				// subnet bits, so only N and H appear.
				Assert.Equal(new[] { "192.168.0.1", "c0.a8.0.1", "C", "192-223", "255.255.255.0", "0.0.0.255", "192.168.0.0 - 192.168.0.255", "192.168.0.1 - 192.168.0.254", "192.168.0.0", "192.168.0.255", "110NNNNN.NNNNNNNN.NNNNNNNN.HHHHHHHH" }, Results.Select(n => form.Controls[n].Text));
			}
		}

		[Fact]
		public void FirstOctetOfAnotherClassRebuildsListsAndRecalculates() {
			using (frmApp form = Open()) {
				((NumericUpDown)form.Controls["numOctet1"]).Value = 172;
				Assert.Equal("172.168.0.1", form.Controls["txtIPAddress"].Text);
				Assert.Equal("B", form.Controls["txtNetworkClass"].Text);
				Assert.All(Lists, n => Assert.Equal(15, List(form, n).Items.Count));
				Assert.Equal("255.255.255.0", Mask(form));
				Assert.Equal("8", List(form, "cboSubnetBits").Text);
				Assert.Equal("10NNNNNN.NNNNNNNN.SSSSSSSS.HHHHHHHH", form.Controls["txtSubnetBitmap"].Text);
			}
		}

		[Theory]
		[InlineData("cboSubnetMask")]
		[InlineData("cboSubnetBits")]
		[InlineData("cboMaskBits")]
		[InlineData("cboMaximumSubnets")]
		[InlineData("cboHostsPerSubnet")]
		public void ChoosingARowSelectsItInEveryList(string picked) {
			using (frmApp form = Open()) {
				List(form, picked).SelectedIndex = 3;
				Assert.All(Lists, n => Assert.Equal(3, List(form, n).SelectedIndex));
				Assert.Equal("255.255.255.224", Mask(form));
				Assert.Equal("192.168.0.0 - 192.168.0.31", form.Controls["txtIPAddressRange"].Text);
			}
		}

		[Fact]
		public void CloseEndsTheForm() {
			frmApp form = Open();
			// Closing a form shown without ShowDialog also disposes it, which the next two asserts
			// depend on.
			form.CancelButton.PerformClick();
			Assert.False(form.Visible);
			Assert.True(form.IsDisposed);
		}
	}
}
