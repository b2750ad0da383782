/*
 * Collects a campaign's full name, short name, start date and time, force names and map image,
 * then creates the campaign folder under the application's startup directory and builds the
 * campaign. The force names live only in the combo box: the add and rename handlers keep them
 * non-blank and unique through an input dialog, and the create handler copies them into a list.
 * The map path is held only as the text of lblMapName, which the select handler sets once the
 * chosen image passes a pixel-format check. Creating sets the static frmMain.campaign, copies the
 * map into the new folder and closes the form; on failure it clears that field and deletes the
 * folder again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Zalvatec
{
    /// <summary>
    /// Form used to create a new campaign
    /// </summary>
    public class frmCreateCampaign : System.Windows.Forms.Form
    {
        private System.Windows.Forms.OpenFileDialog openFileDialogCreate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFullName;
        private System.Windows.Forms.TextBox txtShortName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboForces;
        private System.Windows.Forms.Button cmdAddForce;
        private System.Windows.Forms.Button cmdDeleteForce;
        private System.Windows.Forms.Button cmdRenameForce;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblMapName;
        private System.Windows.Forms.Button cmdSelectMap;
        private System.Windows.Forms.ToolTip toolTipCreateCampaign;
        private System.Windows.Forms.Button cmdCreateCampaign;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        /// <summary>
        /// Releases the designer's component container, which owns the tooltip, only on an explicit
        /// dispose, then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateCampaign));
            this.openFileDialogCreate = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFullName = new System.Windows.Forms.TextBox();
            this.txtShortName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cboForces = new System.Windows.Forms.ComboBox();
            this.cmdAddForce = new System.Windows.Forms.Button();
            this.cmdDeleteForce = new System.Windows.Forms.Button();
            this.cmdRenameForce = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.lblMapName = new System.Windows.Forms.Label();
            this.cmdSelectMap = new System.Windows.Forms.Button();
            this.toolTipCreateCampaign = new System.Windows.Forms.ToolTip(this.components);
            this.cmdCreateCampaign = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // openFileDialogCreate
            // 
            this.openFileDialogCreate.FileName = "openFileDialog1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(32, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Campaign full name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(22, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Campaign short name:";
            // 
            // txtFullName
            // 
            this.txtFullName.Location = new System.Drawing.Point(140, 12);
            this.txtFullName.Name = "txtFullName";
            this.txtFullName.Size = new System.Drawing.Size(218, 20);
            this.txtFullName.TabIndex = 2;
            this.toolTipCreateCampaign.SetToolTip(this.txtFullName, "The full name of the campaign.");
            // 
            // txtShortName
            // 
            this.txtShortName.Location = new System.Drawing.Point(140, 38);
            this.txtShortName.Name = "txtShortName";
            this.txtShortName.Size = new System.Drawing.Size(144, 20);
            this.txtShortName.TabIndex = 3;
            this.toolTipCreateCampaign.SetToolTip(this.txtShortName, "The campaign\'s short name.\r\nNote that this will be the folder name of the campaign" +
                    ",\r\nso only legal Windows folder characters allowed.");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(290, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "(folder name)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(92, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Forces:";
            // 
            // cboForces
            // 
            this.cboForces.FormattingEnabled = true;
            this.cboForces.Location = new System.Drawing.Point(140, 99);
            this.cboForces.Name = "cboForces";
            this.cboForces.Size = new System.Drawing.Size(218, 21);
            this.cboForces.TabIndex = 9;
            this.cboForces.Text = "(add new force)";
            // 
            // cmdAddForce
            // 
            this.cmdAddForce.Location = new System.Drawing.Point(140, 126);
            this.cmdAddForce.Name = "cmdAddForce";
            this.cmdAddForce.Size = new System.Drawing.Size(68, 23);
            this.cmdAddForce.TabIndex = 4;
            this.cmdAddForce.Text = "Add";
            this.toolTipCreateCampaign.SetToolTip(this.cmdAddForce, "Add a new force, e.g. \"Force Red\" or \"Germans\".");
            this.cmdAddForce.UseVisualStyleBackColor = true;
            this.cmdAddForce.Click += new System.EventHandler(this.cmdAddForce_Click);
            // 
            // cmdDeleteForce
            // 
            this.cmdDeleteForce.Location = new System.Drawing.Point(214, 126);
            this.cmdDeleteForce.Name = "cmdDeleteForce";
            this.cmdDeleteForce.Size = new System.Drawing.Size(68, 23);
            this.cmdDeleteForce.TabIndex = 10;
            this.cmdDeleteForce.Text = "Delete";
            this.toolTipCreateCampaign.SetToolTip(this.cmdDeleteForce, "Delete the selcted force.");
            this.cmdDeleteForce.UseVisualStyleBackColor = true;
            this.cmdDeleteForce.Click += new System.EventHandler(this.cmdDeleteForce_Click);
            // 
            // cmdRenameForce
            // 
            this.cmdRenameForce.Location = new System.Drawing.Point(290, 126);
            this.cmdRenameForce.Name = "cmdRenameForce";
            this.cmdRenameForce.Size = new System.Drawing.Size(68, 23);
            this.cmdRenameForce.TabIndex = 11;
            this.cmdRenameForce.Text = "Rename";
            this.toolTipCreateCampaign.SetToolTip(this.cmdRenameForce, "Rename the selected force.");
            this.cmdRenameForce.UseVisualStyleBackColor = true;
            this.cmdRenameForce.Click += new System.EventHandler(this.cmdRenameForce_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(103, 185);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Map:";
            // 
            // lblMapName
            // 
            this.lblMapName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMapName.Location = new System.Drawing.Point(137, 184);
            this.lblMapName.Name = "lblMapName";
            this.lblMapName.Size = new System.Drawing.Size(221, 17);
            this.lblMapName.TabIndex = 11;
            this.lblMapName.Text = "(select a map file)";
            // 
            // cmdSelectMap
            // 
            this.cmdSelectMap.Location = new System.Drawing.Point(137, 204);
            this.cmdSelectMap.Name = "cmdSelectMap";
            this.cmdSelectMap.Size = new System.Drawing.Size(94, 23);
            this.cmdSelectMap.TabIndex = 5;
            this.cmdSelectMap.Text = "Select map file";
            this.toolTipCreateCampaign.SetToolTip(this.cmdSelectMap, "Select the map file that will be used for this campiagn.\r\nThis will be copied to" +
                    " the campaign folder.");
            this.cmdSelectMap.UseVisualStyleBackColor = true;
            this.cmdSelectMap.Click += new System.EventHandler(this.cmdSelectMap_Click);
            // 
            // cmdCreateCampaign
            // 
            this.cmdCreateCampaign.Location = new System.Drawing.Point(12, 259);
            this.cmdCreateCampaign.Name = "cmdCreateCampaign";
            this.cmdCreateCampaign.Size = new System.Drawing.Size(144, 49);
            this.cmdCreateCampaign.TabIndex = 7;
            this.cmdCreateCampaign.Text = "Create the campaign";
            this.cmdCreateCampaign.UseVisualStyleBackColor = true;
            this.cmdCreateCampaign.Click += new System.EventHandler(this.cmdCreateCampaign_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(223, 259);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(144, 49);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(30, 70);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Campaign start date:";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(141, 68);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(217, 20);
            this.dateTimePicker1.TabIndex = 13;
            // 
            // frmCreateCampaign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(379, 318);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdCreateCampaign);
            this.Controls.Add(this.cmdSelectMap);
            this.Controls.Add(this.lblMapName);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmdRenameForce);
            this.Controls.Add(this.cmdDeleteForce);
            this.Controls.Add(this.cmdAddForce);
            this.Controls.Add(this.cboForces);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtShortName);
            this.Controls.Add(this.txtFullName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCreateCampaign";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zalvatec";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Filled in InitializeComponent; the tooltip is created against this container so it is
        /// disposed along with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The custom format is set after InitializeComponent because the designer switches the
        /// picker to a custom format without giving one; the format shows the full month name, day
        /// and year, then the hour on a 24-hour clock and the minutes.
        /// </summary>
        public frmCreateCampaign()
        {
            InitializeComponent();

            // Set the custom format for start date and time
            dateTimePicker1.CustomFormat = "MMMM dd, yyyy - HH:mm";
        }

        /// <summary>
        /// Select the map for this campaign
        /// </summary>
        private void cmdSelectMap_Click(object sender, System.EventArgs e)
        {
            // Show the Open File dialog. 
            openFileDialogCreate = new OpenFileDialog();

            // Start in the root of drive C
            openFileDialogCreate.InitialDirectory="c:\\";

            // Each filter entry pairs a description with a pattern, so the dialog lists one image
            // type at a time, starting with JPG.
            openFileDialogCreate.Filter = "JPG files (*.jpg)|*.jpg|BMP files (*.bmp)|*.bmp|GIF files (*.gif)|*.gif";
            if (openFileDialogCreate.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Check to be sure that the image fies is not illegal
                // The bitmap keeps the file open until it is disposed below, before the file is
                // copied to the campaign folder
                Bitmap testImg;
                // Loading the file as a Bitmap is the validity test: a file that cannot be decoded
                // throws, the error is shown and the label keeps whatever map was chosen before.
                try
                {
                    testImg = new Bitmap(openFileDialogCreate.FileName);
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Unable to use that file as a map.\nError message was \"" + exc.Message + "\"", "Zalvatec", MessageBoxButtons.OK);
                    return;
                }
                // Rejects the indexed formats, undefined formats and two 16-bit formats; any other
                // format, such as 24 or 32 bits per pixel, is accepted.
                if (testImg.PixelFormat == System.Drawing.Imaging.PixelFormat.Format1bppIndexed ||
                    testImg.PixelFormat == System.Drawing.Imaging.PixelFormat.Format4bppIndexed ||
                    testImg.PixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed ||
                    testImg.PixelFormat == System.Drawing.Imaging.PixelFormat.Undefined     ||
                    testImg.PixelFormat == System.Drawing.Imaging.PixelFormat.DontCare      ||
                    testImg.PixelFormat == System.Drawing.Imaging.PixelFormat.Format16bppArgb1555 ||
                    testImg.PixelFormat == System.Drawing.Imaging.PixelFormat.Format16bppGrayScale)
                {
                    MessageBox.Show("This image's pixelformat is indexed and cannot be used.\nTry to increase the image's color depth, or convert it to JPG format.");
                }
                else
                {
                    // The label text becomes the only record of the chosen map;
                    // cmdCreateCampaign_Click reads it back as the source path.
                    lblMapName.Text = openFileDialogCreate.FileName.ToString();
                }
                // Disposed on both the accepted and the rejected path, so the file is no longer
                // held open when it is later copied.
                testImg.Dispose();
            }
        }

        /// <summary>
        /// Add a force name to the combobox
        /// </summary>
        private void cmdAddForce_Click(object sender, System.EventArgs e)
        {
            frmInputBox aFrmInputBox  = new frmInputBox ("Zalvatec", "Enter force name");
            DialogResult theResult = aFrmInputBox.ShowDialog();
            
            // Blank or whitespace-only input is ignored, but the untrimmed text is what gets
            // checked and stored. FindStringExact ignores case, so adding "red" when "Red" exists
            // is reported as a duplicate.
            if (theResult == DialogResult.OK && aFrmInputBox.txtInput.Text.Trim().Length > 0)
            {
                // Only add the force if there not allready is a force with that name in the force array
                if (cboForces.FindStringExact(aFrmInputBox.txtInput.Text) < 0)
                {
                    cboForces.Items.Add(aFrmInputBox.txtInput.Text);
                    // Shows the newly added force, which is always the last item, in the combo box
                    // text.
                    cboForces.Text = (string)cboForces.Items[cboForces.Items.Count-1];
                }
                else
                {
                    MessageBox.Show("There allready is a force with that name.", "Zalvatec", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Delete the selected force in the combobox
        /// </summary>
        private void cmdDeleteForce_Click(object sender, System.EventArgs e)
        {
            // Removes only when an item is actually selected; if the user has typed text that is
            // not selected from the list, SelectedIndex is -1 and nothing is removed.
            if (cboForces.Items.Count > 0)
            {
                if (cboForces.SelectedIndex >= 0  && cboForces.SelectedIndex < cboForces.Items.Count)
                    cboForces.Items.Remove(cboForces.Items[cboForces.SelectedIndex]);
            }
            // The placeholder is only text, never an item, so it does not count as a force in
            // cmdCreateCampaign_Click.
            if (cboForces.Items.Count == 0)
                cboForces.Text = "(add new force)";
            else
                cboForces.Text = (string)cboForces.Items[0];
        }

        /// <summary>
        /// Rename the selected force
        /// </summary>
        private void cmdRenameForce_Click(object sender, System.EventArgs e)
        {
            // Renaming needs a selected item; the dialog opens prefilled with that item's current
            // name.
            if (cboForces.Items.Count > 0)
                if (cboForces.SelectedIndex >= 0  && cboForces.SelectedIndex < cboForces.Items.Count)
                {
                    frmInputBox aFrmInputBox  = new frmInputBox ("Zalvatec", "Enter force name",(string)cboForces.Items[cboForces.SelectedIndex]);
                    DialogResult theResult = aFrmInputBox.ShowDialog();
                    if (theResult == DialogResult.OK && aFrmInputBox.txtInput.Text.Trim().Length > 0)
                    {
                        // Only rename the force if there not allready is a force with that new name in the
                        // force array
                        if (cboForces.FindStringExact(aFrmInputBox.txtInput.Text) < 0)
                        {
                            // Replaces the item in place, so the force keeps its position in the
                            // list. Because the duplicate check includes the item itself,
                            // confirming the unchanged name, or changing only its case, shows the
                            // duplicate message instead.
                            cboForces.Items[cboForces.SelectedIndex] = aFrmInputBox.txtInput.Text;
                            cboForces.Text = aFrmInputBox.txtInput.Text;
                        }
                        else
                        {
                            MessageBox.Show("There allready is a force with that name.", "Zalvatec", MessageBoxButtons.OK);
                        }
                    }
                }
        }

        /// <summary>
        /// Close the form
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without touching frmMain.campaign.
            this.Close();
        }

        /// <summary>
        /// Create the campaign
        /// </summary>
        private void cmdCreateCampaign_Click(object sender, System.EventArgs e)
        {
            // The checks below run in order and stop at the first failure with a message; each
            // text check tests only for an empty string.
            string campaignName  = txtShortName.Text;
            string campaignFullName = txtFullName.Text;
            string campaignMap = lblMapName.Text;
            int howManyForces = cboForces.Items.Count;
            List<string> forces = new List<string>();

            // Check to see if all data are in place
            if (campaignFullName.Length==0)
            {
                MessageBox.Show("The campaign must have a full name.", "Zalvatec", MessageBoxButtons.OK);
                return;
            }
            if (campaignName.Length == 0)
            {
                MessageBox.Show("The campaign must have a short name.", "Zalvatec", MessageBoxButtons.OK);
                return;
            }
            if (howManyForces < 1)
            {
                MessageBox.Show("The campaign must at least have one force.", "Zalvatec", MessageBoxButtons.OK);
                return;
            }
            else
            {
                // Forces are passed to the campaign in the same order they appear in the combo
                // box.
                for (int i=0; i < cboForces.Items.Count; i++)
                {
                    // Get the force names from the combobox
                    forces.Add((string)cboForces.Items[i]);
                }
            }
            // The label still holding its designer text means no map has been accepted yet.
            if (campaignMap.Length == 0 || campaignMap == "(select a map file)")
            {
                MessageBox.Show("The campaign must have a map.", "Zalvatec", MessageBoxButtons.OK);
                return;
            }

            // Check to see if a campaign folder allready exist
            string path = Application.StartupPath;
            // An existing folder with this short name stops creation before anything is written to
            // disk.
            if (Directory.Exists(path + "\\campaigns\\" + campaignName))
            {
                MessageBox.Show("There allready exist a campaign with that shortname.", "Zalvatec", MessageBoxButtons.OK);
                return;
            }

            // Create the campaign folder
            try
            {
			    // The folder is created before the Campaign object; if a later step fails, the
			    // folder is removed again below, so a retry with the same short name is possible.
			    DirectoryInfo di = Directory.CreateDirectory(path + "\\campaigns\\" + campaignName);
            }
		    catch (Exception exc)
		    {
                // Invalid folder characters in the short name, among other errors, end up here,
                // and nothing has been created yet.
                MessageBox.Show("Unable to create a campain folder using that shortname.\nError message was \"" + exc.Message + "\"", "Zalvatec", MessageBoxButtons.OK);
                return;
            }
            
            // Create the campaign
            try
            {
                // The campaign is given only the map's file name, not its full path; the copy
                // below places the file under that same name inside the campaign folder.
                frmMain.campaign = new Campaign(campaignFullName, campaignName, forces, Path.GetFileName(campaignMap));

                // Store the campaign starttime
                frmMain.campaign.dateTime = dateTimePicker1.Value;

                // Copy the map to the campaign folder
                string to = path + "\\campaigns\\" + campaignName + "\\" + Path.GetFileName(campaignMap);
                // File.Copy throws if the target already exists. The form stays open on any
                // failure, with no campaign and no campaign folder left.
                File.Copy(campaignMap,to);

                // The form closes only after the campaign object exists and the map copy has
                // succeeded.
                this.Close();
            }
		    catch (Exception exc)
		    {
                // The error is shown before cleanup; the recursive delete also removes a map file
                // if the copy got that far.
                MessageBox.Show("Unable to create a new campain.\nError message was \"" + exc.Message + "\"", "Zalvatec", MessageBoxButtons.OK);
                frmMain.campaign = null;
                Directory.Delete(path + "\\campaigns\\" + campaignName, true);
            }
        }
    }
}
