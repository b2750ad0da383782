namespace Zalvatec
{
    partial class frmCreateUnit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateUnit));
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbUnknown = new System.Windows.Forms.RadioButton();
            this.rbNeutral = new System.Windows.Forms.RadioButton();
            this.rbHostile = new System.Windows.Forms.RadioButton();
            this.rbFriendly = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbSof = new System.Windows.Forms.RadioButton();
            this.rbNaval = new System.Windows.Forms.RadioButton();
            this.rbInstallation = new System.Windows.Forms.RadioButton();
            this.rbGround = new System.Windows.Forms.RadioButton();
            this.rbEquipment = new System.Windows.Forms.RadioButton();
            this.rbAir = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.cmdCreate = new System.Windows.Forms.Button();
            this.cmdExit = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbAllied = new System.Windows.Forms.RadioButton();
            this.rbCustom = new System.Windows.Forms.RadioButton();
            this.rbWarzaw = new System.Windows.Forms.RadioButton();
            this.rbGerman = new System.Windows.Forms.RadioButton();
            this.rbNato = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboForces = new System.Windows.Forms.ComboBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.label3 = new System.Windows.Forms.Label();
            this.cboEchelon = new System.Windows.Forms.ComboBox();
            this.cmdColorFore = new System.Windows.Forms.Button();
            this.cmdCustom = new System.Windows.Forms.Button();
            this.chkTransparent = new System.Windows.Forms.CheckBox();
            this.cmdColorBack = new System.Windows.Forms.Button();
            this.cmdHQ = new System.Windows.Forms.Button();
            this.lblHq = new System.Windows.Forms.Label();
            this.cmdClearHQ = new System.Windows.Forms.Button();
            this.cmdCreateColorScheme = new System.Windows.Forms.Button();
            this.cmdSelectColorScheme = new System.Windows.Forms.Button();
            this.cmdClearScheme = new System.Windows.Forms.Button();
            this.lblColorScheme = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(9, 253);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(294, 95);
            this.listBox1.TabIndex = 4;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            this.listBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbUnknown);
            this.groupBox1.Controls.Add(this.rbNeutral);
            this.groupBox1.Controls.Add(this.rbHostile);
            this.groupBox1.Controls.Add(this.rbFriendly);
            this.groupBox1.Location = new System.Drawing.Point(91, 33);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(113, 87);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // rbUnknown
            // 
            this.rbUnknown.AutoSize = true;
            this.rbUnknown.Location = new System.Drawing.Point(2, 63);
            this.rbUnknown.Name = "rbUnknown";
            this.rbUnknown.Size = new System.Drawing.Size(109, 17);
            this.rbUnknown.TabIndex = 4;
            this.rbUnknown.Text = "Unknown (yellow)";
            this.rbUnknown.UseVisualStyleBackColor = true;
            this.rbUnknown.CheckedChanged += new System.EventHandler(this.rbSide_CheckedChanged);
            // 
            // rbNeutral
            // 
            this.rbNeutral.AutoSize = true;
            this.rbNeutral.Location = new System.Drawing.Point(2, 47);
            this.rbNeutral.Name = "rbNeutral";
            this.rbNeutral.Size = new System.Drawing.Size(95, 17);
            this.rbNeutral.TabIndex = 3;
            this.rbNeutral.Text = "Neutral (green)";
            this.rbNeutral.UseVisualStyleBackColor = true;
            this.rbNeutral.CheckedChanged += new System.EventHandler(this.rbSide_CheckedChanged);
            // 
            // rbHostile
            // 
            this.rbHostile.AutoSize = true;
            this.rbHostile.Location = new System.Drawing.Point(2, 31);
            this.rbHostile.Name = "rbHostile";
            this.rbHostile.Size = new System.Drawing.Size(81, 17);
            this.rbHostile.TabIndex = 2;
            this.rbHostile.Text = "Hostile (red)";
            this.rbHostile.UseVisualStyleBackColor = true;
            this.rbHostile.CheckedChanged += new System.EventHandler(this.rbSide_CheckedChanged);
            // 
            // rbFriendly
            // 
            this.rbFriendly.AutoSize = true;
            this.rbFriendly.Checked = true;
            this.rbFriendly.Location = new System.Drawing.Point(2, 15);
            this.rbFriendly.Name = "rbFriendly";
            this.rbFriendly.Size = new System.Drawing.Size(90, 17);
            this.rbFriendly.TabIndex = 1;
            this.rbFriendly.TabStop = true;
            this.rbFriendly.Text = "Friendly (blue)";
            this.rbFriendly.UseVisualStyleBackColor = true;
            this.rbFriendly.CheckedChanged += new System.EventHandler(this.rbSide_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbSof);
            this.groupBox2.Controls.Add(this.rbNaval);
            this.groupBox2.Controls.Add(this.rbInstallation);
            this.groupBox2.Controls.Add(this.rbGround);
            this.groupBox2.Controls.Add(this.rbEquipment);
            this.groupBox2.Controls.Add(this.rbAir);
            this.groupBox2.Location = new System.Drawing.Point(210, 33);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(174, 87);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            // 
            // rbSof
            // 
            this.rbSof.AutoSize = true;
            this.rbSof.Location = new System.Drawing.Point(89, 48);
            this.rbSof.Name = "rbSof";
            this.rbSof.Size = new System.Drawing.Size(80, 17);
            this.rbSof.TabIndex = 5;
            this.rbSof.Text = "Special ops";
            this.rbSof.UseVisualStyleBackColor = true;
            this.rbSof.CheckedChanged += new System.EventHandler(this.rbType_CheckedChanged);
            // 
            // rbNaval
            // 
            this.rbNaval.AutoSize = true;
            this.rbNaval.Location = new System.Drawing.Point(89, 32);
            this.rbNaval.Name = "rbNaval";
            this.rbNaval.Size = new System.Drawing.Size(53, 17);
            this.rbNaval.TabIndex = 4;
            this.rbNaval.Text = "Naval";
            this.rbNaval.UseVisualStyleBackColor = true;
            this.rbNaval.CheckedChanged += new System.EventHandler(this.rbType_CheckedChanged);
            // 
            // rbInstallation
            // 
            this.rbInstallation.AutoSize = true;
            this.rbInstallation.Location = new System.Drawing.Point(89, 16);
            this.rbInstallation.Name = "rbInstallation";
            this.rbInstallation.Size = new System.Drawing.Size(75, 17);
            this.rbInstallation.TabIndex = 3;
            this.rbInstallation.Text = "Installation";
            this.rbInstallation.UseVisualStyleBackColor = true;
            this.rbInstallation.CheckedChanged += new System.EventHandler(this.rbType_CheckedChanged);
            // 
            // rbGround
            // 
            this.rbGround.AutoSize = true;
            this.rbGround.Location = new System.Drawing.Point(7, 48);
            this.rbGround.Name = "rbGround";
            this.rbGround.Size = new System.Drawing.Size(60, 17);
            this.rbGround.TabIndex = 2;
            this.rbGround.Text = "Ground";
            this.rbGround.UseVisualStyleBackColor = true;
            this.rbGround.CheckedChanged += new System.EventHandler(this.rbType_CheckedChanged);
            // 
            // rbEquipment
            // 
            this.rbEquipment.AutoSize = true;
            this.rbEquipment.Location = new System.Drawing.Point(7, 32);
            this.rbEquipment.Name = "rbEquipment";
            this.rbEquipment.Size = new System.Drawing.Size(75, 17);
            this.rbEquipment.TabIndex = 1;
            this.rbEquipment.Text = "Equipment";
            this.rbEquipment.UseVisualStyleBackColor = true;
            this.rbEquipment.CheckedChanged += new System.EventHandler(this.rbType_CheckedChanged);
            // 
            // rbAir
            // 
            this.rbAir.AutoSize = true;
            this.rbAir.Checked = true;
            this.rbAir.Location = new System.Drawing.Point(7, 16);
            this.rbAir.Name = "rbAir";
            this.rbAir.Size = new System.Drawing.Size(37, 17);
            this.rbAir.TabIndex = 0;
            this.rbAir.TabStop = true;
            this.rbAir.Text = "Air";
            this.rbAir.UseVisualStyleBackColor = true;
            this.rbAir.CheckedChanged += new System.EventHandler(this.rbType_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox1.Location = new System.Drawing.Point(309, 253);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 72);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(70, 6);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(147, 20);
            this.txtName.TabIndex = 8;
            // 
            // cmdCreate
            // 
            this.cmdCreate.Location = new System.Drawing.Point(8, 397);
            this.cmdCreate.Name = "cmdCreate";
            this.cmdCreate.Size = new System.Drawing.Size(87, 23);
            this.cmdCreate.TabIndex = 9;
            this.cmdCreate.Text = "Create && place";
            this.cmdCreate.UseVisualStyleBackColor = true;
            this.cmdCreate.Click += new System.EventHandler(this.cmdCreate_Click);
            // 
            // cmdExit
            // 
            this.cmdExit.Location = new System.Drawing.Point(309, 397);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(80, 23);
            this.cmdExit.TabIndex = 10;
            this.cmdExit.Text = "Exit";
            this.cmdExit.UseVisualStyleBackColor = true;
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbAllied);
            this.groupBox3.Controls.Add(this.rbCustom);
            this.groupBox3.Controls.Add(this.rbWarzaw);
            this.groupBox3.Controls.Add(this.rbGerman);
            this.groupBox3.Controls.Add(this.rbNato);
            this.groupBox3.Location = new System.Drawing.Point(12, 33);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(73, 101);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            // 
            // rbAllied
            // 
            this.rbAllied.AutoSize = true;
            this.rbAllied.Location = new System.Drawing.Point(3, 30);
            this.rbAllied.Name = "rbAllied";
            this.rbAllied.Size = new System.Drawing.Size(49, 17);
            this.rbAllied.TabIndex = 8;
            this.rbAllied.Text = "allied";
            this.rbAllied.UseVisualStyleBackColor = true;
            this.rbAllied.CheckedChanged += new System.EventHandler(this.rbAllied_CheckedChanged);
            // 
            // rbCustom
            // 
            this.rbCustom.AutoSize = true;
            this.rbCustom.Location = new System.Drawing.Point(3, 77);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Size = new System.Drawing.Size(59, 17);
            this.rbCustom.TabIndex = 7;
            this.rbCustom.TabStop = true;
            this.rbCustom.Text = "custom";
            this.rbCustom.UseVisualStyleBackColor = true;
            this.rbCustom.CheckedChanged += new System.EventHandler(this.rbCustom_CheckedChanged);
            // 
            // rbWarzaw
            // 
            this.rbWarzaw.AutoSize = true;
            this.rbWarzaw.Location = new System.Drawing.Point(3, 61);
            this.rbWarzaw.Name = "rbWarzaw";
            this.rbWarzaw.Size = new System.Drawing.Size(61, 17);
            this.rbWarzaw.TabIndex = 6;
            this.rbWarzaw.Text = "warsaw";
            this.rbWarzaw.UseVisualStyleBackColor = true;
            this.rbWarzaw.CheckedChanged += new System.EventHandler(this.rbWarzaw_CheckedChanged_1);
            // 
            // rbGerman
            // 
            this.rbGerman.AutoSize = true;
            this.rbGerman.Location = new System.Drawing.Point(3, 45);
            this.rbGerman.Name = "rbGerman";
            this.rbGerman.Size = new System.Drawing.Size(60, 17);
            this.rbGerman.TabIndex = 5;
            this.rbGerman.Text = "german";
            this.rbGerman.UseVisualStyleBackColor = true;
            this.rbGerman.CheckedChanged += new System.EventHandler(this.rbGerman_CheckedChanged_1);
            // 
            // rbNato
            // 
            this.rbNato.AutoSize = true;
            this.rbNato.Checked = true;
            this.rbNato.Location = new System.Drawing.Point(3, 15);
            this.rbNato.Name = "rbNato";
            this.rbNato.Size = new System.Drawing.Size(46, 17);
            this.rbNato.TabIndex = 4;
            this.rbNato.TabStop = true;
            this.rbNato.Text = "nato";
            this.rbNato.UseVisualStyleBackColor = true;
            this.rbNato.CheckedChanged += new System.EventHandler(this.rbNato_CheckedChanged_1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Unit name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(223, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Force:";
            // 
            // cboForces
            // 
            this.cboForces.FormattingEnabled = true;
            this.cboForces.Location = new System.Drawing.Point(266, 6);
            this.cboForces.Name = "cboForces";
            this.cboForces.Size = new System.Drawing.Size(121, 21);
            this.cboForces.TabIndex = 14;
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 143);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Echelon:";
            // 
            // cboEchelon
            // 
            this.cboEchelon.FormattingEnabled = true;
            this.cboEchelon.Items.AddRange(new object[] {
            "(none)",
            "Team",
            "Squad",
            "Section",
            "Platoon",
            "Troop",
            "Company",
            "Battery",
            "Battalion",
            "Squadron",
            "Regiment",
            "Group",
            "Brigade",
            "Division",
            "Corps",
            "Army",
            "Army Group",
            "Region",
            "Theatre",
            "Task Force"});
            this.cboEchelon.Location = new System.Drawing.Point(70, 140);
            this.cboEchelon.Name = "cboEchelon";
            this.cboEchelon.Size = new System.Drawing.Size(70, 21);
            this.cboEchelon.TabIndex = 16;
            this.cboEchelon.Text = "(none)";
            this.cboEchelon.SelectedValueChanged += new System.EventHandler(this.cboEchelon_SelectedValueChanged);
            // 
            // cmdColorFore
            // 
            this.cmdColorFore.Enabled = false;
            this.cmdColorFore.Location = new System.Drawing.Point(10, 167);
            this.cmdColorFore.Name = "cmdColorFore";
            this.cmdColorFore.Size = new System.Drawing.Size(130, 23);
            this.cmdColorFore.TabIndex = 17;
            this.cmdColorFore.Text = "Select foreground color";
            this.cmdColorFore.UseVisualStyleBackColor = true;
            this.cmdColorFore.Click += new System.EventHandler(this.cmdColor_Click);
            // 
            // cmdCustom
            // 
            this.cmdCustom.Enabled = false;
            this.cmdCustom.Location = new System.Drawing.Point(146, 138);
            this.cmdCustom.Name = "cmdCustom";
            this.cmdCustom.Size = new System.Drawing.Size(241, 23);
            this.cmdCustom.TabIndex = 18;
            this.cmdCustom.Text = "Browse for custom symbol";
            this.cmdCustom.UseVisualStyleBackColor = true;
            this.cmdCustom.Click += new System.EventHandler(this.cmdCustom_Click);
            // 
            // chkTransparent
            // 
            this.chkTransparent.AutoSize = true;
            this.chkTransparent.Enabled = false;
            this.chkTransparent.Location = new System.Drawing.Point(290, 171);
            this.chkTransparent.Name = "chkTransparent";
            this.chkTransparent.Size = new System.Drawing.Size(109, 17);
            this.chkTransparent.TabIndex = 19;
            this.chkTransparent.Text = "Make transparent";
            this.chkTransparent.UseVisualStyleBackColor = true;
            this.chkTransparent.CheckedChanged += new System.EventHandler(this.chkTransparent_CheckedChanged);
            // 
            // cmdColorBack
            // 
            this.cmdColorBack.Enabled = false;
            this.cmdColorBack.Location = new System.Drawing.Point(146, 167);
            this.cmdColorBack.Name = "cmdColorBack";
            this.cmdColorBack.Size = new System.Drawing.Size(138, 23);
            this.cmdColorBack.TabIndex = 20;
            this.cmdColorBack.Text = "Select background color";
            this.cmdColorBack.UseVisualStyleBackColor = true;
            this.cmdColorBack.Click += new System.EventHandler(this.cmdColorBack_Click);
            // 
            // cmdHQ
            // 
            this.cmdHQ.Location = new System.Drawing.Point(8, 354);
            this.cmdHQ.Name = "cmdHQ";
            this.cmdHQ.Size = new System.Drawing.Size(87, 23);
            this.cmdHQ.TabIndex = 21;
            this.cmdHQ.Text = "Select HQ";
            this.cmdHQ.UseVisualStyleBackColor = true;
            this.cmdHQ.Click += new System.EventHandler(this.cmdHQ_Click);
            // 
            // lblHq
            // 
            this.lblHq.AutoSize = true;
            this.lblHq.Location = new System.Drawing.Point(101, 359);
            this.lblHq.Name = "lblHq";
            this.lblHq.Size = new System.Drawing.Size(102, 13);
            this.lblHq.TabIndex = 22;
            this.lblHq.Text = "Current HQ: <none>";
            // 
            // cmdClearHQ
            // 
            this.cmdClearHQ.Location = new System.Drawing.Point(309, 354);
            this.cmdClearHQ.Name = "cmdClearHQ";
            this.cmdClearHQ.Size = new System.Drawing.Size(80, 23);
            this.cmdClearHQ.TabIndex = 23;
            this.cmdClearHQ.Text = "Clear HQ";
            this.cmdClearHQ.UseVisualStyleBackColor = true;
            this.cmdClearHQ.Click += new System.EventHandler(this.cmdClearHQ_Click);
            // 
            // cmdCreateColorScheme
            // 
            this.cmdCreateColorScheme.Enabled = false;
            this.cmdCreateColorScheme.Location = new System.Drawing.Point(10, 197);
            this.cmdCreateColorScheme.Name = "cmdCreateColorScheme";
            this.cmdCreateColorScheme.Size = new System.Drawing.Size(194, 23);
            this.cmdCreateColorScheme.TabIndex = 24;
            this.cmdCreateColorScheme.Text = "Create/edit color scheme";
            this.cmdCreateColorScheme.UseVisualStyleBackColor = true;
            this.cmdCreateColorScheme.Click += new System.EventHandler(this.cmdCreateColorScheme_Click);
            // 
            // cmdSelectColorScheme
            // 
            this.cmdSelectColorScheme.Enabled = false;
            this.cmdSelectColorScheme.Location = new System.Drawing.Point(210, 197);
            this.cmdSelectColorScheme.Name = "cmdSelectColorScheme";
            this.cmdSelectColorScheme.Size = new System.Drawing.Size(179, 23);
            this.cmdSelectColorScheme.TabIndex = 25;
            this.cmdSelectColorScheme.Text = "Select color scheme";
            this.cmdSelectColorScheme.UseVisualStyleBackColor = true;
            this.cmdSelectColorScheme.Click += new System.EventHandler(this.cmdSelectColorScheme_Click);
            // 
            // cmdClearScheme
            // 
            this.cmdClearScheme.Enabled = false;
            this.cmdClearScheme.Location = new System.Drawing.Point(309, 224);
            this.cmdClearScheme.Name = "cmdClearScheme";
            this.cmdClearScheme.Size = new System.Drawing.Size(80, 23);
            this.cmdClearScheme.TabIndex = 26;
            this.cmdClearScheme.Text = "Clear scheme";
            this.cmdClearScheme.UseVisualStyleBackColor = true;
            this.cmdClearScheme.Click += new System.EventHandler(this.cmdClearScheme_Click);
            // 
            // lblColorScheme
            // 
            this.lblColorScheme.AutoSize = true;
            this.lblColorScheme.Location = new System.Drawing.Point(7, 229);
            this.lblColorScheme.Name = "lblColorScheme";
            this.lblColorScheme.Size = new System.Drawing.Size(157, 13);
            this.lblColorScheme.TabIndex = 27;
            this.lblColorScheme.Text = "Selected color scheme: <none>";
            // 
            // frmCreateUnit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(399, 432);
            this.ControlBox = false;
            this.Controls.Add(this.lblColorScheme);
            this.Controls.Add(this.cmdClearScheme);
            this.Controls.Add(this.cmdSelectColorScheme);
            this.Controls.Add(this.cmdCreateColorScheme);
            this.Controls.Add(this.cmdClearHQ);
            this.Controls.Add(this.lblHq);
            this.Controls.Add(this.cmdHQ);
            this.Controls.Add(this.cmdColorBack);
            this.Controls.Add(this.chkTransparent);
            this.Controls.Add(this.cmdCustom);
            this.Controls.Add(this.cmdColorFore);
            this.Controls.Add(this.cboEchelon);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboForces);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.cmdExit);
            this.Controls.Add(this.cmdCreate);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.listBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCreateUnit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zalvatec";
            this.Load += new System.EventHandler(this.frmCreateUnit_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmCreateUnit_Paint);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbNeutral;
        private System.Windows.Forms.RadioButton rbHostile;
        private System.Windows.Forms.RadioButton rbFriendly;
        private System.Windows.Forms.RadioButton rbUnknown;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbGround;
        private System.Windows.Forms.RadioButton rbEquipment;
        private System.Windows.Forms.RadioButton rbAir;
        private System.Windows.Forms.RadioButton rbSof;
        private System.Windows.Forms.RadioButton rbNaval;
        private System.Windows.Forms.RadioButton rbInstallation;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button cmdCreate;
        private System.Windows.Forms.Button cmdExit;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbWarzaw;
        private System.Windows.Forms.RadioButton rbGerman;
        private System.Windows.Forms.RadioButton rbNato;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboForces;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboEchelon;
        private System.Windows.Forms.RadioButton rbCustom;
        private System.Windows.Forms.Button cmdCustom;
        private System.Windows.Forms.RadioButton rbAllied;
        private System.Windows.Forms.Button cmdHQ;
        public System.Windows.Forms.Label lblHq;
        private System.Windows.Forms.Button cmdClearHQ;
        private System.Windows.Forms.Button cmdCreateColorScheme;
        private System.Windows.Forms.Button cmdSelectColorScheme;
        public System.Windows.Forms.Label lblColorScheme;
        public System.Windows.Forms.Button cmdColorFore;
        public System.Windows.Forms.CheckBox chkTransparent;
        public System.Windows.Forms.Button cmdColorBack;
        public System.Windows.Forms.Button cmdClearScheme;
    }
}
