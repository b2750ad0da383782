/*
 * A dialog that creates a new unit or edits frmMain.currentUnit. Choosing a symbol set runs that
 * set's radio handler, which sets symbolSet, enables the controls that set supports and calls
 * updateList. updateList fills listBox1 from embedded resources or from the campaign's custom
 * graphic folder. Picking an entry or a side calls selectImage, which builds the symbol's name
 * into filename and loads its bitmap. frmCreateUnit_Paint then draws it with recoloring and an
 * echelon mark. cmdCreate_Click writes everything into the static state of frmMain, and the
 * caption "Update" on cmdCreate marks edit mode throughout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Zalvatec
{
    public partial class frmCreateUnit : Form
    {
        /// <summary>
        /// For built-in sets this holds the full manifest resource name of the symbol; for the
        /// custom set it holds a file name inside the campaign's custom graphic folder. An empty
        /// value means no symbol has been chosen, and cmdCreate_Click refuses to continue.
        /// </summary>
        String filename = "";
        /// <summary>
        /// Kept in step with the checked set radio by its CheckedChanged handler; Paint and
        /// cmdCreate_Click read this field, not the radios.
        /// </summary>
        String symbolSet = "nato";
        /// <summary>
        /// Full resource name of the echelon image, or empty when no echelon is chosen; it is
        /// stored on the unit as its echelon.
        /// </summary>
        String echelonName = "";
        /// <summary>
        /// Short echelon key chosen in cboEchelon_SelectedValueChanged and used to build
        /// echelonName.
        /// </summary>
        String echelon = "";
        /// <summary>
        /// Echelon bitmap with white made transparent; Paint draws it over the symbol for the nato
        /// and allied sets only.
        /// </summary>
        Bitmap echelonPic = null;
        /// <summary>
        /// When non-null, Paint shows this bitmap in place of whatever pictureBox1 held. It is
        /// cleared each time selectImage loads a built-in symbol.
        /// </summary>
        Bitmap customImage = null;
        /// <summary>
        /// When set, Paint turns white pixels transparent instead of mapping them to
        /// backColorValue.
        /// </summary>
        bool transparent = false;
        /// <summary>
        /// Colors are kept as ARGB ints so they can be copied straight into the unit and into color
        /// schemes.
        /// </summary>
        int backColorValue = Color.White.ToArgb();
        int foreColorValue = Color.Black.ToArgb();
        bool placing = true;
        /// <summary>
        /// Set after a browsed file is loaded so that the next selectImage shows that bitmap rather
        /// than reloading a list entry; selectImage clears it again.
        /// </summary>
        bool loadCustome = false;
        /// <summary>
        /// Guid string of the chosen HQ unit, or empty for none; cmdCreate_Click copies it into the
        /// unit and its HQ's subs list.
        /// </summary>
        public string hqID = "";
        /// <summary>
        /// Scheme picked through frmSelectColorScheme. While it is set, the manual color controls
        /// stay disabled.
        /// </summary>
        public ColorScheme selectedScheme = null;

        /// <summary>
        /// Create mode: cmdCreate keeps its designer caption, so frmCreateUnit_Load fills the list.
        /// </summary>
        public frmCreateUnit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Edit mode: sets up the controls so they reproduce the existing unit's symbol, name,
        /// force, echelon and colors.
        /// </summary>
        public frmCreateUnit(string unitName, string unitForce, string unitSymbolSet, string unitSymbolName, int unitBGColor, int unitFGColor, bool unitTransparency, string unitEchelon, string fileName, Bitmap unitSymbol)
        {
            InitializeComponent();
            this.pictureBox1.Image = unitSymbol;
            this.Invalidate();
            txtName.Text = unitName;
            cboForces.Text = unitForce;
            // The caption doubles as the mode flag that Load, cmdCreate_Click, cmdHQ_Click and
            // cmdSelectColorScheme_Click test.
            cmdCreate.Text = "Update";
            filename = fileName;
            // "(none)" and empty both mean no echelon, so the combo keeps its designer text
            // "(none)".
            if (unitEchelon != "" && unitEchelon != "(none)")
                cboEchelon.Text = unitEchelon;
            // With a DialogResult on the button, a modal caller receives OK when the update is
            // applied.
            cmdCreate.DialogResult = DialogResult.OK;

            // Checking a set radio runs its handler, which sets symbolSet, resets the picture and
            // reloads the list. nato is already checked by the designer, so for nato nothing fires
            // here.
            if (unitSymbolSet == "nato")
                rbNato.Checked = true;
            else if (unitSymbolSet == "allied")
                rbAllied.Checked = true;
            else if (unitSymbolSet == "german")
                rbGerman.Checked = true;
            else if (unitSymbolSet == "warsaw")
                rbWarzaw.Checked = true;
            else if (unitSymbolSet == "custom")
                rbCustom.Checked = true;

            // The type and side radios and the list entry follow the unit's own symbol name, so
            // that selectImage builds that name again.
            string entry = unitSymbolName;
            if (unitSymbolSet == "nato")
            {
                // The type radio is chosen from the "<type>." part of the name. Air is the
                // designer default, so it needs no branch.
                if (unitSymbolName.Contains("nato.equipment."))
                    rbEquipment.Checked = true;
                else if (unitSymbolName.Contains("nato.ground."))
                    rbGround.Checked = true;
                else if (unitSymbolName.Contains("nato.installation."))
                    rbInstallation.Checked = true;
                else if (unitSymbolName.Contains("nato.naval."))
                    rbNaval.Checked = true;
                else if (unitSymbolName.Contains("nato.sof."))
                    rbSof.Checked = true;
                // Called explicitly because checking a radio that is already checked (Air) raises
                // no event, and the side radios below need a filled list.
                updateList();
                // Side comes after the list, because checking a side radio runs selectImage, which
                // reads the selected entry. Friendly is the designer default.
                if (unitSymbolName.Contains(".h "))
                    rbHostile.Checked = true;
                else if (unitSymbolName.Contains(".n "))
                    rbNeutral.Checked = true;
                else if (unitSymbolName.Contains(".u "))
                    rbUnknown.Checked = true;
            }
            // A built-in name is "Zalvatec.Resources.<set>.<entry><ext>"; in a NATO name the entry
            // follows "<type>.<side> ".
            if (unitSymbolSet != "custom")
            {
                // For "Zalvatec.Resources.nato.ground.h infantry.png", start is just past the
                // space, at "infantry". For "Zalvatec.Resources.gertac.panzer.gif", the dot search
                // starts after the fixed prefix and finds the dot after "gertac", so start lands
                // on "panzer".
                int start = (unitSymbolSet == "nato") ? unitSymbolName.IndexOf(' ') + 1 : unitSymbolName.IndexOf('.', "Zalvatec.Resources.".Length) + 1;
                // The length drops a four-character extension such as ".png" or ".gif", leaving
                // "infantry" or "panzer", the same text updateList puts in the list.
                entry = unitSymbolName.Substring(start, unitSymbolName.Length - 4 - start);
            }
            // Selecting the entry raises SelectedIndexChanged, so selectImage rebuilds filename
            // from the radios. For the custom set the entry is the stored file name itself.
            listBox1.SelectedItem = entry;

            // Assigned after the selection, because selectImage clears customImage for built-in
            // sets. Paint then shows the unit's current bitmap.
            customImage = unitSymbol;

            // Reads the field that the set radio's handler has just updated; NATO symbols are not
            // recolored, so only other sets load colors and transparency.
            if (symbolSet != "nato")
            {
                // Black button text would vanish on a black swatch, so it switches to light gray
                // in that case.
                if (unitFGColor == Color.Black.ToArgb())
                    cmdColorFore.ForeColor = Color.LightGray;
                else
                    cmdColorFore.ForeColor = Color.Black;
                cmdColorFore.BackColor = Color.FromArgb(unitFGColor);
                if (unitBGColor == Color.Black.ToArgb())
                    cmdColorBack.ForeColor = Color.LightGray;
                else
                    cmdColorBack.ForeColor = Color.Black;
                cmdColorBack.BackColor = Color.FromArgb(unitBGColor);
                foreColorValue = unitFGColor;
                backColorValue = unitBGColor;
                // Changing the check box runs chkTransparent_CheckedChanged, which copies the
                // value into transparent.
                chkTransparent.Checked = unitTransparency;
                
            }
            this.Invalidate();
        }
     
        /// <summary>
        /// Fills cboForces from the open campaign when it has forces.
        /// </summary>
        private void frmCreateUnit_Load(object sender, EventArgs e)
        {
        
                // In edit mode the constructor has filled the list and chosen the unit's entry.
                if (cmdCreate.Text != "Update")
                    updateList();
                // Without a campaign or forces, cboForces keeps whatever text it had.
                if (frmMain.campaign != null && frmMain.campaign.forces.Count > 0)
                {
                    cboForces.Items.Clear();
                    for (int i = 0; i < frmMain.campaign.forces.Count; i++)
                    {
                        cboForces.Items.Add(frmMain.campaign.forces[i].ToString());
                    }
                    // A new unit defaults to the first force; in edit mode the constructor has
                    // already set the unit's force.
                    if (cboForces.Text == "")
                        cboForces.Text = cboForces.Items[0].ToString();
                }
        }

        /// <summary>
        /// Rebuilds listBox1 for the checked symbol set and clears the preview, so a new selection
        /// is needed before anything is shown.
        /// </summary>
        void updateList()
        {
            Assembly assembly = this.GetType().Assembly;
            // to save the list temporarily..
            List<string> unitList = new List<string>();
            // Built-in sets scan every manifest resource name in this assembly and keep those
            // belonging to the chosen set.
            if (rbGerman.Checked || rbWarzaw.Checked || rbAllied.Checked || rbNato.Checked)
            {
                foreach (String res in assembly.GetManifestResourceNames())
                {
                    string fileName = "";
                    string typeEntry = "";
                    if (rbNato.Checked)
                    {
                        // For NATO the list depends on the checked type radio. The side is not
                        // part of the entry, because selectImage adds it back.
                        if (rbAir.Checked)
                            typeEntry = "nato.air";
                        else if (rbEquipment.Checked)
                            typeEntry = "nato.equipment";
                        else if (rbGround.Checked)
                            typeEntry = "nato.ground";
                        else if (rbInstallation.Checked)
                            typeEntry = "nato.installation";
                        else if (rbNaval.Checked)
                            typeEntry = "nato.naval";
                        else if (rbSof.Checked)
                            typeEntry = "nato.sof";
                        // The + 3 skips ".", the side letter and the space; the - 4 drops ".png".
                        // So "Zalvatec.Resources.nato.air.f fighter.png" gives "fighter".
                        if (res.Contains(typeEntry))
                            fileName = res.Substring(res.IndexOf(typeEntry) + typeEntry.Length + 3, res.Length - 4 - res.IndexOf(typeEntry) - typeEntry.Length - 3);
                        // The same entry exists once per side (f, h, n, u), so duplicates are
                        // skipped to list each symbol once.
                        if (!unitList.Contains(fileName) && fileName != "")
                            unitList.Add(fileName);
                    }
                    else if (rbGerman.Checked)
                    {
                        // The + 7 skips "gertac" and its dot, and the - 4 drops ".gif":
                        // "Zalvatec.Resources.gertac.panzer.gif" gives "panzer".
                        if (res.Contains("gertac"))
                            unitList.Add(res.Substring(res.IndexOf("gertac") + 7, res.Length - 4 - res.IndexOf("gertac") - 7));
                    }
                    else if (rbWarzaw.Checked)
                    {
                        // Same slicing as gertac, since "warsaw" is also six letters followed by a
                        // dot.
                        if (res.Contains("warsaw"))
                            unitList.Add(res.Substring(res.IndexOf("warsaw") + 7, res.Length - 4 - res.IndexOf("warsaw") - 7));
                    }
                    else if (rbAllied.Checked)
                    {
                        // "allied" is six letters too, so the same offsets of 7 and 4 apply.
                        if (res.Contains("allied"))
                            unitList.Add(res.Substring(res.IndexOf("allied") + 7, res.Length - 4 - res.IndexOf("allied") - 7));
                    }
                }
            }
            else if (rbCustom.Checked)
            {
                // check for custom graphic
                if (Directory.Exists(frmMain.campaignPath + "\\campaigns\\" + frmMain.campaign.shortName + "\\custom graphic"))
                {
                    // Custom entries are bare file names; selectImage joins them to this folder
                    // again when loading.
                    string[] arrFile = Directory.GetFiles(frmMain.campaignPath + "\\campaigns\\" + frmMain.campaign.shortName + "\\custom graphic");
                    foreach (string file in arrFile)
                    {
                        unitList.Add(Path.GetFileName(file));
                    }
                }
            }

            // Sorted so entries appear alphabetically rather than in resource or directory order.
            unitList.Sort();

            listBox1.Items.Clear();
            foreach (String res in unitList)
            {
                string fileName = res;
                listBox1.Items.Add(fileName);
            }
            // The preview is cleared because the old selection no longer matches the list.
            this.pictureBox1.Image = null;
            this.Invalidate();
        }

        /// <summary>
        /// A different type means a different resource group, so the list is rebuilt.
        /// </summary>
        private void rbType_CheckedChanged(object sender, EventArgs e)
        {
            updateList();
        }

        /// <summary>
        /// A side change keeps the entry but changes the resource name, so only the image is
        /// reloaded.
        /// </summary>
        private void rbSide_CheckedChanged(object sender, EventArgs e)
        {
            selectImage();
        }

        /// <summary>
        /// Also reloads on mouse down, which lets a click on the already selected entry show it
        /// again.
        /// </summary>
        private void listBox1_MouseDown(object sender, MouseEventArgs e)
        {
            selectImage();
        }

        /// <summary>
        /// Any selection change shows the chosen symbol.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectImage();
        }

        /// <summary>
        /// Loads the preview for the current selection and sets filename, which cmdCreate_Click
        /// later stores on the unit.
        /// </summary>
        void selectImage()
        {
            // Display image of unit type.
            if (rbCustom.Checked)
            {
                // user has selected graphice from list
                if (listBox1.SelectedIndex >= 0 && !loadCustome)
                {
                    try
                    {
                        // The path is built with backslashes and converted to the platform
                        // separator before the file is opened.
                        customImage = new Bitmap((frmMain.campaignPath + "\\campaigns\\" + frmMain.campaign.shortName + "\\custom graphic\\" + listBox1.Items[listBox1.SelectedIndex]).Replace('\\', Path.DirectorySeparatorChar));
                        filename = listBox1.Items[listBox1.SelectedIndex].ToString();
                        this.Invalidate();
                    }
                    catch (Exception error)
                    {
                        // A file in the folder that cannot be read as an image is reported, as in
                        // cmdCustom_Click.
                        MessageBox.Show("Unable to use that file.\nError message was: \n" + error.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else if (customImage != null)
                {
                    // user has browsed for a custom graphic and it is loaded
                    loadCustome = false;
                    // A browsed image need not match any list entry, so the selection is cleared
                    // to avoid showing a different symbol.
                    listBox1.SelectedIndex = -1;
                    this.pictureBox1.Image = customImage;
                    this.Invalidate();
                }
            }
            else
            {
                // Switching to a built-in symbol drops any custom bitmap, so Paint falls back to
                // pictureBox1's image.
                filename = "";
                customImage = null;
                // With nothing selected the first entry is chosen; setting the index raises
                // SelectedIndexChanged and runs this method again before this call continues.
                if (listBox1.SelectedIndex < 0)
                    listBox1.SelectedIndex = 0;
                // Resource names follow "Zalvatec.Resources.<set>.", then for NATO "<type>.<side
                // letter> ", then the list entry and the extension.
                string path = "Zalvatec.Resources.";
                string ext = "";
                if (rbNato.Checked)
                {
                    path = path + "nato.";
                    ext = ".png";
                    if (rbAir.Checked)
                    {
                        path = path + "air.";
                        // Side letters: f friendly, h hostile, u unknown, n neutral, the same
                        // letters the edit constructor looks for.
                        if (rbFriendly.Checked)
                            path = path + "f ";
                        else if (rbHostile.Checked)
                            path = path + "h ";
                        else if (rbUnknown.Checked)
                            path = path + "u ";
                        else if (rbNeutral.Checked)
                            path = path + "n ";
                    }
                    else if (rbEquipment.Checked)
                    {
                        path = path + "equipment.";
                        if (rbFriendly.Checked)
                            path = path + "f ";
                        else if (rbHostile.Checked)
                            path = path + "h ";
                        else if (rbUnknown.Checked)
                            path = path + "u ";
                        else if (rbNeutral.Checked)
                            path = path + "n ";
                    }
                    else if (rbGround.Checked)
                    {
                        path = path + "ground.";
                        if (rbFriendly.Checked)
                            path = path + "f ";
                        else if (rbHostile.Checked)
                            path = path + "h ";
                        else if (rbUnknown.Checked)
                            path = path + "u ";
                        else if (rbNeutral.Checked)
                            path = path + "n ";
                    }
                    else if (rbInstallation.Checked)
                    {
                        path = path + "installation.";
                        if (rbFriendly.Checked)
                            path = path + "f ";
                        else if (rbHostile.Checked)
                            path = path + "h ";
                        else if (rbUnknown.Checked)
                            path = path + "u ";
                        else if (rbNeutral.Checked)
                            path = path + "n ";
                    }
                    else if (rbNaval.Checked)
                    {
                        path = path + "naval.";
                        if (rbFriendly.Checked)
                            path = path + "f ";
                        else if (rbHostile.Checked)
                            path = path + "h ";
                        else if (rbUnknown.Checked)
                            path = path + "u ";
                        else if (rbNeutral.Checked)
                            path = path + "n ";
                    }
                    else if (rbSof.Checked)
                    {
                        path = path + "sof.";
                        if (rbFriendly.Checked)
                            path = path + "f ";
                        else if (rbHostile.Checked)
                            path = path + "h ";
                        else if (rbUnknown.Checked)
                            path = path + "u ";
                        else if (rbNeutral.Checked)
                            path = path + "n ";
                    }
                }
                else if (rbGerman.Checked)
                {
                    // The non-NATO sets have no type or side part and use .gif images.
                    path = path + "gertac.";
                    ext = ".gif";
                }
                else if (rbWarzaw.Checked)
                {
                    path = path + "warsaw.";
                    ext = ".gif";
                }
                else if (rbAllied.Checked)
                {
                    path = path + "allied.";
                    ext = ".gif";
                }
                // setting filename for graphic
                filename = path + listBox1.Items[listBox1.SelectedIndex] + ext;
                Assembly assembly = this.GetType().Assembly;
                // For NATO, Air, Friendly and entry "fighter", the name looked up is
                // "Zalvatec.Resources.nato.air.f fighter.png".
                System.IO.Stream stream = assembly.GetManifestResourceStream(string.Format("{0}", filename));
                // When no resource has that name the preview is not replaced, but filename still
                // holds the name.
                if (stream != null)
                {
                    this.pictureBox1.Image = new System.Drawing.Bitmap(stream);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Applies the dialog to frmMain.currentUnit in edit mode, or adds a new unit and starts
        /// placement in create mode, then closes.
        /// </summary>
        private void cmdCreate_Click(object sender, EventArgs e)
        {
            // Create or update unit
            if (filename == "")
            {
                // filename stays empty until selectImage or cmdCustom_Click sets it.
                MessageBox.Show("You must select a unit type before creating a unit");
            }
            else
            {
                // Edit mode copies every field onto the existing unit and then redraws its symbol.
                if (cmdCreate.Text == "Update")
                {
                    frmMain.currentUnit.unitName = txtName.Text;
                    frmMain.currentUnit.force = cboForces.Text;
                    frmMain.currentUnit.symbolName = filename;
                    frmMain.currentUnit.echelon = echelonName;
                    frmMain.currentUnit.echelonName = cboEchelon.Text;
                    frmMain.currentUnit.transparency = chkTransparent.Checked;
                    frmMain.currentUnit.symbolSet = symbolSet;
                    frmMain.currentUnit.foreColorValue = foreColorValue;
                    frmMain.currentUnit.backColorValue = backColorValue;
                    frmMain.currentUnit.colorFore = Color.FromArgb(foreColorValue);
                    frmMain.currentUnit.colorBack = Color.FromArgb(backColorValue);
                    // Called after the fields above are set, with the same symbol and echelon
                    // names just stored.
                    frmMain.currentUnit.UpdateSymbol(filename, echelonName);
                    // update HQ status
                    if (frmMain.currentUnit.hq != hqID)
                    {
                        // When the HQ changed, the unit's guid is removed from the old HQ's subs;
                        // only the first unit with that guid is touched.
                        foreach (Unit u in frmMain.colUnits)
                        {
                            if (u.guid.ToString().Equals(frmMain.currentUnit.hq))
                            {
                                // if he is no longer the units HQ, remove unit from HQ's list
                                u.subs.Remove(frmMain.currentUnit.guid.ToString());
                                break;
                            }
                        }
                    }
                    // Only a non-empty new HQ that differs from the old one gets the unit added to
                    // its subs, so an unchanged HQ is not added twice.
                    if (hqID != "" && frmMain.currentUnit.hq != hqID)
                    {
                        foreach (Unit u in frmMain.colUnits)
                        {
                            if (u.guid.ToString().Equals(hqID))
                            {
                                // if unit has ben assigned a new HQ, then add the subordinate to the new HQ
                                u.subs.Add(frmMain.currentUnit.guid.ToString());
                                break;
                            }
                        }
                    }
                    // Written last, because the two loops above compare against the old value.
                    frmMain.currentUnit.hq = hqID;
                    // update and use ColorScheme
                    if (selectedScheme != null)
                    {
                        // The scheme is applied after the manual color fields have been written.
                        frmMain.currentUnit.UseColorScheme(selectedScheme);
                    }
                }
                else
                {
                    // Needs an Owner containing a "statusStripMain" status strip with a
                    // "toolStripStatusLabelSelectedTool" item; the label tells the user a unit is
                    // waiting to be placed.
                    StatusStrip status = (StatusStrip)Owner.Controls["statusStripMain"];
                    ToolStripStatusLabel sl = (ToolStripStatusLabel)status.Items["toolStripStatusLabelSelectedTool"];
                    sl.Text = "Placing units.";
                    sl.Visible = true;
                    // The unit starts at (0,0). placeNewUnit and currentUnit tell frmMain which
                    // unit the next placement applies to.
                    Unit u = new Unit(txtName.Text, cboForces.Text, new Point(0, 0), filename, chkTransparent.Checked, symbolSet, foreColorValue, backColorValue, echelonName, cboEchelon.Text);
                    u.hq = hqID;
                    frmMain.colUnits.Add(u);
                    frmMain.currentUnit = u;
                    frmMain.placeNewUnit = true;
                    // A new unit with an HQ is added to that HQ's subs right away.
                    if (hqID != "")
                    {
                        foreach (Unit un in frmMain.colUnits)
                        {
                            if (un.guid.ToString().Equals(hqID))
                            {
                                // if unit has ben assigned a new HQ, then add the subordinate to the new HQ
                                un.subs.Add(frmMain.currentUnit.guid.ToString());
                                break;
                            }
                        }
                    }
                    // use ColorScheme
                    if (selectedScheme != null)
                    {
                        frmMain.currentUnit.UseColorScheme(selectedScheme);
                    }
                }
                // In edit mode the button's DialogResult lets a modal caller see OK after this
                // close.
                this.Close();
            }
        }

        /// <summary>
        /// Cancels any pending placement and hides the placement status label; it relies on Owner
        /// the same way cmdCreate_Click does.
        /// </summary>
        private void cmdExit_Click(object sender, EventArgs e)
        {
            frmMain.placeNewUnit = false;
            StatusStrip status = (StatusStrip)Owner.Controls["statusStripMain"];
            ToolStripStatusLabel sl = (ToolStripStatusLabel)status.Items["toolStripStatusLabelSelectedTool"];
            sl.Visible = false;
            this.Close();
        }

        /// <summary>
        /// Custom images have no echelon, colors, side or type, so those controls are disabled and
        /// only browsing and the folder list remain.
        /// </summary>
        private void rbCustom_CheckedChanged(object sender, EventArgs e)
        {
            cboEchelon.Enabled = false;
            cmdColorFore.Enabled = false;
            cmdColorBack.Enabled = false;
            cmdCustom.Enabled = true;
            listBox1.Enabled = true;
            pictureBox1.Image = null;
            groupBox1.Enabled = false;
            groupBox2.Enabled = false;
            chkTransparent.Enabled = false;
            symbolSet = "custom";
            cmdCreateColorScheme.Enabled = false;
            cmdSelectColorScheme.Enabled = false;
            updateList();
        }

        /// <summary>
        /// German symbols have no echelon mark, so the combo is disabled and reset to "(none)".
        /// </summary>
        private void rbGerman_CheckedChanged_1(object sender, EventArgs e)
        {
            cboEchelon.Enabled = false;
            cboEchelon.Text = "(none)";
            // The manual color controls are offered only when no scheme is chosen; a chosen scheme
            // supplies the colors.
            if (selectedScheme == null)
            {
                cmdColorFore.Enabled = true;
                cmdColorBack.Enabled = true;
                chkTransparent.Enabled = true;
            }
            else
            {
                cmdColorFore.Enabled = false;
                cmdColorBack.Enabled = false;
                chkTransparent.Enabled = false;
            }
            cmdCustom.Enabled = false;
            listBox1.Enabled = true;
            pictureBox1.Image = null;
            groupBox1.Enabled = false;
            groupBox2.Enabled = false;
            symbolSet = "german";
            cmdCreateColorScheme.Enabled = true;
            // Selecting a scheme is possible only when frmMain holds at least one.
            cmdSelectColorScheme.Enabled = frmMain.colColorShceme.Count > 0;
            updateList();
        }

        private void rbWarzaw_CheckedChanged_1(object sender, EventArgs e)
        {
            cboEchelon.Enabled = false;
            cboEchelon.Text = "(none)";
            if (selectedScheme == null)
            {
                cmdColorFore.Enabled = true;
                cmdColorBack.Enabled = true;
                chkTransparent.Enabled = true;
            }
            else
            {
                cmdColorFore.Enabled = false;
                cmdColorBack.Enabled = false;
                chkTransparent.Enabled = false;
            }
            cmdCustom.Enabled = false;
            listBox1.Enabled = true;
            pictureBox1.Image = null;
            groupBox1.Enabled = false;
            groupBox2.Enabled = false;
            symbolSet = "warsaw";
            cmdCreateColorScheme.Enabled = true;
            cmdSelectColorScheme.Enabled = frmMain.colColorShceme.Count > 0;
            updateList();
        }

        /// <summary>
        /// NATO symbols are drawn uncolored with an echelon, and side and type choose the resource,
        /// so echelon and both radio groups are enabled and color controls disabled.
        /// </summary>
        private void rbNato_CheckedChanged_1(object sender, EventArgs e)
        {
            cboEchelon.Enabled = true;
            cmdColorFore.Enabled = false;
            cmdColorBack.Enabled = false;
            cmdCustom.Enabled = false;
            listBox1.Enabled = true;
            pictureBox1.Image = null;
            groupBox1.Enabled = true;
            groupBox2.Enabled = true;
            chkTransparent.Enabled = false;
            symbolSet = "nato";
            cmdCreateColorScheme.Enabled = false;
            cmdSelectColorScheme.Enabled = false;
            updateList();
        }

        /// <summary>
        /// A fresh ColorDialog is shown for each pick. The chosen color becomes the button swatch
        /// and foreColorValue, which Paint maps black pixels to.
        /// </summary>
        private void cmdColor_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (dialog.Color == Color.Black)
                    cmdColorFore.ForeColor = Color.LightGray;
                else
                    cmdColorFore.ForeColor = Color.Black;
                cmdColorFore.BackColor = dialog.Color;
                foreColorValue = dialog.Color.ToArgb();
                this.Invalidate();
            }

        }

        /// <summary>
        /// Same as the foreground pick, but sets backColorValue, which Paint maps white pixels to
        /// unless transparency is on.
        /// </summary>
        private void cmdColorBack_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (dialog.Color == Color.Black)
                    cmdColorBack.ForeColor = Color.LightGray;
                else
                    cmdColorBack.ForeColor = Color.Black;
                cmdColorBack.BackColor = dialog.Color;
                backColorValue = dialog.Color.ToArgb();
                this.Invalidate();
            }

        }

        /// <summary>
        /// Draws the preview onto the form itself. pictureBox1 is hidden in the designer and only
        /// supplies the image and position.
        /// </summary>
        private void frmCreateUnit_Paint(object sender, PaintEventArgs e)
        {
            // A custom or edited unit's bitmap replaces the list-based image before drawing.
            if (customImage != null)
            {
                pictureBox1.Image = customImage;
            }

            if (pictureBox1.Image != null)
            {
                // Drawing uses a copy, so MakeTransparent below never changes the shared image.
                Bitmap origPicture = new Bitmap(this.pictureBox1.Image);
                Graphics g = e.Graphics;
                ColorMap[] map = new ColorMap[2];
                map[0] = new ColorMap();
                map[1] = new ColorMap();
                // Non-NATO sets remap black to the foreground color and white to the background
                // color, or make white transparent. NATO uses empty maps and draws unchanged.
                if (symbolSet != "nato")
                {
                    // With transparency, the white-to-background map is left empty so the white
                    // pixels stay clear rather than being painted.
                    if (transparent)
                    {
                        // transparent
                        origPicture.MakeTransparent(Color.White);
                    }
                    else
                    {
                        map[0].OldColor = Color.White;
                        map[0].NewColor = Color.FromArgb(backColorValue);
                    }
                    map[1].OldColor = Color.Black;
                    map[1].NewColor = Color.FromArgb(foreColorValue);
                }
                ImageAttributes attr = new ImageAttributes();
                attr.SetRemapTable(map);
                // Drawn at the image's own size from pictureBox1's top-left corner, with no
                // scaling.
                Rectangle rect = new Rectangle(pictureBox1.Left, pictureBox1.Top, pictureBox1.Image.Width, pictureBox1.Image.Height);
                g.DrawImage(origPicture, rect, 0, 0, pictureBox1.Image.Width, pictureBox1.Image.Height, GraphicsUnit.Pixel, attr);
                
                // draw echelon
                if (echelonPic != null)
                {
                    // Allied echelons are drawn at their own size, 2 pixels right of and 3 below
                    // the symbol's corner.
                    if (symbolSet == "allied")
                    {
                        g.DrawImage(echelonPic, pictureBox1.Left + 2, pictureBox1.Top + 3);
                    }
                    else if (symbolSet == "nato")
                    {
                        // NATO echelons are scaled to the symbol's width and placed right above
                        // it. A 64-pixel-wide symbol with a 32×8 echelon image gives a 64×16 mark
                        // from Top - 16 to Top.
                        g.DrawImage(echelonPic, pictureBox1.Left, pictureBox1.Top - (float)origPicture.Width / echelonPic.Width * echelonPic.Height, (float)origPicture.Width, (float)origPicture.Width / echelonPic.Width * echelonPic.Height);
                    }
                }
                // Only the copy and attributes are disposed; pictureBox1.Image and echelonPic stay
                // in use.
                origPicture.Dispose();
                attr.Dispose();
            }
        }

        /// <summary>
        /// Only this check box changes transparent directly; scheme selection and clearing set it
        /// too.
        /// </summary>
        private void chkTransparent_CheckedChanged(object sender, EventArgs e)
        {
            transparent = chkTransparent.Checked;
            this.Invalidate();
        }

        /// <summary>
        /// Allied keeps the echelon combo enabled, since Paint draws allied echelons; colors follow
        /// the same scheme rule as German and Warsaw.
        /// </summary>
        private void rbAllied_CheckedChanged(object sender, EventArgs e)
        {
            cboEchelon.Enabled = true;
            if (selectedScheme == null)
            {
                cmdColorFore.Enabled = true;
                cmdColorBack.Enabled = true;
                chkTransparent.Enabled = true;
            }
            else
            {
                cmdColorFore.Enabled = false;
                cmdColorBack.Enabled = false;
                chkTransparent.Enabled = false;
            }
            cmdCustom.Enabled = false;
            listBox1.Enabled = true;
            pictureBox1.Image = null;
            groupBox1.Enabled = false;
            groupBox2.Enabled = false;
            symbolSet = "allied";
            cmdCreateColorScheme.Enabled = true;
            cmdSelectColorScheme.Enabled = frmMain.colColorShceme.Count > 0;
            updateList();
        }

        /// <summary>
        /// Maps the chosen echelon to an embedded .gif and loads it for Paint.
        /// </summary>
        private void cboEchelon_SelectedValueChanged(object sender, EventArgs e)
        {
            // Set chosen echelon level
            string path = "Zalvatec.Resources.echelon.";
            switch (cboEchelon.Text)
            {
                case "Team":
                    echelon = "team";
                    break;
                case "Squad":
                    echelon = "squad";
                    break;
                case "Section":
                    echelon = "section";
                    break;
                case "Platoon":
                // Paired names share one image: Troop uses platoon, Battery company, Squadron
                // battalion, Group regiment, Region theatre.
                case "Troop":
                    echelon = "platoon";
                    break;
                case "Company":
                case "Battery":
                    echelon = "company";
                    break;
                case "Battalion":
                case "Squadron":
                    echelon = "battalion";
                    break;
                case "Regiment":
                case "Group":
                    echelon = "regiment";
                    break;
                case "Brigade":
                    echelon = "brigade";
                    break;
                case "Division":
                    echelon = "division";
                    break;
                case "Corps":
                    echelon = "corps";
                    break;
                case "Army":
                    echelon = "army";
                    break;
                case "Army Group":
                    echelon = "armygroup";
                    break;
                case "Region":
                case "Theatre":
                    echelon = "theatre";
                    break;
                case "Task Force":
                    echelon = "taskforce";
                    break;
                default:
                    echelon = "";
                    break;
            }
            // "(none)", empty or typed text that matches no case gives an empty key and clears the
            // echelon.
            if (echelon != "")
            {
                echelonName = path + echelon + ".gif";
                Assembly assembly = this.GetType().Assembly;
                System.IO.Stream stream = assembly.GetManifestResourceStream(string.Format("{0}", echelonName));
                if (stream != null)
                {
                    echelonPic = new System.Drawing.Bitmap(stream);
                    // White is made transparent so only the mark itself covers the symbol.
                    echelonPic.MakeTransparent(Color.White);
                }
            }
            else
            {
                echelonName = "";
                echelonPic = null;
            }
            this.Invalidate();
        }

        /// <summary>
        /// Lets the user pick an image file, copies it into the campaign's custom graphic folder
        /// and shows it.
        /// </summary>
        private void cmdCustom_Click(object sender, EventArgs e)
        {
            openFileDialog.InitialDirectory = frmMain.campaignPath + "\\campaigns\\";
            openFileDialog.Filter = "BMP files|*.bmp|GIF files|*.gif|JPG files|*.jpg|PNG files|*.png|All image files|*.bmp;*.gif;*.jpg;*.png";
            // FilterIndex is one-based, so 5 selects "All image files".
            openFileDialog.FilterIndex = 5;
            openFileDialog.FileName = "";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    
                    // Loading first means a file that is not a readable image fails before
                    // anything is copied.
                    customImage = new Bitmap(openFileDialog.FileName);
                    if (!Directory.Exists(frmMain.campaignPath + "\\campaigns\\" + frmMain.campaign.shortName + "\\custom graphic"))
                    {
                        // create custome graphic folder
                        Directory.CreateDirectory(frmMain.campaignPath + "\\campaigns\\" + frmMain.campaign.shortName + "\\custom graphic");
                    }
                    // A file with the same name already in the folder is kept; the new one is not
                    // copied over it.
                    if (!File.Exists(frmMain.campaignPath + "\\campaigns\\" + frmMain.campaign.shortName + "\\custom graphic\\" + Path.GetFileName(openFileDialog.FileName)))
                    {
                        // copy graphic file into campaign custome graphic folder
                        File.Copy(openFileDialog.FileName, frmMain.campaignPath + "\\campaigns\\" + frmMain.campaign.shortName + "\\custom graphic\\" + Path.GetFileName(openFileDialog.FileName));
                    }
                    filename = Path.GetFileName(openFileDialog.FileName);
                    // Makes the following selectImage show this bitmap instead of a list entry.
                    loadCustome = true;
                    updateList();
                    selectImage();
                }
                catch (Exception error)
                {
                    MessageBox.Show("Unable to use that file.\nError message was: \n" + error.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Opens frmAssignHQ for the current force and name and turns the chosen display name back
        /// into a guid in hqID.
        /// </summary>
        private void cmdHQ_Click(object sender, EventArgs e)
        {
            frmAssignHQ f = new frmAssignHQ();
            f.UpdateList(cboForces.Text, txtName.Text);
            f.lblForce.Text = "Force: " + cboForces.Text;
            // Preselects the current HQ by looking up its guid and showing its name.
            if (hqID != "")
            {
                foreach (Unit u in frmMain.colUnits)
                {
                    if (u.guid.ToString().Equals(hqID))
                    {
                        f.cmbUnitlist.Text = u.unitName;
                        break;
                    }
                }
            }
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                if (f.cmbUnitlist.Text != "")
                {
                    lblHq.Text = "Current HQ: " + f.cmbUnitlist.Text;
                    // Name and force together identify the HQ; if several units share both, the
                    // first one found wins.
                    foreach (Unit u in frmMain.colUnits)
                    {
                        // HQs are matched by display name within the unit's force, the force the
                        // list was filled from.
                        if (u.unitName.Equals(f.cmbUnitlist.Text) && u.force.Equals(cboForces.Text))
                        {
                            hqID = u.guid.ToString();
                            break;
                        }
                    }
                    // Only an existing unit can have subordinates, so only edit mode runs the loop
                    // check.
                    if (cmdCreate.Text == "Update" && hqID != "")
                    {
                        if (checkHQ(hqID))
                        {
                            MessageBox.Show("You cannot use that unit as a HQ to this, since it's\nallready subordinate to this unit in the command structure", "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            hqID = "";
                            lblHq.Text = "Current HQ: <none>";
                        }
                    }
                }
            }
            f.Dispose();
        }

        private void cmdClearHQ_Click(object sender, EventArgs e)
        {
            hqID = "";
            lblHq.Text = "Current HQ: <none>";
        }

        /// <summary>
        /// Returns true when the current unit appears in the HQ chain starting at startCheck. If
        /// candidate C has HQ B and B has HQ A, the chain is C, B, A; with A as the current unit, C
        /// is refused.
        /// </summary>
        private bool checkHQ(string startCheck)
        {
            bool checkHQ = false;
            List<string> arrCheckedHQ = new List<string>();
            string unitHqId = startCheck;
            bool checkingHQ = true; 
            // go through the units HQ's until no unit hq has no HQ
            do
            {
                // Each pass finds the unit for unitHqId, records it, and moves up to its HQ; the
                // walk ends at a unit whose hq is empty.
                foreach (Unit u in frmMain.colUnits)
                {
                    if (u.guid.ToString().Equals(unitHqId))
                    {
                        arrCheckedHQ.Add(unitHqId);
                        if (u.hq != "")
                        {
                            unitHqId = u.hq;
                            checkingHQ = true;
                        }
                        else
                        {
                            checkingHQ = false;
                        }
                        break;
                    }
                }
            } while (checkingHQ);
            // In create mode there may be no current unit, so nothing can be found in the chain.
            if (frmMain.currentUnit != null)
            {
                foreach (String huid in arrCheckedHQ)
                {
                    if (huid.Equals(frmMain.currentUnit.guid.ToString()))
                    {
                        checkHQ = true;
                        break;
                    }
                }
            }
            return checkHQ;
        }

        /// <summary>
        /// After the editor closes, the Select button is re-enabled if schemes now exist.
        /// </summary>
        private void cmdCreateColorScheme_Click(object sender, EventArgs e)
        {
            frmColorScheme f = new frmColorScheme();
            f.ShowDialog();
            cmdSelectColorScheme.Enabled = frmMain.colColorShceme.Count > 0;
            f.Dispose();
        }

        /// <summary>
        /// Opens the scheme picker for the shown symbol and, on OK, takes over the scheme's colors
        /// and transparency.
        /// </summary>
        private void cmdSelectColorScheme_Click(object sender, EventArgs e)
        {
            frmSelectColorScheme f = new frmSelectColorScheme();
            if (pictureBox1.Image != null)
            {
                f.pictureBox1.Image = pictureBox1.Image;
                // In edit mode the unit's stored scheme is preselected by matching its guid.
                if (cmdCreate.Text == "Update")
                {
                    
                    // select exisitng color scheme
                    if (frmMain.currentUnit != null)
                    {
                        if (frmMain.currentUnit.colorSchemeGuid != "")
                        {
                            foreach (ColorScheme cs in frmMain.colColorShceme)
                            {
                                if (cs.guid.ToString().Equals(frmMain.currentUnit.colorSchemeGuid))
                                {
                                    f.cboScheme.Text = cs.name + "                                                                 ID:" + cs.guid.ToString();
                                    break;
                                }
                            }
                        }
                    }
                    
                }
                // A scheme already chosen in this dialog overrides the unit's stored one. Both use
                // the same combo text of name, padding, "ID:" and guid.
                if (selectedScheme != null)
                {
                    f.cboScheme.Text = selectedScheme.name + "                                                                 ID:" + selectedScheme.guid.ToString();
                    f.selectedScheme = selectedScheme;
                }
                if (f.ShowDialog() == DialogResult.OK)
                {
                    if (f.selectedScheme != null)
                    {
                        // The scheme's values replace the manual ones, and the color controls are
                        // locked until cmdClearScheme_Click.
                        selectedScheme = f.selectedScheme;
                        lblColorScheme.Text = "Selected color scheme: " + selectedScheme.name;
                        foreColorValue = selectedScheme.foreColorValue;
                        backColorValue = selectedScheme.backColorValue;
                        transparent = selectedScheme.transparency;
                        chkTransparent.Checked = transparent;
                        cmdColorFore.Enabled = false;
                        cmdColorBack.Enabled = false;
                        if (selectedScheme.foreColorValue == Color.Black.ToArgb())
                            cmdColorFore.ForeColor = Color.LightGray;
                        else
                            cmdColorFore.ForeColor = Color.Black;
                        cmdColorFore.BackColor = Color.FromArgb(foreColorValue);
                        if (selectedScheme.backColorValue == Color.Black.ToArgb())
                            cmdColorBack.ForeColor = Color.LightGray;
                        else
                            cmdColorBack.ForeColor = Color.Black;
                        cmdColorBack.BackColor = Color.FromArgb(backColorValue);
                        cmdClearScheme.Enabled = true;
                        chkTransparent.Enabled = false;
                        this.Invalidate();
                    }
                }
            }
            f.Dispose();
        }

        /// <summary>
        /// Drops the chosen scheme and makes the manual color controls usable again.
        /// </summary>
        private void cmdClearScheme_Click(object sender, EventArgs e)
        {
            selectedScheme = null;
            lblColorScheme.Text = "Selected color scheme: <none>";
            cmdClearScheme.Enabled = false;
            // With a current unit, the buttons and values return to that unit's stored colors and
            // transparency.
            if (frmMain.currentUnit != null)
            {
                if (frmMain.currentUnit.foreColorValue == Color.Black.ToArgb())
                    cmdColorFore.ForeColor = Color.LightGray;
                else
                    cmdColorFore.ForeColor = Color.Black;
                cmdColorFore.BackColor = Color.FromArgb(frmMain.currentUnit.foreColorValue);
                if (frmMain.currentUnit.backColorValue == Color.Black.ToArgb())
                    cmdColorBack.ForeColor = Color.LightGray;
                else
                    cmdColorBack.ForeColor = Color.Black;
                cmdColorBack.BackColor = Color.FromArgb(frmMain.currentUnit.backColorValue);
                foreColorValue = frmMain.currentUnit.foreColorValue;
                backColorValue = frmMain.currentUnit.backColorValue;
                chkTransparent.Checked = frmMain.currentUnit.transparency;
            }
            else
            {
                // Without one, colors go back to the field defaults of black on white, opaque.
                cmdColorFore.BackColor = SystemColors.Control;
                cmdColorFore.ForeColor = Color.Black;
                cmdColorBack.BackColor = SystemColors.Control;
                cmdColorBack.ForeColor = Color.Black;
                transparent = false;
                chkTransparent.Checked = false;
                backColorValue = Color.White.ToArgb();
                foreColorValue = Color.Black.ToArgb();
            }
            // Enabled here regardless of set; the set radio handlers set them again when the set
            // changes.
            cmdColorFore.Enabled = true;
            cmdColorBack.Enabled = true;
            chkTransparent.Enabled = true;
            this.Invalidate();
        }
    }
}
