/*
 * A Windows Forms dialog takes an IPv4 address from four octet spinners and a subnet mask choice,
 * and fills read-only text boxes with values read from an IPAddress object. Five drop-downs show
 * one mask in different ways: subnet mask, mask bits, subnet bits, maximum subnets and hosts per
 * subnet. They share row indexes, so picking a row in any of them selects that same row in all the
 * others. The _isLoading flag stops the event handlers while code rebuilds lists or sets
 * selections itself. A change in the first octet's network class rebuilds every list, starting at
 * an offset that depends on the class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalcSubnet {
	public class frmApp : Form {
		#region Fields
		private IContainer components;

		private NumericUpDown numOctet1;
		private NumericUpDown numOctet2;
		private NumericUpDown numOctet3;
		private NumericUpDown numOctet4;

		private ComboBox cboSubnetMask;
		private Button btnCalc;

		private Label lblIPAddress;
		private Label lblSubnetMask;
		private Label lblNetworkClass;
		private Label lblFirstOctetRange;
		private Label lblHexIPAddress;
		private Label lblWildcardMask;
		private Label lblMaximumSubnets;
		private Label lblHostPerSubnet;
		private Label lblHostAddressRange;
		private Label lblSubnetId;
		private Label lblBroadcastAddress;
		private Label lblSubnetBitmap;
		private Label lblSubnetBits;
		private Label lblMaskBits;

		private TextBox txtIPAddress;
		private TextBox txtSubnetMask;
		private TextBox txtNetworkClass;
		private TextBox txtFirstOctetRange;
		private TextBox txtHexIPAddress;
		private TextBox txtWildcardMask;
		private TextBox txtHostAddressRange;
		private TextBox txtSubnetId;
		private TextBox txtBroadcastAddress;
		private TextBox txtSubnetBitmap;

		private ComboBox cboSubnetBits;
		private ComboBox cboMaskBits;
		private ComboBox cboMaximumSubnets;
		private ComboBox cboHostsPerSubnet;

		private Button btnClose;
		private Label lblIPAddressRange;
		private TextBox txtIPAddressRange;

		/// <summary>
		/// Handlers skip recalculation while this is true, so code that fills or selects combo
		/// items does not set off the linked handlers. Helpers save and restore it instead of
		/// clearing it, so a caller that set it stays covered.
		/// </summary>
		private bool _isLoading;
		#endregion

		#region Constructor
		public frmApp() {
			//Setup the components
			InitializeComponent();
		}
		#endregion

		#region Overrides
		protected override void Dispose(bool disposing) {
			//Dispose of all the components, if needed
			if (disposing && (components != null)) {
				components.Dispose();
			}

			//Call the parent to finish the disposal
			base.Dispose(disposing);
		}
		#endregion

		#region Methods
		private void InitializeComponent() {
			//Build the fonts we will use
			Font fntCalc = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

			//Build the items we will use
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmApp));

			this.numOctet1 = new NumericUpDown();
			this.numOctet2 = new NumericUpDown();
			this.numOctet3 = new NumericUpDown();
			this.numOctet4 = new NumericUpDown();
			this.cboSubnetMask = new ComboBox();
			this.btnCalc = new Button();
			this.lblIPAddress = new Label();
			this.txtIPAddress = new TextBox();
			this.txtSubnetMask = new TextBox();
			this.lblSubnetMask = new Label();
			this.lblNetworkClass = new Label();
			this.txtNetworkClass = new TextBox();
			this.lblFirstOctetRange = new Label();
			this.txtFirstOctetRange = new TextBox();
			this.lblHexIPAddress = new Label();
			this.txtHexIPAddress = new TextBox();
			this.lblWildcardMask = new Label();
			this.txtWildcardMask = new TextBox();
			this.lblMaximumSubnets = new Label();
			this.lblHostPerSubnet = new Label();
			this.lblHostAddressRange = new Label();
			this.txtHostAddressRange = new TextBox();
			this.lblSubnetId = new Label();
			this.txtSubnetId = new TextBox();
			this.txtBroadcastAddress = new TextBox();
			this.lblBroadcastAddress = new Label();
			this.lblSubnetBitmap = new Label();
			this.txtSubnetBitmap = new TextBox();
			this.lblSubnetBits = new Label();
			this.cboSubnetBits = new ComboBox();
			this.lblMaskBits = new Label();
			this.cboMaskBits = new ComboBox();
			this.cboMaximumSubnets = new ComboBox();
			this.cboHostsPerSubnet = new ComboBox();
			this.btnClose = new Button();
			this.lblIPAddressRange = new Label();
			this.txtIPAddressRange = new TextBox();
			((ISupportInitialize)(this.numOctet1)).BeginInit();
			((ISupportInitialize)(this.numOctet2)).BeginInit();
			((ISupportInitialize)(this.numOctet3)).BeginInit();
			((ISupportInitialize)(this.numOctet4)).BeginInit();
			this.SuspendLayout();
			// numOctet1
			this.numOctet1.Location = new Point(16, 16);
			this.numOctet1.Maximum = new decimal(new int[] {
            223,
            0,
            0,
            0});
			this.numOctet1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numOctet1.Name = "numOctet1";
			this.numOctet1.Size = new Size(44, 23);
			this.numOctet1.TabIndex = 0;
			this.numOctet1.TextAlign = HorizontalAlignment.Right;
			this.numOctet1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numOctet1.ValueChanged += new EventHandler(this.numOctet1_ValueChanged);
			// numOctet2
			this.numOctet2.Location = new Point(76, 16);
			this.numOctet2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.numOctet2.Name = "numOctet2";
			this.numOctet2.Size = new Size(44, 23);
			this.numOctet2.TabIndex = 1;
			this.numOctet2.TextAlign = HorizontalAlignment.Right;
			this.numOctet2.ValueChanged += new EventHandler(this.numOctet2_ValueChanged);
			// numOctet3
			this.numOctet3.Location = new Point(136, 16);
			this.numOctet3.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.numOctet3.Name = "numOctet3";
			this.numOctet3.Size = new Size(44, 23);
			this.numOctet3.TabIndex = 2;
			this.numOctet3.TextAlign = HorizontalAlignment.Right;
			this.numOctet3.ValueChanged += new EventHandler(this.numOctet3_ValueChanged);
			// numOctet4
			this.numOctet4.Location = new Point(196, 16);
			this.numOctet4.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.numOctet4.Name = "numOctet4";
			this.numOctet4.Size = new Size(44, 23);
			this.numOctet4.TabIndex = 3;
			this.numOctet4.TextAlign = HorizontalAlignment.Right;
			this.numOctet4.ValueChanged += new EventHandler(this.numOctet4_ValueChanged);
			// cboSubnetMask
			this.cboSubnetMask.DisplayMember = "MaskWithoutMaskBits";
			this.cboSubnetMask.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboSubnetMask.FormattingEnabled = true;
			this.cboSubnetMask.Location = new Point(256, 16);
			this.cboSubnetMask.Name = "cboSubnetMask";
			this.cboSubnetMask.Size = new Size(104, 23);
			this.cboSubnetMask.TabIndex = 4;
			this.cboSubnetMask.ValueMember = "MaskBits";
			this.cboSubnetMask.SelectedIndexChanged += new EventHandler(this.cboSubnetMask_SelectedIndexChanged);
			// btnCalc
			this.btnCalc.Location = new Point(324, 365);
			this.btnCalc.Name = "btnCalc";
			this.btnCalc.Size = new Size(70, 25);
			this.btnCalc.TabIndex = 35;
			this.btnCalc.Text = "Calculate";
			this.btnCalc.UseVisualStyleBackColor = true;
			this.btnCalc.Click += new EventHandler(this.btnCalc_Click);
			// lblIPAddress
			this.lblIPAddress.AutoSize = true;
			this.lblIPAddress.Location = new Point(16, 55);
			this.lblIPAddress.Name = "lblIPAddress";
			this.lblIPAddress.Size = new Size(65, 15);
			this.lblIPAddress.TabIndex = 5;
			this.lblIPAddress.Text = "IP Address:";
			// txtIPAddress
			this.txtIPAddress.Location = new Point(16, 78);
			this.txtIPAddress.Name = "txtIPAddress";
			this.txtIPAddress.ReadOnly = true;
			this.txtIPAddress.Size = new Size(104, 23);
			this.txtIPAddress.TabIndex = 6;
			// txtSubnetMask
			this.txtSubnetMask.Location = new Point(16, 140);
			this.txtSubnetMask.Name = "txtSubnetMask";
			this.txtSubnetMask.ReadOnly = true;
			this.txtSubnetMask.Size = new Size(104, 23);
			this.txtSubnetMask.TabIndex = 14;
			// lblSubnetMask
			this.lblSubnetMask.AutoSize = true;
			this.lblSubnetMask.Location = new Point(16, 117);
			this.lblSubnetMask.Name = "lblSubnetMask";
			this.lblSubnetMask.Size = new Size(78, 15);
			this.lblSubnetMask.TabIndex = 13;
			this.lblSubnetMask.Text = "Subnet mask:";
			// lblNetworkClass
			this.lblNetworkClass.AutoSize = true;
			this.lblNetworkClass.Location = new Point(256, 55);
			this.lblNetworkClass.Name = "lblNetworkClass";
			this.lblNetworkClass.Size = new Size(83, 15);
			this.lblNetworkClass.TabIndex = 9;
			this.lblNetworkClass.Text = "Network class:";
			// txtNetworkClass
			this.txtNetworkClass.Location = new Point(256, 78);
			this.txtNetworkClass.Name = "txtNetworkClass";
			this.txtNetworkClass.ReadOnly = true;
			this.txtNetworkClass.Size = new Size(104, 23);
			this.txtNetworkClass.TabIndex = 10;
			// lblFirstOctetRange
			this.lblFirstOctetRange.AutoSize = true;
			this.lblFirstOctetRange.Location = new Point(376, 55);
			this.lblFirstOctetRange.Name = "lblFirstOctetRange";
			this.lblFirstOctetRange.Size = new Size(95, 15);
			this.lblFirstOctetRange.TabIndex = 11;
			this.lblFirstOctetRange.Text = "First octet range:";
			// txtFirstOctetRange
			this.txtFirstOctetRange.Location = new Point(376, 78);
			this.txtFirstOctetRange.Name = "txtFirstOctetRange";
			this.txtFirstOctetRange.ReadOnly = true;
			this.txtFirstOctetRange.Size = new Size(104, 23);
			this.txtFirstOctetRange.TabIndex = 12;
			// lblHexIPAddress
			this.lblHexIPAddress.AutoSize = true;
			this.lblHexIPAddress.Location = new Point(136, 55);
			this.lblHexIPAddress.Name = "lblHexIPAddress";
			this.lblHexIPAddress.Size = new Size(86, 15);
			this.lblHexIPAddress.TabIndex = 7;
			this.lblHexIPAddress.Text = "Hex IP address:";
			// txtHexIPAddress
			this.txtHexIPAddress.Location = new Point(136, 78);
			this.txtHexIPAddress.Name = "txtHexIPAddress";
			this.txtHexIPAddress.ReadOnly = true;
			this.txtHexIPAddress.Size = new Size(104, 23);
			this.txtHexIPAddress.TabIndex = 8;
			// lblWildcardMask
			this.lblWildcardMask.AutoSize = true;
			this.lblWildcardMask.Location = new Point(136, 117);
			this.lblWildcardMask.Name = "lblWildcardMask";
			this.lblWildcardMask.Size = new Size(88, 15);
			this.lblWildcardMask.TabIndex = 15;
			this.lblWildcardMask.Text = "Wildcard mask:";
			// txtWildcardMask
			this.txtWildcardMask.Location = new Point(136, 140);
			this.txtWildcardMask.Name = "txtWildcardMask";
			this.txtWildcardMask.ReadOnly = true;
			this.txtWildcardMask.Size = new Size(104, 23);
			this.txtWildcardMask.TabIndex = 16;
			// lblMaximumSubnets
			this.lblMaximumSubnets.AutoSize = true;
			this.lblMaximumSubnets.Location = new Point(256, 179);
			this.lblMaximumSubnets.Name = "lblMaximumSubnets";
			this.lblMaximumSubnets.Size = new Size(108, 15);
			this.lblMaximumSubnets.TabIndex = 23;
			this.lblMaximumSubnets.Text = "Maximum subnets:";
			// lblHostPerSubnet
			this.lblHostPerSubnet.AutoSize = true;
			this.lblHostPerSubnet.Location = new Point(376, 179);
			this.lblHostPerSubnet.Name = "lblHostPerSubnet";
			this.lblHostPerSubnet.Size = new Size(99, 15);
			this.lblHostPerSubnet.TabIndex = 25;
			this.lblHostPerSubnet.Text = "Hosts per subnet:";
			// lblHostAddressRange
			this.lblHostAddressRange.AutoSize = true;
			this.lblHostAddressRange.Location = new Point(16, 241);
			this.lblHostAddressRange.Name = "lblHostAddressRange";
			this.lblHostAddressRange.Size = new Size(111, 15);
			this.lblHostAddressRange.TabIndex = 27;
			this.lblHostAddressRange.Text = "Host address range:";
			// txtHostAddressRange
			this.txtHostAddressRange.Location = new Point(16, 264);
			this.txtHostAddressRange.Name = "txtHostAddressRange";
			this.txtHostAddressRange.ReadOnly = true;
			this.txtHostAddressRange.Size = new Size(224, 23);
			this.txtHostAddressRange.TabIndex = 28;
			// lblSubnetId
			this.lblSubnetId.AutoSize = true;
			this.lblSubnetId.Location = new Point(256, 241);
			this.lblSubnetId.Name = "lblSubnetId";
			this.lblSubnetId.Size = new Size(61, 15);
			this.lblSubnetId.TabIndex = 29;
			this.lblSubnetId.Text = "Subnet ID:";
			// txtSubnetId
			this.txtSubnetId.Location = new Point(256, 264);
			this.txtSubnetId.Name = "txtSubnetId";
			this.txtSubnetId.ReadOnly = true;
			this.txtSubnetId.Size = new Size(104, 23);
			this.txtSubnetId.TabIndex = 30;
			// txtBroadcastAddress
			this.txtBroadcastAddress.Location = new Point(376, 264);
			this.txtBroadcastAddress.Name = "txtBroadcastAddress";
			this.txtBroadcastAddress.ReadOnly = true;
			this.txtBroadcastAddress.Size = new Size(104, 23);
			this.txtBroadcastAddress.TabIndex = 32;
			// lblBroadcastAddress
			this.lblBroadcastAddress.AutoSize = true;
			this.lblBroadcastAddress.Location = new Point(376, 241);
			this.lblBroadcastAddress.Name = "lblBroadcastAddress";
			this.lblBroadcastAddress.Size = new Size(105, 15);
			this.lblBroadcastAddress.TabIndex = 31;
			this.lblBroadcastAddress.Text = "Broadcast address:";
			// lblSubnetBitmap
			this.lblSubnetBitmap.AutoSize = true;
			this.lblSubnetBitmap.Location = new Point(16, 303);
			this.lblSubnetBitmap.Name = "lblSubnetBitmap";
			this.lblSubnetBitmap.Size = new Size(88, 15);
			this.lblSubnetBitmap.TabIndex = 33;
			this.lblSubnetBitmap.Text = "Subnet bitmap:";
			// txtSubnetBitmap
			this.txtSubnetBitmap.Font = fntCalc;
			this.txtSubnetBitmap.Location = new Point(16, 326);
			this.txtSubnetBitmap.Name = "txtSubnetBitmap";
			this.txtSubnetBitmap.ReadOnly = true;
			this.txtSubnetBitmap.Size = new Size(464, 23);
			this.txtSubnetBitmap.TabIndex = 34;
			// lblSubnetBits
			this.lblSubnetBits.AutoSize = true;
			this.lblSubnetBits.Location = new Point(16, 179);
			this.lblSubnetBits.Name = "lblSubnetBits";
			this.lblSubnetBits.Size = new Size(69, 15);
			this.lblSubnetBits.TabIndex = 19;
			this.lblSubnetBits.Text = "Subnet bits:";
			// cboSubnetBits
			this.cboSubnetBits.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboSubnetBits.FormattingEnabled = true;
			this.cboSubnetBits.Location = new Point(16, 202);
			this.cboSubnetBits.Name = "cboSubnetBits";
			this.cboSubnetBits.Size = new Size(104, 23);
			this.cboSubnetBits.TabIndex = 20;
			this.cboSubnetBits.SelectedIndexChanged += new EventHandler(this.cboSubnetBits_SelectedIndexChanged);
			// lblMaskBits
			this.lblMaskBits.AutoSize = true;
			this.lblMaskBits.Location = new Point(136, 179);
			this.lblMaskBits.Name = "lblMaskBits";
			this.lblMaskBits.Size = new Size(60, 15);
			this.lblMaskBits.TabIndex = 21;
			this.lblMaskBits.Text = "Mask bits:";
			// cboMaskBits
			this.cboMaskBits.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboMaskBits.FormattingEnabled = true;
			this.cboMaskBits.Location = new Point(136, 202);
			this.cboMaskBits.Name = "cboMaskBits";
			this.cboMaskBits.Size = new Size(104, 23);
			this.cboMaskBits.TabIndex = 22;
			this.cboMaskBits.SelectedIndexChanged += new EventHandler(this.cboMaskBits_SelectedIndexChanged);
			// cboMaximumSubnets
			this.cboMaximumSubnets.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboMaximumSubnets.FormattingEnabled = true;
			this.cboMaximumSubnets.Location = new Point(256, 202);
			this.cboMaximumSubnets.Name = "cboMaximumSubnets";
			this.cboMaximumSubnets.Size = new Size(104, 23);
			this.cboMaximumSubnets.TabIndex = 24;
			this.cboMaximumSubnets.SelectedValueChanged += new EventHandler(this.cboMaximumSubnets_SelectedValueChanged);
			// cboHostsPerSubnet
			this.cboHostsPerSubnet.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboHostsPerSubnet.FormattingEnabled = true;
			this.cboHostsPerSubnet.Location = new Point(376, 202);
			this.cboHostsPerSubnet.Name = "cboHostsPerSubnet";
			this.cboHostsPerSubnet.Size = new Size(104, 23);
			this.cboHostsPerSubnet.TabIndex = 26;
			this.cboHostsPerSubnet.SelectedIndexChanged += new EventHandler(this.cboHostsPerSubnet_SelectedIndexChanged);
			// btnClose
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.Location = new Point(410, 365);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(70, 25);
			this.btnClose.TabIndex = 36;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			// lblIPAddressRange
			this.lblIPAddressRange.AutoSize = true;
			this.lblIPAddressRange.Location = new Point(256, 117);
			this.lblIPAddressRange.Name = "lblIPAddressRange";
			this.lblIPAddressRange.Size = new Size(96, 15);
			this.lblIPAddressRange.TabIndex = 17;
			this.lblIPAddressRange.Text = "IP address range:";
			// txtIPAddressRange
			this.txtIPAddressRange.Location = new Point(256, 140);
			this.txtIPAddressRange.Name = "txtIPAddressRange";
			this.txtIPAddressRange.ReadOnly = true;
			this.txtIPAddressRange.Size = new Size(224, 23);
			this.txtIPAddressRange.TabIndex = 18;
			// frmApp
			this.AcceptButton = this.btnCalc;
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(496, 406);
			this.Controls.Add(this.txtIPAddressRange);
			this.Controls.Add(this.lblIPAddressRange);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.cboHostsPerSubnet);
			this.Controls.Add(this.cboMaximumSubnets);
			this.Controls.Add(this.cboMaskBits);
			this.Controls.Add(this.lblMaskBits);
			this.Controls.Add(this.cboSubnetBits);
			this.Controls.Add(this.lblSubnetBits);
			this.Controls.Add(this.txtSubnetBitmap);
			this.Controls.Add(this.lblSubnetBitmap);
			this.Controls.Add(this.lblBroadcastAddress);
			this.Controls.Add(this.txtBroadcastAddress);
			this.Controls.Add(this.txtSubnetId);
			this.Controls.Add(this.lblSubnetId);
			this.Controls.Add(this.txtHostAddressRange);
			this.Controls.Add(this.lblHostAddressRange);
			this.Controls.Add(this.lblHostPerSubnet);
			this.Controls.Add(this.lblMaximumSubnets);
			this.Controls.Add(this.txtWildcardMask);
			this.Controls.Add(this.lblWildcardMask);
			this.Controls.Add(this.txtHexIPAddress);
			this.Controls.Add(this.lblHexIPAddress);
			this.Controls.Add(this.txtFirstOctetRange);
			this.Controls.Add(this.lblFirstOctetRange);
			this.Controls.Add(this.txtNetworkClass);
			this.Controls.Add(this.lblNetworkClass);
			this.Controls.Add(this.lblSubnetMask);
			this.Controls.Add(this.txtSubnetMask);
			this.Controls.Add(this.txtIPAddress);
			this.Controls.Add(this.lblIPAddress);
			this.Controls.Add(this.btnCalc);
			this.Controls.Add(this.cboSubnetMask);
			this.Controls.Add(this.numOctet4);
			this.Controls.Add(this.numOctet3);
			this.Controls.Add(this.numOctet2);
			this.Controls.Add(this.numOctet1);
			this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmApp";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "CalcSubnet";
			this.Load += new EventHandler(frmApp_Load);
			((ISupportInitialize)(this.numOctet1)).EndInit();
			((ISupportInitialize)(this.numOctet2)).EndInit();
			((ISupportInitialize)(this.numOctet3)).EndInit();
			((ISupportInitialize)(this.numOctet4)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Side effect: the class found for the first octet is stored in _networkClass. A second
		/// call with the same octet therefore returns false, so the lists are rebuilt only when the
		/// class actually changes.
		/// </summary>
		private bool IsNewNetworkClass() {
			bool isNew = false;
			NetworkClass networkClass = NetworkClassUtils.Get(numOctet1.Value);
			if (networkClass != _networkClass) {
				_networkClass = networkClass;
				isNew = true;
			}

			return isNew;
		}

		private void SetSubnetMasks() {
			SubnetMask selectedMask = cboSubnetMask.SelectedItem as SubnetMask;
			// Keeps the current mask bits so the same mask can be reselected after the rebuild.
			// When nothing is selected yet, it uses the first array entry, which frmApp_Load
			// creates with 8 bits.
			int maskBits = selectedMask == null ? _subnetMasks[0].MaskBits : selectedMask.MaskBits;

			// Entry i holds i + 8 mask bits. Class B starts at entry 8 (16 bits) and class C at
			// entry 16 (24 bits, then 25 through 30, seven rows); other classes start at 8 bits.
			int index = _networkClass == NetworkClass.B ? 8 : _networkClass == NetworkClass.C ? 16 : 0;

			int defaultIndex = 0;
			bool isLoading = _isLoading;
			_isLoading = true;
			cboSubnetMask.Items.Clear();
			for (int i = index; i < _subnetMasks.Length; i++) {
				cboSubnetMask.Items.Add(_subnetMasks[i]);
				if (_subnetMasks[i].MaskBits == maskBits) {
					// If the old mask bits are not in the new range, defaultIndex stays 0, the
					// shortest mask of the class.
					defaultIndex = cboSubnetMask.Items.Count - 1;
				}
			}

			cboSubnetMask.SelectedIndex = defaultIndex;
			// Each list gets the mask's index so its row lines up with the selected mask.
			SetCbo(cboMaximumSubnets, NetworkClassUtils.GetMaximumSubnets(_networkClass), cboSubnetMask.SelectedIndex);
			SetCbo(cboHostsPerSubnet, NetworkClassUtils.GetHostsPerSubnets(_networkClass), cboSubnetMask.SelectedIndex);
			SetCbo(cboSubnetBits, NetworkClassUtils.GetSubnetBits(_networkClass), cboSubnetMask.SelectedIndex);
			SetCbo(cboMaskBits, NetworkClassUtils.GetMaskBits(_networkClass), cboSubnetMask.SelectedIndex);

			// Restores the saved value rather than false, so the flag stays set when frmApp_Load
			// is the caller.
			_isLoading = isLoading;
		}

		private void SetCbo(ComboBox cbo, int[] list, int index) {
			bool isLoading = _isLoading;
			_isLoading = true;

			cbo.Items.Clear();
			foreach (int i in list) {
				// Items are display text with group separators; the handlers use only the index.
				cbo.Items.Add(i.ToString("n0"));
			}

			// A negative index, such as -1 when nothing is selected, falls back to the first item.
			if (index > list.Length || index < 0) {
				index = 0;
			}

			cbo.SelectedIndex = index;
			_isLoading = isLoading;
		}

		private void SetIPAddress() {
			SubnetMask mask = cboSubnetMask.SelectedItem as SubnetMask;
			// Every field shown below is read from this one object, built from the spinners and
			// the selected mask.
			IPAddress ipAddress = new IPAddress((int)numOctet1.Value, (int)numOctet2.Value, (int)numOctet3.Value, (int)numOctet4.Value, mask);

			txtIPAddress.Text = ipAddress.IPAddressOnly;
			txtSubnetMask.Text = ipAddress.SubnetMaskOnly;
			txtNetworkClass.Text = ipAddress.NetworkClass.ToString();
			txtFirstOctetRange.Text = NetworkClassUtils.GetFirstOctetRange(ipAddress.NetworkClass);
			txtHostAddressRange.Text = ipAddress.HostsAddressRange;
			txtSubnetId.Text = ipAddress.SubnetID;
			txtBroadcastAddress.Text = ipAddress.BroadcastAddress;
			txtSubnetBitmap.Text = ipAddress.SubnetBitmap;
			txtHexIPAddress.Text = ipAddress.HexIPAddress;
			txtWildcardMask.Text = ipAddress.SubnetMask.WildCardMask;

			txtIPAddressRange.Text = ipAddress.IPAddressRange;
		}

		/// <summary>
		/// Copies one index to all five lists so they describe the same mask, then recalculates.
		/// </summary>
		private void SetSelectedIndex(int selectedIndex) {
			cboSubnetMask.SelectedIndex = selectedIndex;
			cboMaskBits.SelectedIndex = selectedIndex;
			cboSubnetBits.SelectedIndex = selectedIndex;
			cboMaximumSubnets.SelectedIndex = selectedIndex;
			cboHostsPerSubnet.SelectedIndex = selectedIndex;

			SetIPAddress();
		}

		private void numOctet1_ValueChanged(object sender, EventArgs e) {
			// The class check runs even during loading; only the recalculation is held back.
			if (IsNewNetworkClass()) {
				SetSubnetMasks();
			}

			if (!_isLoading) {
				SetIPAddress();
			}
		}

		private void numOctet2_ValueChanged(object sender, EventArgs e) {
			if (!_isLoading) {
				SetIPAddress();
			}
		}

		private void numOctet3_ValueChanged(object sender, EventArgs e) {
			if (!_isLoading) {
				SetIPAddress();
			}
		}

		private void numOctet4_ValueChanged(object sender, EventArgs e) {
			if (!_isLoading) {
				SetIPAddress();
			}
		}

		private void cboMaximumSubnets_SelectedValueChanged(object sender, EventArgs e) {
			if (!_isLoading) {
				SetSelectedIndex(cboMaximumSubnets.SelectedIndex);
			}
		}

		private void cboHostsPerSubnet_SelectedIndexChanged(object sender, EventArgs e) {
			if (!_isLoading) {
				SetSelectedIndex(cboHostsPerSubnet.SelectedIndex);
			}
		}

		private void cboSubnetBits_SelectedIndexChanged(object sender, EventArgs e) {
			if (!_isLoading) {
				SetSelectedIndex(cboSubnetBits.SelectedIndex);
			}
		}

		private void cboMaskBits_SelectedIndexChanged(object sender, EventArgs e) {
			if (!_isLoading) {
				SetSelectedIndex(cboMaskBits.SelectedIndex);
			}
		}

		private void cboSubnetMask_SelectedIndexChanged(object sender, EventArgs e) {
			if (!_isLoading) {
				SetSelectedIndex(cboSubnetMask.SelectedIndex);
			}
		}

		/// <summary>
		/// Unlike the octet handlers, this always recalculates, whatever _isLoading holds.
		/// </summary>
		private void btnCalc_Click(object sender, EventArgs e) {
			if (IsNewNetworkClass()) {
				SetSubnetMasks();
			}

			SetIPAddress();
		}

		private void btnClose_Click(object sender, EventArgs e) {
			Close();
		}

		private void frmApp_Load(object sender, EventArgs e) {
			_isLoading = true;
			numOctet1.Value = 192;
			numOctet2.Value = 168;
			numOctet3.Value = 0;
			numOctet4.Value = 1;

			// The array must be filled before SetSubnetMasks, which reads _subnetMasks[0] and adds
			// the entries to the list.
			for (int i = 0; i < _subnetMasks.Length; i++) {
				_subnetMasks[i] = new SubnetMask(i + 8);
			}

			SetSubnetMasks();

			// Every handler is held back during load, so the text boxes stay empty until the first
			// change or Calculate.
			_isLoading = false;
		}
		#endregion

		#region Fields
		NetworkClass _networkClass = NetworkClass.C;
		/// <summary>
		/// Filled in frmApp_Load with 8 through 30 mask bits, 23 entries.
		/// </summary>
		SubnetMask[] _subnetMasks = new SubnetMask[23];
		#endregion
	}
}
