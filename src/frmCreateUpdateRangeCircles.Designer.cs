namespace Zalvatec
{
	partial class frmCreateUpdateRangeCircles
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateUpdateRangeCircles));
			this.rbNew = new System.Windows.Forms.RadioButton();
			this.rbExisting = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.txtType = new System.Windows.Forms.TextBox();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.picColor = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmdForeColor = new System.Windows.Forms.Button();
			this.chkBorder = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.scrlTransparency = new System.Windows.Forms.HScrollBar();
			this.cboHatchStyle = new System.Windows.Forms.ComboBox();
			this.picPreview = new System.Windows.Forms.PictureBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rbFillHatch = new System.Windows.Forms.RadioButton();
			this.rbFillSolid = new System.Windows.Forms.RadioButton();
			this.cmdCreateUpdate = new System.Windows.Forms.Button();
			this.cmdDelete = new System.Windows.Forms.Button();
			this.cmdExit = new System.Windows.Forms.Button();
			this.cboCircles = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtRange = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// rbNew
			// 
			this.rbNew.AutoSize = true;
			this.rbNew.Checked = true;
			this.rbNew.Location = new System.Drawing.Point(42, 12);
			this.rbNew.Name = "rbNew";
			this.rbNew.Size = new System.Drawing.Size(79, 17);
			this.rbNew.TabIndex = 0;
			this.rbNew.TabStop = true;
			this.rbNew.Text = "Create new";
			this.rbNew.UseVisualStyleBackColor = true;
			this.rbNew.CheckedChanged += new System.EventHandler(this.rbNew_CheckedChanged);
			// 
			// rbExisting
			// 
			this.rbExisting.AutoSize = true;
			this.rbExisting.Location = new System.Drawing.Point(127, 12);
			this.rbExisting.Name = "rbExisting";
			this.rbExisting.Size = new System.Drawing.Size(81, 17);
			this.rbExisting.TabIndex = 1;
			this.rbExisting.Text = "Edit existing";
			this.rbExisting.UseVisualStyleBackColor = true;
			this.rbExisting.CheckedChanged += new System.EventHandler(this.rbExisting_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(3, 47);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(81, 20);
			this.label1.TabIndex = 2;
			this.label1.Text = "Enter name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtType
			// 
			this.txtType.Location = new System.Drawing.Point(85, 47);
			this.txtType.Name = "txtType";
			this.txtType.Size = new System.Drawing.Size(145, 20);
			this.txtType.TabIndex = 3;
			// 
			// picColor
			// 
			this.picColor.BackColor = System.Drawing.Color.Black;
			this.picColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picColor.Location = new System.Drawing.Point(52, 85);
			this.picColor.Name = "picColor";
			this.picColor.Size = new System.Drawing.Size(27, 22);
			this.picColor.TabIndex = 26;
			this.picColor.TabStop = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(15, 89);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(31, 13);
			this.label3.TabIndex = 25;
			this.label3.Text = "Color";
			// 
			// cmdForeColor
			// 
			this.cmdForeColor.Location = new System.Drawing.Point(86, 84);
			this.cmdForeColor.Name = "cmdForeColor";
			this.cmdForeColor.Size = new System.Drawing.Size(57, 23);
			this.cmdForeColor.TabIndex = 24;
			this.cmdForeColor.Text = "Select";
			this.cmdForeColor.UseVisualStyleBackColor = true;
			this.cmdForeColor.Click += new System.EventHandler(this.cmdForeColor_Click);
			// 
			// chkBorder
			// 
			this.chkBorder.AutoSize = true;
			this.chkBorder.Location = new System.Drawing.Point(173, 88);
			this.chkBorder.Name = "chkBorder";
			this.chkBorder.Size = new System.Drawing.Size(57, 17);
			this.chkBorder.TabIndex = 27;
			this.chkBorder.Text = "Border";
			this.chkBorder.UseVisualStyleBackColor = true;
			this.chkBorder.CheckedChanged += new System.EventHandler(this.chkBorder_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(15, 208);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(69, 13);
			this.label2.TabIndex = 33;
			this.label2.Text = "Hatchet style";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(15, 281);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(45, 13);
			this.label4.TabIndex = 32;
			this.label4.Text = "Preview";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(15, 125);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 13);
			this.label5.TabIndex = 31;
			this.label5.Text = "Transparency";
			// 
			// scrlTransparency
			// 
			this.scrlTransparency.Location = new System.Drawing.Point(95, 125);
			this.scrlTransparency.Maximum = 255;
			this.scrlTransparency.Minimum = 1;
			this.scrlTransparency.Name = "scrlTransparency";
			this.scrlTransparency.Size = new System.Drawing.Size(135, 18);
			this.scrlTransparency.TabIndex = 30;
			this.scrlTransparency.Value = 255;
			this.scrlTransparency.ValueChanged += new System.EventHandler(this.scrlTransparency_ValueChanged);
			// 
			// cboHatchStyle
			// 
			this.cboHatchStyle.Enabled = false;
			this.cboHatchStyle.FormattingEnabled = true;
			this.cboHatchStyle.Location = new System.Drawing.Point(95, 205);
			this.cboHatchStyle.Name = "cboHatchStyle";
			this.cboHatchStyle.Size = new System.Drawing.Size(135, 21);
			this.cboHatchStyle.TabIndex = 29;
			this.cboHatchStyle.SelectedIndexChanged += new System.EventHandler(this.cboHatchStyle_SelectedIndexChanged);
			// 
			// picPreview
			// 
			this.picPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picPreview.Image = ((System.Drawing.Image)(resources.GetObject("picPreview.Image")));
			this.picPreview.Location = new System.Drawing.Point(15, 297);
			this.picPreview.Name = "picPreview";
			this.picPreview.Size = new System.Drawing.Size(215, 94);
			this.picPreview.TabIndex = 28;
			this.picPreview.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rbFillHatch);
			this.groupBox2.Controls.Add(this.rbFillSolid);
			this.groupBox2.Location = new System.Drawing.Point(18, 153);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(207, 46);
			this.groupBox2.TabIndex = 34;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Fill style";
			// 
			// rbFillHatch
			// 
			this.rbFillHatch.AutoSize = true;
			this.rbFillHatch.Location = new System.Drawing.Point(118, 19);
			this.rbFillHatch.Name = "rbFillHatch";
			this.rbFillHatch.Size = new System.Drawing.Size(63, 17);
			this.rbFillHatch.TabIndex = 1;
			this.rbFillHatch.Text = "Hatchet";
			this.rbFillHatch.UseVisualStyleBackColor = true;
			this.rbFillHatch.CheckedChanged += new System.EventHandler(this.rbFillHatch_CheckedChanged);
			// 
			// rbFillSolid
			// 
			this.rbFillSolid.AutoSize = true;
			this.rbFillSolid.Checked = true;
			this.rbFillSolid.Location = new System.Drawing.Point(34, 19);
			this.rbFillSolid.Name = "rbFillSolid";
			this.rbFillSolid.Size = new System.Drawing.Size(48, 17);
			this.rbFillSolid.TabIndex = 0;
			this.rbFillSolid.TabStop = true;
			this.rbFillSolid.Text = "Solid";
			this.rbFillSolid.UseVisualStyleBackColor = true;
			this.rbFillSolid.CheckedChanged += new System.EventHandler(this.rbFillSolid_CheckedChanged);
			// 
			// cmdCreateUpdate
			// 
			this.cmdCreateUpdate.Location = new System.Drawing.Point(12, 414);
			this.cmdCreateUpdate.Name = "cmdCreateUpdate";
			this.cmdCreateUpdate.Size = new System.Drawing.Size(61, 23);
			this.cmdCreateUpdate.TabIndex = 35;
			this.cmdCreateUpdate.Text = "Create";
			this.cmdCreateUpdate.UseVisualStyleBackColor = true;
			this.cmdCreateUpdate.Click += new System.EventHandler(this.cmdCreateUpdate_Click);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Location = new System.Drawing.Point(95, 414);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(61, 23);
			this.cmdDelete.TabIndex = 36;
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.UseVisualStyleBackColor = true;
			this.cmdDelete.Visible = false;
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// cmdExit
			// 
			this.cmdExit.Location = new System.Drawing.Point(177, 414);
			this.cmdExit.Name = "cmdExit";
			this.cmdExit.Size = new System.Drawing.Size(61, 23);
			this.cmdExit.TabIndex = 37;
			this.cmdExit.Text = "Exit";
			this.cmdExit.UseVisualStyleBackColor = true;
			this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
			// 
			// cboCircles
			// 
			this.cboCircles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCircles.FormattingEnabled = true;
			this.cboCircles.Location = new System.Drawing.Point(85, 48);
			this.cboCircles.Name = "cboCircles";
			this.cboCircles.Size = new System.Drawing.Size(145, 21);
			this.cboCircles.TabIndex = 38;
			this.cboCircles.Visible = false;
			this.cboCircles.SelectedIndexChanged += new System.EventHandler(this.cboCircles_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(15, 247);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(74, 13);
			this.label6.TabIndex = 39;
			this.label6.Text = "Default range:";
			// 
			// txtRange
			// 
			this.txtRange.Location = new System.Drawing.Point(95, 244);
			this.txtRange.Name = "txtRange";
			this.txtRange.Size = new System.Drawing.Size(48, 20);
			this.txtRange.TabIndex = 40;
			this.txtRange.Text = "1000";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(149, 247);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(38, 13);
			this.label7.TabIndex = 41;
			this.label7.Text = "meters";
			// 
			// frmCreateUpdateRangeCircles
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(250, 449);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtRange);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.cboCircles);
			this.Controls.Add(this.cmdExit);
			this.Controls.Add(this.cmdDelete);
			this.Controls.Add(this.cmdCreateUpdate);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.scrlTransparency);
			this.Controls.Add(this.cboHatchStyle);
			this.Controls.Add(this.picPreview);
			this.Controls.Add(this.chkBorder);
			this.Controls.Add(this.picColor);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmdForeColor);
			this.Controls.Add(this.txtType);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.rbExisting);
			this.Controls.Add(this.rbNew);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCreateUpdateRangeCircles";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Zalvatec";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmCreateUpdateRangeCircles_Paint);
			((System.ComponentModel.ISupportInitialize)(this.picColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.RadioButton rbNew;
		private System.Windows.Forms.RadioButton rbExisting;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtType;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.PictureBox picColor;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button cmdForeColor;
		private System.Windows.Forms.CheckBox chkBorder;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.HScrollBar scrlTransparency;
		private System.Windows.Forms.ComboBox cboHatchStyle;
		private System.Windows.Forms.PictureBox picPreview;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rbFillHatch;
		private System.Windows.Forms.RadioButton rbFillSolid;
		private System.Windows.Forms.Button cmdCreateUpdate;
		private System.Windows.Forms.Button cmdDelete;
		private System.Windows.Forms.Button cmdExit;
		private System.Windows.Forms.ComboBox cboCircles;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtRange;
		private System.Windows.Forms.Label label7;
	}
}
