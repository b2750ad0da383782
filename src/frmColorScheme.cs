/*
 * Lets the user create, edit and delete the color schemes held in the shared
 * frmMain.colColorShceme collection, with a live preview. Each list line is the scheme's name, a
 * run of spaces and "ID:" plus its guid; selecting a line parses the guid back out to find the
 * scheme. The scheme's values are then loaded into the foreColor, backColor and transparency
 * fields, and the Create button becomes Update with Delete shown. The color buttons and checkbox
 * change those fields and invalidate the form, whose Paint handler redraws the hidden picture box
 * image with black and white remapped to them. Updates and deletes first scan frmMain.colUnits for
 * units referencing the scheme's guid, then refresh or detach them.
 */
namespace Zalvatec
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    public class frmColorScheme : Form
    {
        /// <summary>
        /// White and black are the two colors the preview remaps, so with these defaults the sample
        /// image draws unchanged; update and delete reset to them.
        /// </summary>
        private Color backColor = Color.White;
        private Button cmdClear;
        private Button cmdClose;
        private Button cmdColorBack;
        private Button cmdColorFore;
        private Button cmdCreate;
        private Button cmdDelete;
        private IContainer components = null;
        private CheckBox chkTransparent;
        private ColorDialog colorDialog;
        private Color foreColor = Color.Black;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private ListBox lstSchemes;
        private PictureBox pictureBox1;
        /// <summary>
        /// Set only by a list selection and cleared by cmdClear_Click; with the button caption it
        /// decides whether cmdCreate_Click adds a scheme or edits this one.
        /// </summary>
        private ColorScheme selectedScheme = null;
        private bool transparency = false;
        private TextBox txtName;

        public frmColorScheme()
        {
            this.InitializeComponent();
            this.lstSchemes.Items.Clear();
            foreach (ColorScheme scheme in frmMain.colColorShceme)
            {
                // Same text format as cmdCreate_Click and updateList build.
                // lstSchemes_SelectedIndexChanged finds the guid by searching for three spaces
                // followed by "ID:", so all three places must keep that padding.
                this.lstSchemes.Items.Add(scheme.name + "                                                                 ID:" + scheme.guid.ToString());
            }
        }

        private void chkTransparent_CheckedChanged(object sender, EventArgs e)
        {
            this.transparency = this.chkTransparent.Checked;
            // The background color is not drawn while white is made transparent, so its button is
            // disabled.
            this.cmdColorBack.Enabled = !this.transparency;
            // Invalidate raises Paint, which redraws the preview with the new setting.
            this.Invalidate();
        }

        private void cmdClear_Click(object sender, EventArgs e)
        {
            // Resets only the name box, button faces and edit mode. The foreColor, backColor and
            // transparency fields and the checkbox keep their values, which is why the update and
            // delete paths reset the colors themselves before calling this.
            this.txtName.Text = "";
            this.cmdColorFore.BackColor = SystemColors.Control;
            this.cmdColorFore.ForeColor = Color.Black;
            this.cmdColorBack.BackColor = SystemColors.Control;
            this.cmdColorBack.ForeColor = Color.Black;
            this.cmdCreate.Text = "Create";
            this.cmdDelete.Visible = false;
            this.selectedScheme = null;
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            // Shown with ShowDialog, so closing only hides it and the instance keeps its state for
            // the next show; under Mono, Hide would leave the calling window disabled.
            this.Close();
        }

        private void cmdColorBack_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            // Only OK changes anything; cancelling leaves the stored color and the button face as
            // they were.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (dialog.Color == Color.Black)
                {
                    this.cmdColorBack.ForeColor = Color.LightGray;
                }
                else
                {
                    this.cmdColorBack.ForeColor = Color.Black;
                }
                this.cmdColorBack.BackColor = dialog.Color;
                // Kept as a Color here and turned into an ARGB int only when a scheme is created
                // or updated.
                this.backColor = dialog.Color;
                this.Invalidate();
            }
        }

        private void cmdColorFore_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (dialog.Color == Color.Black)
                {
                    this.cmdColorFore.ForeColor = Color.LightGray;
                }
                else
                {
                    this.cmdColorFore.ForeColor = Color.Black;
                }
                this.cmdColorFore.BackColor = dialog.Color;
                this.foreColor = dialog.Color;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The button caption picks the mode: "Create" adds a new scheme, and "Update" (set by a
        /// list selection) edits selectedScheme. An empty name stops both modes.
        /// </summary>
        private void cmdCreate_Click(object sender, EventArgs e)
        {
            if (this.txtName.Text == "")
            {
                MessageBox.Show("Please enter a name.", "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (this.cmdCreate.Text == "Create")
            {
                try
                {
                    // Colors are stored as ARGB ints; for example Color.Black.ToArgb() is
                    // -16777216 (0xFF000000), which Color.FromArgb turns back into opaque black on
                    // selection.
                    ColorScheme item = new ColorScheme(this.txtName.Text, this.transparency, this.foreColor.ToArgb(), this.backColor.ToArgb());
                    frmMain.colColorShceme.Add(item);
                    this.lstSchemes.Items.Add(item.name + "                                                                 ID:" + item.guid.ToString());
                    this.Invalidate();
                    // Only the name is cleared, so the current colors and transparency carry over
                    // to the next scheme created.
                    this.txtName.Text = "";
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Unable to create color scheme.\nError message was: \n" + exception.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else if (this.selectedScheme != null)
            {
                // A unit uses a scheme when its colorSchemeGuid string equals the scheme's guid
                // text; one match is enough to ask for confirmation.
                bool inUse = false;
                foreach (Unit unit in frmMain.colUnits)
                {
                    if (unit.colorSchemeGuid.Equals(this.selectedScheme.guid.ToString()))
                    {
                        inUse = true;
                        break;
                    }
                }
                if (inUse)
                {
                    // Answering No changes nothing, and the form stays in Update mode on the same
                    // scheme.
                    if (MessageBox.Show("This color scheme is in use.\nDo you still want to update it?", "Zalvatec", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The scheme object in the shared collection is changed in place, so no
                        // add or remove is needed.
                        this.selectedScheme.name = this.txtName.Text;
                        this.selectedScheme.transparency = this.transparency;
                        this.selectedScheme.foreColorValue = this.foreColor.ToArgb();
                        this.selectedScheme.backColorValue = this.backColor.ToArgb();
                        foreach (Unit unit in frmMain.colUnits)
                        {
                            if (unit.colorSchemeGuid.Equals(this.selectedScheme.guid.ToString()))
                            {
                                // Units that use the scheme get its new values applied again.
                                unit.UseColorScheme(this.selectedScheme);
                            }
                        }
                        this.backColor = Color.White;
                        this.foreColor = Color.Black;
                        this.cmdClear_Click(new object(), new EventArgs());
                        // The name may have changed, so the list is rebuilt from the collection.
                        this.updateList();
                        this.Invalidate();
                    }
                }
                else
                {
                    // No unit references this scheme, so only the scheme itself needs changing.
                    this.selectedScheme.name = this.txtName.Text;
                    this.selectedScheme.transparency = this.transparency;
                    this.selectedScheme.foreColorValue = this.foreColor.ToArgb();
                    this.selectedScheme.backColorValue = this.backColor.ToArgb();
                    this.backColor = Color.White;
                    this.foreColor = Color.Black;
                    this.cmdClear_Click(new object(), new EventArgs());
                    this.updateList();
                    this.Invalidate();
                }
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // Delete is visible only after a selection, and this check also covers a click once
            // the selection is cleared.
            if (this.selectedScheme != null)
            {
                if (MessageBox.Show("Delete this color scheme?", "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    bool inUse = false;
                    foreach (Unit unit in frmMain.colUnits)
                    {
                        if (unit.colorSchemeGuid.Equals(this.selectedScheme.guid.ToString()))
                        {
                            inUse = true;
                            break;
                        }
                    }
                    if (inUse)
                    {
                        if (MessageBox.Show("This color scheme is in use.\nDo you still want to delete it?", "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            foreach (Unit unit in frmMain.colUnits)
                            {
                                if (unit.colorSchemeGuid.Equals(this.selectedScheme.guid.ToString()))
                                {
                                    // Each unit that references the scheme is detached before the
                                    // scheme leaves the collection.
                                    unit.RemoveColorScheme();
                                }
                            }
                            // Removing the object from the shared collection is what deletes the
                            // scheme; updateList then drops its line.
                            frmMain.colColorShceme.Remove(this.selectedScheme);
                            this.backColor = Color.White;
                            this.foreColor = Color.Black;
                            this.cmdClear_Click(new object(), new EventArgs());
                            this.updateList();
                            this.Invalidate();
                        }
                    }
                    else
                    {
                        frmMain.colColorShceme.Remove(this.selectedScheme);
                        this.backColor = Color.White;
                        this.foreColor = Color.Black;
                        this.cmdClear_Click(new object(), new EventArgs());
                        this.updateList();
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Draws the hidden picture box's image where the box sits, mapping black pixels to
        /// foreColor and white pixels to backColor. For example, with foreColor red and backColor
        /// blue, the black outline draws red on a blue field; with transparency on, white becomes
        /// see-through instead.
        /// </summary>
        private void frmColorScheme_Paint(object sender, PaintEventArgs e)
        {
            if (this.pictureBox1.Image != null)
            {
                // Works on a copy so that MakeTransparent leaves the resource image untouched for
                // later paints.
                Bitmap image = new Bitmap(this.pictureBox1.Image);
                ColorMap[] map = new ColorMap[] { new ColorMap(), new ColorMap() };
                if (this.transparency)
                {
                    // With transparency, white pixels are cleared and map[0] is left unset, so
                    // only the black-to-foreColor entry matters.
                    image.MakeTransparent(Color.White);
                }
                else
                {
                    map[0].OldColor = Color.White;
                    map[0].NewColor = this.backColor;
                }
                map[1].OldColor = Color.Black;
                map[1].NewColor = this.foreColor;
                ImageAttributes imageAttr = new ImageAttributes();
                imageAttr.SetRemapTable(map);
                // The destination uses the image's own size at the box's position, not the box's
                // size.
                Rectangle destRect = new Rectangle(this.pictureBox1.Left, this.pictureBox1.Top, this.pictureBox1.Image.Width, this.pictureBox1.Image.Height);
                e.Graphics.DrawImage(image, destRect, 0, 0, this.pictureBox1.Image.Width, this.pictureBox1.Image.Height, GraphicsUnit.Pixel, imageAttr);
                // A new bitmap and attributes object are made on every paint and are released
                // here.
                image.Dispose();
                imageAttr.Dispose();
            }
        }

        /// <summary>
        /// Designer layout. pictureBox1 is hidden and only supplies the image that the Paint
        /// handler draws.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmColorScheme));
            this.colorDialog = new ColorDialog();
            this.cmdColorFore = new Button();
            this.cmdColorBack = new Button();
            this.chkTransparent = new CheckBox();
            this.pictureBox1 = new PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new TextBox();
            this.cmdClear = new Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lstSchemes = new ListBox();
            this.cmdClose = new Button();
            this.cmdDelete = new Button();
            this.cmdCreate = new Button();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            this.cmdColorFore.Location = new Point(12, 41);
            this.cmdColorFore.Name = "cmdColorFore";
            this.cmdColorFore.Size = new Size(134, 23);
            this.cmdColorFore.TabIndex = 18;
            this.cmdColorFore.Text = "Select foreground color";
            this.cmdColorFore.UseVisualStyleBackColor = true;
            this.cmdColorFore.Click += new EventHandler(this.cmdColorFore_Click);
            this.cmdColorBack.Location = new Point(12, 70);
            this.cmdColorBack.Name = "cmdColorBack";
            this.cmdColorBack.Size = new Size(134, 23);
            this.cmdColorBack.TabIndex = 21;
            this.cmdColorBack.Text = "Select background color";
            this.cmdColorBack.UseVisualStyleBackColor = true;
            this.cmdColorBack.Click += new EventHandler(this.cmdColorBack_Click);
            this.chkTransparent.AutoSize = true;
            this.chkTransparent.Location = new Point(12, 99);
            this.chkTransparent.Name = "chkTransparent";
            this.chkTransparent.Size = new Size(109, 17);
            this.chkTransparent.TabIndex = 22;
            this.chkTransparent.Text = "Make transparent";
            this.chkTransparent.UseVisualStyleBackColor = true;
            this.chkTransparent.CheckedChanged += new EventHandler(this.chkTransparent_CheckedChanged);
            this.pictureBox1.Image = Zalvatec.Properties.Resources.infantry_mechanized;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new Point(166, 48);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(33, 35);
            this.pictureBox1.TabIndex = 23;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(38, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "Name:";
            this.txtName.Location = new Point(50, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(150, 20);
            this.txtName.TabIndex = 25;
            this.cmdClear.Location = new Point(156, 93);
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new Size(47, 23);
            this.cmdClear.TabIndex = 26;
            this.cmdClear.Text = "Clear";
            this.cmdClear.UseVisualStyleBackColor = true;
            this.cmdClear.Click += new EventHandler(this.cmdClear_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 137);
            this.label2.Name = "label2";
            this.label2.Size = new Size(114, 13);
            this.label2.TabIndex = 27;
            this.label2.Text = "Exsiting color schemes";
            this.lstSchemes.FormattingEnabled = true;
            this.lstSchemes.Location = new Point(13, 154);
            this.lstSchemes.Name = "lstSchemes";
            this.lstSchemes.RightToLeft = RightToLeft.No;
            this.lstSchemes.Size = new Size(190, 56);
            this.lstSchemes.TabIndex = 28;
            this.lstSchemes.SelectedIndexChanged += new EventHandler(this.lstSchemes_SelectedIndexChanged);
            this.cmdClose.Location = new Point(146, 227);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(57, 23);
            this.cmdClose.TabIndex = 31;
            this.cmdClose.Text = "Exit";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.cmdDelete.Location = new Point(75, 227);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new Size(57, 23);
            this.cmdDelete.TabIndex = 30;
            this.cmdDelete.Text = "Delete";
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Visible = false;
            this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
            this.cmdCreate.Location = new Point(12, 227);
            this.cmdCreate.Name = "cmdCreate";
            this.cmdCreate.Size = new Size(57, 23);
            this.cmdCreate.TabIndex = 29;
            this.cmdCreate.Text = "Create";
            this.cmdCreate.UseVisualStyleBackColor = true;
            this.cmdCreate.Click += new EventHandler(this.cmdCreate_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(215, 262);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdCreate);
            this.Controls.Add(this.lstSchemes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdClear);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.chkTransparent);
            this.Controls.Add(this.cmdColorBack);
            this.Controls.Add(this.cmdColorFore);
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            this.Name = "frmColorScheme";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Zalvatec";
            this.Paint += new PaintEventHandler(this.frmColorScheme_Paint);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void lstSchemes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lstSchemes.SelectedItem == null)
            {
                return;
            }
            // Adding 6, the length of "   ID:", skips the marker and leaves just the guid text for
            // comparison.
            string schemeGuid = this.lstSchemes.SelectedItem.ToString().Substring(this.lstSchemes.SelectedItem.ToString().IndexOf("   ID:") + 6);
            foreach (ColorScheme scheme in frmMain.colColorShceme)
            {
                // String comparison against guid.ToString(), the same form that was written into
                // the list line.
                if (schemeGuid.Equals(scheme.guid.ToString()))
                {
                    this.txtName.Text = scheme.name;
                    this.foreColor = Color.FromArgb(scheme.foreColorValue);
                    this.backColor = Color.FromArgb(scheme.backColorValue);
                    this.transparency = scheme.transparency;
                    // The same test the color buttons make against Color.Black, so the button
                    // caption stays readable on a black face.
                    if (scheme.foreColorValue == Color.Black.ToArgb())
                    {
                        this.cmdColorFore.ForeColor = Color.LightGray;
                    }
                    else
                    {
                        this.cmdColorFore.ForeColor = Color.Black;
                    }
                    this.cmdColorFore.BackColor = this.foreColor;
                    if (scheme.backColorValue == Color.Black.ToArgb())
                    {
                        this.cmdColorBack.ForeColor = Color.LightGray;
                    }
                    else
                    {
                        this.cmdColorBack.ForeColor = Color.Black;
                    }
                    this.cmdColorBack.BackColor = this.backColor;
                    // Changing Checked raises chkTransparent_CheckedChanged, which also enables or
                    // disables the background button to match.
                    this.chkTransparent.Checked = this.transparency;
                    this.Invalidate();
                    // Switches cmdCreate_Click into edit mode for the scheme stored just below.
                    this.cmdCreate.Text = "Update";
                    this.cmdDelete.Visible = true;
                    this.selectedScheme = scheme;
                    break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components when called from Dispose(), then lets the base form
            // release its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void updateList()
        {
            // Rebuilds every line from the collection, so renamed and deleted schemes show
            // correctly; the format must match the constructor's and cmdCreate_Click's.
            this.lstSchemes.Items.Clear();
            foreach (ColorScheme scheme in frmMain.colColorShceme)
            {
                this.lstSchemes.Items.Add(scheme.name + "                                                                 ID:" + scheme.guid.ToString());
            }
        }
    }
}
